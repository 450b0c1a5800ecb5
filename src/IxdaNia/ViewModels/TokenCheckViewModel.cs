/*
 * Base for view models that need a live session. On construction, if a token is stored, TokenCheck
 * starts without being awaited. When util reports the token is no longer valid and the device is
 * online, the user is alerted, the stored token is deleted, a revoke request is posted, and the
 * landing page becomes the root. Offline, it only calls util.IsInternetEnabled and stays on the
 * current page. Any exception is reported to Crashes, shown in an alert, and also ends on the
 * landing page.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.AppCenter.Crashes;
using IxdaNia.Authentication;
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.Utils;
using IxdaNia.Views;
using Xamarin.Auth;
using Xamarin.Forms;

namespace IxdaNia.ViewModels
{
    public class TokenCheckViewModel : ViewModelBase
    {
        public TokenCheckViewModel()
        {
            OAuthTokenInfo tokenInfo = App.Database.GetToken();
            // With no stored token, no check runs.
            if (tokenInfo != null)
            {
                TokenCheck(tokenInfo);
            }
        }

        /// <summary>
        /// async void lets the constructor start the check without waiting; its exceptions are
        /// handled by the catches inside.
        /// </summary>
        public async void TokenCheck(OAuthTokenInfo tokenInfo)
        {
            using HttpClient client = new HttpClient();
            var token = tokenInfo.Token;

            Util util = new Util();
            try
            {
                // A token still reported as valid leaves the page untouched.
                if (!util.IsTokenStillValid())
                {
                    if (!util.IsConnected())
                    {
                        util.IsInternetEnabled();
                        return;
                    }

                    // The alert is awaited first, so the token is deleted and revoked only after
                    // the user dismisses it.
                    await Application.Current.MainPage.DisplayAlert(Resx.AppResources.SessionExpiredAlert,
                                               Resx.AppResources.SessionExpiredMsg, "OK");

                    //Delete the token from database
                    App.Database.DeleteToken();

                    //Revoke Token
                    var content = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("token", token),
                        new KeyValuePair<string, string>("token_type_hint", "access_token"),
                        new KeyValuePair<string, string>("client_id", IxdaNia.Authentication.OAuthAuthentication.appConstants.ClientID),
                        new KeyValuePair<string, string>("client_secret", IxdaNia.Authentication.OAuthAuthentication.appConstants.ClientSecret),
                    });

                    // Awaited, so the landing page opens once the server replies without blocking
                    // the UI thread; a failure here goes to the catches below, which still go to
                    // the landing page.
                    await client.PostAsync(OAuthAuthentication.appConstants.RevokeTokenUrl, content);

                    Application.Current.MainPage = new DorreDorLandingPage();
                }
            }
            catch (System.Net.WebException we)
            {
                Crashes.TrackError(we, new Dictionary<string, string>() { { "TokenCheck", "TokenCheckViewModel" } });
                await Application.Current.MainPage.DisplayAlert("", Resx.AppResources.NetworkErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
            catch (Exception err)
            {
                Crashes.TrackError(err, new Dictionary<string, string>() { { "TokenCheck", "TokenCheckViewModel" } });
                await Application.Current.MainPage.DisplayAlert("", Resx.AppResources.GenericErrorMessage, "OK");
                Application.Current.MainPage = new DorreDorLandingPage();
            }
        }
    }
}
