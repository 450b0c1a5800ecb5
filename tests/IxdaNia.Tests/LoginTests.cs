/*
 * Checks signing in to the home page and the failure paths: a refused sign-in, a token that cannot
 * be saved, no connection, and an expired session. In each failure the user stays on the login
 * page with an alert. The refused and the unsaved cases are also recorded, through the analytics
 * events and the crash errors. The access token is kept in SecureStorage and is read back here on
 * the UI thread.
 */
using IxdaNia.Services;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace IxdaNia.Tests;

public class LoginTests
{
    [Fact]
    public void SignInShowsHomeWithTheUsersName()
    {
        var phone = new TestPhone().Start().SignIn();
        Assert.Equal("HomePage", phone.Page);
        Assert.Contains("label: Welcome, Ana Ruiz", phone.Screen);
        Assert.False(string.IsNullOrEmpty(phone.Await(() => SecureStorage.Default.GetAsync("AccessToken"))));
    }

    [Fact]
    public void ARefusedSignInIsTrackedAndShowsTheGenericError()
    {
        // The server refuses sign-in for this test only, and the scope restores the setting when
        // it is disposed.
        using var _ = TestServer.Set("DenySignIn", "true");
        var phone = new TestPhone().Start().Go("login").Answer("OK").Tap("Sign in");
        Assert.Contains("alert:  | Something went wrong. Please try again. | OK", phone.Shown);
        Assert.Equal("LoginPage", phone.Page);
        Assert.Contains(Analytics.Events, e => e.Name == "User NOT Authenticated!");
    }

    [Fact]
    public void ATokenThatCannotBeSavedIsTrackedAndShowsTheGenericError()
    {
        var folder = Directory.CreateTempSubdirectory("ixdania-phone").FullName;
        // A directory sits where the secure storage file should go, so writing the token fails,
        // and the recorded error's stack trace names SaveAccessToken.
        Directory.CreateDirectory(Path.Combine(folder, "securestorage.json"));
        var phone = new TestPhone(folder).Start().Go("login").Answer("OK").Tap("Sign in");
        Assert.Contains("alert:  | Something went wrong. Please try again. | OK", phone.Shown);
        Assert.Equal("LoginPage", phone.Page);
        Assert.Contains(Crashes.Errors, e => e.Exception.StackTrace.Contains("SaveAccessToken"));
    }

    [Fact]
    public void SignInOfflineShowsTheConnectionDialog()
    {
        var phone = new TestPhone().Start().Go("login");
        // The phone goes offline after the page has loaded, and no browser is opened for sign-in.
        phone.Phone.Online = false;
        phone.Answer("OK").Tap("Sign in");
        Assert.Contains("No internet connection", phone.Shown);
        Assert.DoesNotContain("browser:", phone.Shown);
        Assert.Equal("LoginPage", phone.Page);
    }

    [Fact]
    public void TheLinksOpenTheirAddressesWithTheLanguageCode()
    {
        var phone = new TestPhone().Start().Go("login").Tap("Create an account");
        // Both addresses end with the current language code, which is en by default.
        Assert.Contains("open: https://account.example/SelfRegV3/selfreg.xhtml?app=docsubmitapp&idlang=en", phone.Shown);
        phone.Tap("Terms of service", "link");
        Assert.Contains("open: https://account.example/id/tos.xhtml?idlang=en", phone.Shown);
    }

    [Fact]
    public void HomeOpensDistrictHistoryAndSettings()
    {
        var phone = new TestPhone().Start().SignIn();
        Assert.Equal("DistrictPage", phone.Tap("Capture documents").Page);
        Assert.Equal("HistoryPage", phone.Go("home").Tap("View history").Page);
        Assert.Equal("SettingsPage", phone.Go("home").Tap("menu", "toolbar").Page);
    }

    [Fact]
    public void AnExpiredSessionLeadsBackToLogin()
    {
        // The token lives one second, so the 1.5-second sleep lets it expire before the next tap.
        using var _ = TestServer.Set("AccessTokenLifetimeSeconds", "1");
        var phone = new TestPhone().Start().SignIn();
        Thread.Sleep(1500);
        phone.Answer("OK").Tap("Capture documents");
        Assert.Contains("alert: Session expired | Please sign in again. | OK", phone.Shown);
        Assert.Equal("LoginPage", phone.Page);
    }

    [Fact]
    public void NoStoredTokenIsNotAValidSession()
    {
        var phone = new TestPhone().Start();
        var login = phone.Service<ILoginService>();
        // With nothing stored, GetAccessToken returns null and the session counts as invalid.
        Assert.Null(phone.Await(login.GetAccessToken));
        Assert.False(phone.Await(login.IsAccessTokenValid));
    }
}
