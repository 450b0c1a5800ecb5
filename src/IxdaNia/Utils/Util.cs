/*
 * Gathers small app-wide helpers: a connectivity check, an alert that can send the user to device
 * settings, a JSON snapshot of device and app details, a token-expiry test against the local
 * database, and a store-version check that prompts for an update. GetDeviceInfo reuses IsConnected
 * to fill its connectivity flag. The two alert methods are async void, so callers start them
 * without waiting for the user's answer.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Newtonsoft.Json;
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.Resx;
using Plugin.LatestVersion;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Plugin.Connectivity;
using Xamarin.Auth;

//1-31-2019  Added Get DeviceInformation for troubleshooting
namespace  IxdaNia.Utils
{
    public class Util
    {

        /// <summary>
        /// Holds the choice from the latest IsInternetEnabled alert; true when the settings button
        /// was pressed.
        /// </summary>
        bool goToSettings;

        // Start 1-16-2020 Added method to check internet connection
        public bool IsConnected()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
               return false;
            }
            return true;
        }

        public async void IsInternetEnabled()
        {
            // With both accept and cancel buttons, DisplayAlert returns true for the settings
            // button and false for "OK".
            goToSettings = await Application.Current.MainPage.DisplayAlert("", AppResources.InternetChkEnableWIFI, AppResources.GoToSettingsButton, "OK");

            if (goToSettings)
            {
                // The platform implementation registered for IOpenSettings opens the device
                // settings screen.
                DependencyService.Get<IOpenSettings>().OpenSettings();
            }
        }
        // End 1-16-2020 Added method to check internet connection

        public string GetDeviceInfo()
        {
            DeviceInformation capsule = new DeviceInformation();
            capsule.model = DeviceInfo.Model;
            capsule.manufacturer = DeviceInfo.Manufacturer;
            capsule.deviceLanguage = CultureInfo.CurrentCulture.ToString();
            capsule.name = DeviceInfo.Name;
            capsule.idiom = DeviceInfo.Idiom.ToString();
            capsule.version = DeviceInfo.Version.ToString();
            capsule.platform = DeviceInfo.Platform.ToString();
            capsule.deviceType = DeviceInfo.DeviceType.ToString();


            capsule.appInfo = new AppInformation();
            capsule.appInfo.appBuild = AppInfo.BuildString;
            capsule.appInfo.appVersion = AppInfo.VersionString;
            // Records general connectivity from IsConnected, not cellular state in particular.
            capsule.appInfo.indCellularEnabled = IsConnected();
            // Stored as an upper-case two-letter code; for example, the culture en-US gives EN.
            capsule.appInfo.languageSelected = App.currentLanguage.languageCulture.TwoLetterISOLanguageName.ToUpper();

            return JsonConvert.SerializeObject(capsule);
        }

        // Added  1-30-2020 Method to check if the Token is still valid
        public bool IsTokenStillValid()
        {
            // Compare is negative only while now is earlier than the stored expiry, so a token
            // expiring at 10:00 is valid at 09:59 and invalid from 10:00 on.
            int diff = DateTime.Compare(DateTime.Now, App.Database.GetToken().ExpiresIn);

            if (diff < 0)
            {
                return true;
            }
            return false;
        }
        // End Added  1-30-2020 Method to check if the Token is still valid

        // Added 3-25-2020 Method to check for lastest version
        public async void IsLatestVersion()
        {

            try
            {
                if (!await CrossLatestVersion.Current.IsUsingLatestVersion())
                {
                    // A single-button alert; once it is dismissed, the store listing opens.
                    await Application.Current.MainPage.DisplayAlert(AppResources.NewVersionLabel,AppResources.NewVersionText, AppResources.UpdateButton);
                    await CrossLatestVersion.Current.OpenAppInStore();
                }
            }
            catch (Exception ex)
            {
                // Errors from the version lookup or the store launch are reported to App Center,
                // because a caller cannot catch them from an async void method.
                Crashes.TrackError(ex);
            }
        }
        // End 3-25-2020 Added Method to check for lastest version
    }
}
