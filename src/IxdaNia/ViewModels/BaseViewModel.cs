/*
 * Base for the app's view models: it keeps the navigation service it is given, exposes the static
 * localization and flow-direction managers, and offers two commands that pass a route string to
 * navigation.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Localization;
using IxdaNia.Services;

namespace IxdaNia.ViewModels;

public partial class BaseViewModel(INavigationService _navigationService) : ObservableObject
{
    public INavigationService navigationService = _navigationService;

    public LocalizationManager LocalizationManager => LocalizationManager.Manager;
    public FlowDirectionManager FlowDirectionManager => FlowDirectionManager.Manager;

    [RelayCommand]
    async Task Navigate(string route)
    {
        await navigationService.NavigateAsync(route);
    }

    [RelayCommand]
    async Task VerifyTokenNavigate(string route)
    {
        await navigationService.VerifyTokenNavigateAsync(route);
    }
}
