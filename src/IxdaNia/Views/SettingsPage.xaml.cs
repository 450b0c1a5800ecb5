/*
 * Settings page whose XAML binds to the injected view model.
 */
namespace IxdaNia.Views;

using IxdaNia.ViewModels;

public partial class SettingsPage : ContentPage
{
    public SettingsPage(SettingsViewModel settingsViewModel)
    {
        // Set first, so bindings built by InitializeComponent resolve against it.
        BindingContext = settingsViewModel;
        InitializeComponent();
    }
}
