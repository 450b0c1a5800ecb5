/*
 * Shows a disclaimer page bound to a plain ViewModelBase; its back button swaps the app's root
 * page for a fresh WelcomePage.
 */
using System;
using MvvmHelpers;
using Xamarin.Auth;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using IxdaNia.ViewModels;
using IxdaNia.Models;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsDisclaimerPage : ContentPage
    {
        public SettingsDisclaimerPage()
        {
            // Set before InitializeComponent so XAML bindings resolve against this context as they
            // are created.
            BindingContext = new ViewModelBase();
            InitializeComponent();
        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            // Replaces the root page instead of popping, so any existing navigation stack is
            // discarded.
            Application.Current.MainPage = new WelcomePage();
        }
    }
}
