/*
 * Shows a terms page bound to a plain view model, whose back button replaces the app's root page
 * with a new welcome page.
 */
using IxdaNia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsTerms : ContentPage
    {
        public SettingsTerms()
        {
            // Set before InitializeComponent, so bindings created from the XAML already find this
            // context.
            BindingContext = new ViewModelBase();
            InitializeComponent();
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage drops the current navigation stack instead of popping back.
            Application.Current.MainPage = new WelcomePage();
        }
    }
}
