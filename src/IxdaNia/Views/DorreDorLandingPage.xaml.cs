/*
 * Runs the app's landing screen: it starts an OAuth sign-in through the shared
 * OAuthAuthentication.Authenticator and opens the create-account and terms pages in the system
 * browser. SignIn_Clicked configures the authenticator, attaches OnAuthComplete and OnAuthError to
 * its events and shows the login UI, so the outcome arrives later through those handlers. On
 * success, OnAuthComplete saves the access token, posts it to the user-info endpoint, stores the
 * returned profile in Application.Current.Properties and moves to WelcomePage. Every failure path
 * logs to App Center Crashes with a text attachment, shows an alert and replaces MainPage with a
 * fresh landing page.
 */
using IxdaNia.Authentication;
using IxdaNia.Models;
using IxdaNia.Utils;
using IxdaNia.ViewModels;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;
using Xamarin.Auth.Presenters;
using Xamarin.Essentials;
using IxdaNia.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using IxdaNia.Views.Settings;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DorreDorLandingPage : ContentPage
    {
        /// <summary>
        /// Used only for the connectivity checks that guard the three click handlers.
        /// </summary>
        Util util = new Util();
        public DorreDorLandingPage()
        {
            // The binding context is assigned before InitializeComponent, so the bindings the XAML
            // creates resolve against this ViewModelBase from the moment they exist.
            BindingContext = new ViewModelBase();
            InitializeComponent();
        }

        /// <summary>
        /// Fire-and-forget helper: callers cannot await it. It waits synchronously on the enabled
        /// flag and switches Analytics on before tracking, because App Center ignores events while
        /// Analytics is disabled.
        /// </summary>
        private async void TrackEvent(string eventName)
        {
            if (!Analytics.IsEnabledAsync().Result)
            {
                //< Enables Analytics
                await Analytics.SetEnabledAsync(true);
            }
            Analytics.TrackEvent(eventName);
        }

        private void SignIn_Clicked(object sender, EventArgs e)
        {
            //Check the internet connection
            if (!util.IsConnected())
            {
                // When offline, the check hands off to util.IsInternetEnabled and returns before
                // any authenticator is configured or subscribed.
                util.IsInternetEnabled();
                return;
            }
            try
            {
                TrackEvent("SignIn Triggered.");
                // Configuration must run before the subscriptions below, because the handlers
                // attach to whatever Authenticator this call leaves in place.
                OAuthAuthentication.ConfigureOAuthAuthenticator();
                OAuthAuthentication.Authenticator.Completed += OnAuthComplete;
                OAuthAuthentication.Authenticator.Error += OnAuthError;
                // Login does not return the result; success or failure comes back only through the
                // Completed or Error handlers attached above.
                var loginPresenter = new OAuthLoginPresenter();
                loginPresenter.Login(OAuthAuthentication.Authenticator);
            }
            catch (TaskCanceledException tce)
            {
                // Tags the crash report with the failing method and page name so reports from this
                // handler can be told apart from those of OnAuthComplete.
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(SignIn_Clicked), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(tce, exceptionInformation);
                // GetErrorAttachments is a single global callback, so assigning it replaces any
                // earlier one and the next report carries this exception's full text.
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(tce.ToString(), "TaskCanceledException_SignIn_Clicked_error.txt") };
                };
                // The alert is not awaited here, so MainPage is replaced right away without
                // waiting for the user to dismiss it.
                DisplayAlert("", AppResources.GenericErrorMessage, "OK");
                // A new landing page gives the user a clean screen from which to retry sign-in.
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            //Connection related issues throw this type of exception - internet, certification errors (device date not current)
            catch (HttpRequestException hre)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(SignIn_Clicked), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(hre, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(hre.ToString(), "HttpRequestException_SignIn_Clicked_error.txt") };
                };
                // Network failures get NetworkErrorMessage, while cancellations and unknown errors
                // get GenericErrorMessage.
                DisplayAlert("", AppResources.NetworkErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            //Weird, but there are a lot of people coming up with this exception - certification errors (device date not current)
            catch (WebException we)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(SignIn_Clicked), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(we, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(we.ToString(), "WebException_SignIn_Clicked_error.txt") };
                };
                DisplayAlert("", AppResources.NetworkErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            catch (Exception err)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(SignIn_Clicked), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(err, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(err.ToString(), "Exception_SignIn_Clicked_error.txt") };
                };
                DisplayAlert("", AppResources.GenericErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
        }

        /// <summary>
        /// This handler only detaches both handlers from the Authenticator. The null check avoids a
        /// NullReferenceException if the authenticator was never configured or was cleared.
        /// </summary>
        private void OnAuthError(object sender, AuthenticatorErrorEventArgs e)
        {
            //Once user completes SignIn process, remove the events, else it causes issues when the user clicks on Sign-in button.
            if (OAuthAuthentication.Authenticator != null)
            {
                OAuthAuthentication.Authenticator.Completed -= OnAuthComplete;
                OAuthAuthentication.Authenticator.Error -= OnAuthError;
            }
        }

        /// <summary>
        /// Because this is async void, any exception must be caught inside it; each catch below
        /// repeats the pattern in SignIn_Clicked under this method's name.
        /// </summary>
        async void OnAuthComplete(object sender, AuthenticatorCompletedEventArgs e)
        {
            try
            {
                if (!e.IsAuthenticated)
                {
                    TrackEvent("User NOT Authenticated, OnAuthComplete Triggered.");
                    await DisplayAlert("", AppResources.GenericErrorMessage, "OK");
                    Application.Current.MainPage = new DorreDorLandingPage();
                }
                // This is a separate check rather than an else. After the not-authenticated branch
                // resets the page, this condition is false, so nothing further runs.
                if (e.IsAuthenticated)
                {
                    TrackEvent("User Authenticated, OnAuthComplete Triggered.");
                    using var httpClient = new HttpClient();
                    //Save API Token
                    SetTokenValueInDatabase(e.Account.Properties["access_token"], Convert.ToInt32(e.Account.Properties["expires_in"]));
                    var formValues = new List<KeyValuePair<string, string>>()
                    {
                        new KeyValuePair<string, string>("access_token", e.Account.Properties["access_token"])
                    };
                    // The token is sent as a form-encoded POST body field named access_token, not
                    // as an Authorization header.
                    using var request = new HttpRequestMessage(HttpMethod.Post, OAuthAuthentication.appConstants.UserInfoUrl)
                    {
                        Content = new FormUrlEncodedContent(formValues)
                    };
                    using var response = await httpClient.SendAsync(request);
                    var userJson = string.Empty;
                    // A failed status throws, so the catches below report it and show the landing
                    // page again instead of storing an empty profile.
                    if (response.IsSuccessStatusCode)
                    {
                        userJson = await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        // EnsureSuccessStatusCode throws HttpRequestException, so a non-success
                        // status is handled by the network-error catch and shows
                        // NetworkErrorMessage.
                        response.EnsureSuccessStatusCode();
                    }
                    UserProfile userProfile;
                    // Malformed JSON throws a Newtonsoft exception that only the general catch
                    // handles.
                    userProfile = JsonConvert.DeserializeObject<UserProfile>(userJson);
                    //Save user details for future use
                    Application.Current.Properties["userProfile"] = userProfile;
                    TrackEvent("OnAuthComplete success.");
                    // Replacing MainPage makes WelcomePage the new root, leaving no back
                    // navigation to this page.
                    Application.Current.MainPage = new WelcomePage();
                }
            }
            //Connection related issues throw this type of exception - internet, certification errors (device date not current)
            catch (TaskCanceledException tce)
            {
                // HttpClient reports a timeout as TaskCanceledException, so a slow user-info
                // request ends up here and not in the network catch.
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(OnAuthComplete), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(tce, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(tce.ToString(), "TaskCanceledException_OnAuthComplete_error.txt") };
                };
                await DisplayAlert("", AppResources.GenericErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            //Connection related issues throw this type of exception - internet, certification errors (device date not current)
            catch (HttpRequestException hre)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(OnAuthComplete), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(hre, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(hre.ToString(), "HttpRequestException_OnAuthComplete_error.txt") };
                };
                await DisplayAlert("", AppResources.NetworkErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            //Weird, but there are a lot of people coming up with this exception - certification errors (device date not current)
            catch (WebException we)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(OnAuthComplete), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(we, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(we.ToString(), "WebException_OnAuthComplete_error.txt") };
                };
                await DisplayAlert("", AppResources.NetworkErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            catch (Exception err)
            {
                var exceptionInformation = new Dictionary<string, string>()
                {
                    { nameof(OnAuthComplete), nameof(DorreDorLandingPage) }
                };
                Crashes.TrackError(err, exceptionInformation);
                Crashes.GetErrorAttachments = (report) =>
                {
                    return new[] { ErrorAttachmentLog.AttachmentWithText(err.ToString(), "Exception_OnAuthComplete_error.txt") };
                };
                await DisplayAlert("", AppResources.GenericErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
        }

        /// <summary>
        /// Stores the token with an absolute local-time expiry instead of the relative lifetime the
        /// server sends.
        /// </summary>
        private void SetTokenValueInDatabase(string accessToken, int expiresIn)
        {
            // The stored expiry is two minutes before the server's. For example, expires_in 3600
            // gives DateTime.Now plus 3480 seconds, which is 58 minutes from now.
            OAuthTokenInfo oAuthToken = new OAuthTokenInfo { Token = accessToken , ExpiresIn = DateTime.Now.AddSeconds(expiresIn-120) } ;
            App.Database.SaveToken(oAuthToken);
            TrackEvent("SetTokenValueInDatabase Complete.");
        }

        private void CreateAccount_Clicked(object sender, EventArgs e)
        {
            //Check the internet connection
            if (!util.IsConnected())
            {
                util.IsInternetEnabled();
                return;
            }
            // The two-letter language code is appended directly to the base URL. A culture of
            // fr-FR, for example, appends "fr", so the stored URL must already end where a
            // language code belongs.
            string createAccountUrl = App.Database.GetAppConstants().CreateAccountUrl + App.currentLanguage.languageCulture.TwoLetterISOLanguageName;
            // OpenAsync is not awaited, so a failure to launch the browser is not observed by this
            // handler.
            Browser.OpenAsync(createAccountUrl, BrowserLaunchMode.SystemPreferred);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            //Check the internet connection
            if (!util.IsConnected())
            {
                util.IsInternetEnabled();
                return;
            }
            // The terms URL is built in the same way as the create-account URL, from the stored
            // constants plus the current two-letter language code.
            string termsOfServiceUrl = App.Database.GetAppConstants().TermsOfServiceUrl + App.currentLanguage.languageCulture.TwoLetterISOLanguageName;
            Browser.OpenAsync(termsOfServiceUrl, BrowserLaunchMode.SystemPreferred);
        }
    }
}
