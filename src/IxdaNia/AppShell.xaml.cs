/*
 * Hosts the app's Shell with three injected services. Navigation starts once a platform handler is
 * attached, the back button is swallowed, and remote districts are fetched when the shell loads,
 * with a network alert shown if that fetch fails.
 */
using IxdaNia.Resources.Resx;
using IxdaNia.Services;

namespace IxdaNia;

public partial class AppShell : Shell
{
    readonly INavigationService navigationService;
    readonly IDistrictService districtService;
    readonly IAlertDialogService alertDialogService;

    public AppShell(INavigationService _navigationService, IDistrictService _districtService, IAlertDialogService _alertDialogService)
    {
        navigationService = _navigationService;
        districtService = _districtService;
        alertDialogService = _alertDialogService;

        InitializeComponent();
    }

    protected override async void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // OnHandlerChanged also fires when the handler is removed, so navigation starts only while
        // a handler is set.
        if (Handler != null)
            await navigationService.InitNavigationAsync();
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press as handled, so the back button never leaves the current
        // page.
        return true;
    }

    private async void OnShellLoaded(object sender, EventArgs e)
    {
        try
        {
            await districtService.GetRemoteDistricts();
        }
        catch
        {
            await alertDialogService.DisplayAlertAsync("", AppResources.NetworkErrorMessage, "OK");
        }
    }
}
