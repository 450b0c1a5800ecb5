/*
 * Backs the disclaimer screen: the Agree button is shown only when the shell's current location
 * string is exactly "disclaimer", and agreeing picks the next screen from stored preferences.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Services;

namespace IxdaNia.ViewModels;

public partial class DisclaimerViewModel : BaseViewModel
{
    private readonly IPreferencesService preferencesService;

    [ObservableProperty]
    private bool isAgreeButtonVisible;
    public DisclaimerViewModel(IPreferencesService _preferencesService, INavigationService navigationService) : base(navigationService)
    {
        preferencesService = _preferencesService;
        var location = navigationService.ShellNavigationState.Location.ToString();
        if (location == "disclaimer")
        {
            IsAgreeButtonVisible = true;
        }
        else
        {
            IsAgreeButtonVisible = false;
        }
    }

    [RelayCommand]
    async Task Agree()
    {
        
        // Login is reached only when terms were agreed earlier and the stored app version equals
        // the running one; a new version or a first agreement goes through the process screen
        // instead.
        if (preferencesService.GetTermsAgreed() && AppInfo.VersionString.Equals(preferencesService.GetAppVersion()))
        {
            await navigationService.NavigateAsync("login");
        }

        else
        {
            //locally store disclaimer agreed
            preferencesService.SetUserPreferences(true);
            await navigationService.NavigateAsync("process");
        }

    }

    [RelayCommand]
    async Task BackToSettings()
    {
        await navigationService.VerifyTokenNavigateAsync("settings");
    }
}
