/*
 * Signs the user in through the login service after a connectivity check, then stores the profile
 * and access token and moves to home. A failed sign-in result and a thrown exception are both
 * tracked and answered with the same generic alert. It also builds the terms-of-service and
 * create-account links by appending the current language code to fixed base URLs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Services;
using IxdaNia.Resources.Resx;

namespace IxdaNia.ViewModels
{
    public partial class LoginViewModel : BaseViewModel
    {
        private readonly ILoginService loginService;
        private readonly IAppCenterTrackingService appCenterService;
        private readonly IAlertDialogService alertDialogService;
        private readonly ILanguageService languageService;
        private readonly IDeviceService deviceService;

        [ObservableProperty]
        string termsLinkUrl;
        [ObservableProperty]
        string createAccountUrl;

        public LoginViewModel(ILoginService _loginService, INavigationService navigationService, IAppCenterTrackingService _appCenterService, 
            IAlertDialogService _alertDialogService, ILanguageService _languageService, IDeviceService _deviceService) : base(navigationService) 
        {
            loginService = _loginService;
            appCenterService = _appCenterService;
            alertDialogService = _alertDialogService;
            languageService = _languageService;
            deviceService = _deviceService;

            // Both links get the current culture's two-letter code, such as "en", appended with no
            // separator; they are built once here and do not follow a later language change.
            TermsLinkUrl = IxdaNia.Constants.AppConstants.TermsOfServiceUrl + _languageService.GetCurrentCultureInfo().TwoLetterISOLanguageName;
            CreateAccountUrl = IxdaNia.Constants.AppConstants.CreateAccountUrl + languageService.GetCurrentCultureInfo().TwoLetterISOLanguageName;
        }

        [RelayCommand]
        private async Task Login()
        {
            var isConnected = await deviceService.IsConnected();
            // When offline the command does nothing and shows no message.
            if (isConnected)
            {
                try
                {
                    var loginResult = await this.loginService.LoginAsync();
                    if (!loginResult.IsError)
                    {
                        // The profile and token are saved before navigating, since the home screen
                        // reads the saved profile's Name in its constructor.
                        this.loginService.SaveUserProfile(loginResult);
                        await this.loginService.SaveAccessToken(loginResult.AccessToken);
                        await navigationService.NavigateAsync("home");
                    }
                    else
                    {
                        // A failure that throws no exception is logged as an event rather than an
                        // error, and the user stays on this page.
                        appCenterService.TrackEvent("User NOT Authenticated!");
                        await alertDialogService.DisplayAlertAsync("", AppResources.GenericErrorMessage, "OK");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from sign-in or saving is tracked and shown, then returns to
                    // login.
                    appCenterService.TrackError(ex);
                    await alertDialogService.DisplayAlertAsync("", AppResources.GenericErrorMessage, "OK");
                    await navigationService.NavigateAsync("login");
                }
            }
        }
    }
}
