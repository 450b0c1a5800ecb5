/*
 * Shows a start page whose button replaces the application's root page with the landing page.
 */
using System;
using IxdaNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProcessPage1 : ContentPage
    {
        public ProcessPage1()
        {
            // Set before InitializeComponent, so XAML bindings resolve against this view model as
            // soon as they load.
            this.BindingContext = new ViewModelBase();
            InitializeComponent();
        }

        void GetStarted_Clicked(object sender, EventArgs e)
        {
            // Replaces the root page instead of pushing it, so there is no back navigation to this
            // page.
            Application.Current.MainPage = new DorreDorLandingPage();
        }
    }
}
