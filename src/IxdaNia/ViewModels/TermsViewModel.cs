/*
 * Shows the terms with an acceptance checkbox only when the shell location was exactly "terms" at
 * construction. Continue moves on to the disclaimer page once the box is ticked and otherwise
 * shows an alert, while BackToSettings returns to settings.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Services;
using System.Diagnostics.CodeAnalysis;


namespace IxdaNia.ViewModels;

public partial class TermsViewModel : BaseViewModel
{
    private readonly IAlertDialogService alertDialogService;

    [ObservableProperty]
    private bool isChecked;

    [ObservableProperty]
    private bool isCheckboxVisible;

    public TermsViewModel(INavigationService navigationService, IAlertDialogService _alertDialogService)
        : base(navigationService)
    {
        alertDialogService = _alertDialogService;
        // The location is checked only once, in the constructor, so the checkbox visibility does
        // not follow later navigation, and any other location string hides the checkbox.
        if (navigationService.ShellNavigationState.Location.ToString() == "terms")
        {
            IsCheckboxVisible = true;
        }
        else
        {
            IsCheckboxVisible = false;
        }
    }

    [RelayCommand]
    async Task Continue()
    {
        if (IsChecked)
        {
            await navigationService.NavigateAsync("disclaimer", null);
        }
        else
        {
            await alertDialogService.DisplayAlertAsync("", IxdaNia.Resources.Resx.AppResources.TermsPageNoSelectionAlertText, "OK");
        }
    }

    //Added for viewing terms accepted from settings
    [RelayCommand]
    async Task BackToSettings()
    {
        await navigationService.VerifyTokenNavigateAsync("settings", null);
    }
}
