/*
 * Builds one shared OAuth2 authenticator from app constants read from the local database and
 * passes page-load URIs on to it. ConfigureOAuthAuthenticator must run before OnPageLoading,
 * because OnPageLoading dereferences the static Authenticator field, which stays null until it is
 * assigned. UserProfile is a plain holder for the user's identity and contact fields.
 */
using IxdaNia.Models;
using System;
using Xamarin.Auth;

namespace IxdaNia.Authentication
{
    public static class OAuthAuthentication
    {
        public static OAuth2AuthenticatorExtn Authenticator;
        public static AppConstants appConstants;

        public static String deviceInfo;

        

        public static void ConfigureOAuthAuthenticator()
        {
            //Retrieve app config from database
            appConstants = App.Database.GetAppConstants();
            Utils.Util util = new Utils.Util();
            // Device info is read once here and kept in a static field, so later changes on the
            // device are not picked up until configuration runs again.
            deviceInfo = util.GetDeviceInfo();

            // Each Uri constructor throws if its stored URL is missing or not absolute, so bad
            // configuration fails here rather than during sign-in.
            Authenticator = new OAuth2AuthenticatorExtn(appConstants.ClientID,
                                                     appConstants.ClientSecret,
                                                  appConstants.Scope,
                                                  new Uri(appConstants.AuthorizeUrl),
                                                  new Uri(appConstants.RedirectUri),
                                                  new Uri(appConstants.AccessTokenUrl),
                                                  null, true);
        }

        public static void OnPageLoading(Uri uri)
        {
            Authenticator.OnPageLoading(uri);
        }

    }

    public class UserProfile
    {
        public string sub { get; set; }
        public string UserID { get; set; }
        public string NYssoGUID { get; set; }
        public string phone_number { get; set; }
        public string email { get; set; }
        public string full_name { get; set; }
        public string given_name { get; set; }
        public string family_name { get; set; }
    }
}
