/*
 * Shows a page whose XAML bindings read from the supplied language view model.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class LanguagePage : ContentPage
{
    public LanguagePage(LanguageViewModel languageViewModel)
    {
        BindingContext = languageViewModel;
        InitializeComponent();
    }
}
