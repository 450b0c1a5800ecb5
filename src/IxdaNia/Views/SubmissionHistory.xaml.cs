/*
 * Page that shows submission history from its view model, with a back button that replaces the
 * app's root page with the welcome page.
 */
using System;
using IxdaNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmissionHistory : ContentPage
    {
        public SubmissionHistory()
        {
            // Set before InitializeComponent, so the bindings the XAML creates find the view model
            // as soon as they load.
            BindingContext = new SubmissionHistoryViewModel();
            InitializeComponent();
        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage, rather than popping navigation, leaves no back stack to return
            // here.
            Application.Current.MainPage = new Settings.WelcomePage();
        }
    }
}
