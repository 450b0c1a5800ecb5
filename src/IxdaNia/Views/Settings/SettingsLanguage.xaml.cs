/*
 * Builds the language settings page, setting a language settings view model as binding context
 * before the compiled XAML is loaded.
 */
using IxdaNia.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Resx;
using IxdaNia.ViewModels;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsLanguage : ContentPage
    {


        public SettingsLanguage()
        {
            BindingContext = new LanguageSettingsViewModel();
            InitializeComponent();
        }

    }
}
