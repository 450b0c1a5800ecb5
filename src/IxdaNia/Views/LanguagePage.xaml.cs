using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class LanguagePage : ContentPage
{
    public LanguagePage(LanguageViewModel languageSettingsViewModel)
    {
        // Set before InitializeComponent so XAML bindings resolve against the view model
        // immediately.
        BindingContext = languageSettingsViewModel;
        InitializeComponent();
    }
}
