/*
 * Runs at startup: if a saved build string exists and differs from the running build, it clears
 * all stored preferences, then sets an AppShell as the main page.
 */
using IxdaNia.Authentication;
using IxdaNia.Constants;
using IxdaNia.Resources.Resx;
using IxdaNia.Services;

using static Microsoft.Maui.ApplicationModel.Permissions;

namespace IxdaNia;

public partial class App : Application
{ 
    public App(INavigationService navigationService, IPreferencesService preferencesService, IDistrictService districtService, IAlertDialogService alertDialogService)
	{
		InitializeComponent();

		// On a first run with no saved "AppBuild" key, the stored preferences are kept.
		if(preferencesService.ContainsKey("AppBuild") && AppInfo.BuildString != preferencesService.GetAppBuild())
		{
			preferencesService.ClearPreferences();

		}

		MainPage = new AppShell(navigationService, districtService, alertDialogService);
	} 
}
