/*
 * Reports network state and gathers device and app details through the MAUI essentials APIs.
 * IsConnected prompts the user when the device is offline and can open the app's settings page.
 * GetDeviceInfo builds a snapshot of the device that includes the selected app language and
 * whether traffic is cellular-only.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;

using IxdaNia.Models;
using IxdaNia.Resources.Resx;

namespace IxdaNia.Services
{
    public class DeviceService : IDeviceService
    {
        private ILanguageService languageService { get; }
        private IAlertDialogService alertDialogService { get; }
        public DeviceService(ILanguageService _languageService, IAlertDialogService _alertDialogService)
        {
            languageService = _languageService;
            alertDialogService = _alertDialogService;
        }

        /// <summary>
        /// Both Internet and ConstrainedInternet count as connected. Otherwise the user sees a
        /// dialog, and the method still returns false even if they open settings, so callers must
        /// check again later.
        /// </summary>
        public async Task<bool> IsConnected()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.ConstrainedInternet)
            {
                return true;
            }
            else
            {
                // Connection to internet is not available

                bool goToSettings = await alertDialogService.DisplayDialogAsync("", AppResources.InternetChkEnableWIFI, AppResources.GoToSettingsButton, "OK");


                if (goToSettings)
                {
                    AppInfo.Current.ShowSettingsUI();
                }

                return false;
            }
        }


        public DeviceInformation GetDeviceInfo()
        {
            var deviceInfo = new DeviceInformation()
            { 
                Model = DeviceInfo.Model,
                Manufacturer = DeviceInfo.Manufacturer,
                DeviceLanguage = CultureInfo.CurrentCulture.ToString(),
                Name = DeviceInfo.Name,
                Idiom = DeviceInfo.Idiom.ToString(),
                Version = DeviceInfo.Version.ToString(),
                Platform = DeviceInfo.Platform.ToString(),
                DeviceType = DeviceInfo.DeviceType.ToString(),
                AppInfo = new AppInformation()
                { 
                    AppVersion = AppInfo.VersionString,
                    AppBuild = AppInfo.BuildString,
                    IndCellularEnabled = IsCellularEnabled(),
                    LanguageSelected = languageService.GetCurrentCultureInfo().TwoLetterISOLanguageName.ToUpper()
                }
            };

            // The upper-cased two-letter language code is remapped for two languages: "HE" becomes
            // "YI" and "FR" becomes "FH". Every other code passes through unchanged.
            if (deviceInfo.AppInfo.LanguageSelected == "HE")
            {
                deviceInfo.AppInfo.LanguageSelected = "YI";
            }
            if (deviceInfo.AppInfo.LanguageSelected == "FR")
            {
                deviceInfo.AppInfo.LanguageSelected = "FH";
            }

            return deviceInfo;
        }

        static bool IsCellularEnabled()
        {
            var networkStatus = Connectivity.Current.ConnectionProfiles;
            // True only when a cellular profile is present and no Wi-Fi profile is. With both
            // present, for example, it returns false.
            bool isCellularEnabled = networkStatus.Contains(ConnectionProfile.Cellular) && !networkStatus.Contains(ConnectionProfile.WiFi);
            return isCellularEnabled;
        }
    }
}
