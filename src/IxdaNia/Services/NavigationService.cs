using IxdaNia.Resources.Resx;

namespace IxdaNia.Services;

/// <summary>
/// Opens every route at the top of the Shell's App section, so the page stack holds one page.
/// </summary>
public class NavigationService(ILoginService loginService, IAlertDialogService alertDialogService) : INavigationService
{
    public ShellNavigationState ShellNavigationState { get; set; }

    /// <summary>The app always starts on the language page.</summary>
    public Task InitNavigationAsync() => NavigateAsync("language");

    /// <summary>
    /// The state is set to the route before the page is made, so its view model can tell which
    /// route opened it.
    /// </summary>
    public Task NavigateAsync(string route, IDictionary<string, object> routeParameters = null)
    {
        ShellNavigationState = new ShellNavigationState(route);
        return Shell.Current.GoToAsync("//App/" + route, true, routeParameters ?? new Dictionary<string, object>());
    }

    public async Task VerifyTokenNavigateAsync(string route, IDictionary<string, object> routeParameters = null)
    {
        if (await loginService.IsAccessTokenValid())
        {
            await NavigateAsync(route, routeParameters);
        }
        else
        {
            await alertDialogService.DisplayAlertAsync(AppResources.SessionExpiredAlert, AppResources.SessionExpiredMsg, "OK");
            await NavigateAsync("login");
        }
    }

    public Task DisplayModalAsync(Page page) => Shell.Current.Navigation.PushModalAsync(page);

    public Task PopModalAsync() => Shell.Current.Navigation.PopModalAsync();
}
