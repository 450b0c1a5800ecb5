/*
 * Checks the first-run path: the language choice and its right-to-left layout, then the value,
 * terms, disclaimer and process pages, and how stored preferences decide where the next start
 * goes. Preferences are kept in the phone's folder. A second TestPhone, or a separate PhoneHost
 * process over the same folder, therefore sees what the first one stored. A changed build number
 * clears them, while the same build keeps them.
 */
using IxdaNia.Services;

namespace IxdaNia.Tests;

public class LanguageTests
{
    [Fact]
    public void ChosenLanguageTurnsThePagesAndIsKeptForTheNextStart()
    {
        // Arabic turns the layout right to left at once, and it stays so on the next page.
        var phone = new TestPhone().Start().Tap("Arabic", "radio");
        Assert.True(phone.Rtl);
        phone.Tap("Continue");
        Assert.Equal("ValuePage", phone.Page);
        Assert.True(phone.Rtl);

        // A new start is a new process, as on the phone (run with this test's frameworks and files).
        var bin = AppContext.BaseDirectory;
        // Runs PhoneHost in a new dotnet process with this test's runtime config and dependency
        // files, over the same folder, so only what was stored on disk carries over.
        var again = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("dotnet",
            ["exec", "--runtimeconfig", Path.Combine(bin, "IxdaNia.Tests.runtimeconfig.json"), "--depsfile", Path.Combine(bin, "IxdaNia.Tests.deps.json"),
             Path.Combine(bin, "PhoneHost.dll"), "--folder", phone.Folder])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        });
        // Feeds the host's console: the first line answers its first prompt, "tap 14" presses that
        // numbered element, and "quit" ends the session.
        again.StandardInput.Write("OK\ntap 14\nquit\n");
        again.StandardInput.Close();
        // Reads all output before waiting, so a full output pipe cannot stall the host.
        var screens = again.StandardOutput.ReadToEnd();
        again.WaitForExit();
        // Each screen header holds the page, its route and "rtl", so the new process starts right
        // to left with Arabic still chosen.
        Assert.Contains("== LanguagePage //App/language rtl\n", screens);
        Assert.Contains("radio: (*) Arabic", screens);
        Assert.Contains("== ValuePage //App/value rtl\n", screens);
    }

    [Theory]
    [InlineData("Arabic", true)]
    [InlineData("Urdu", true)]
    [InlineData("Yiddish", true)]
    [InlineData("Haitian Creole", false)]
    public void RightToLeftLanguages(string language, bool rtl)
    {
        var phone = new TestPhone().Start().Tap(language, "radio");
        Assert.Equal(rtl, phone.Rtl);
    }

    [Fact]
    public void ContinueSkipsToTheDisclaimerOnlyWhenTermsWereAgreedForThisVersion()
    {
        var phone = new TestPhone().Start();
        Assert.Equal("ValuePage", phone.Tap("Continue").Page);

        var preferences = phone.Service<IPreferencesService>();
        // Marking the terms as agreed for the current version makes Continue skip to the
        // disclaimer.
        preferences.SetUserPreferences(true);
        Assert.Equal("DisclaimerPage", phone.Go("language").Tap("Continue").Page);

        // An older stored version sends Continue back to the value page.
        preferences.SetAppVersion("0.9");
        Assert.Equal("ValuePage", phone.Go("language").Tap("Continue").Page);
    }

    [Fact]
    public void ValuePageListsTheDistrictsAndGetStartedOpensTheTerms()
    {
        var phone = new TestPhone().Start().Tap("Continue");
        phone.Find("row", "Broome");
        phone.Find("row", "Livingston");
        Assert.Equal("TermsPage", phone.Tap("Get started").Page);
    }

    [Fact]
    public void TermsNeedTheBoxTicked()
    {
        var phone = new TestPhone().Start().Go("terms");
        // The title and the terms text stand above the box.
        Assert.Matches(@"^== TermsPage //App/terms\nlabel: Terms\nlabel: Please read .*\nlabel: Terms paragraph 1\.\n(label: .*\n)+\[1\] checkbox", phone.Screen);

        // Continue with the box unticked raises an alert and stays on the page.
        phone.Answer("OK").Tap("Continue");
        Assert.Contains("alert:  | Tick the box to agree to the terms. | OK", phone.Shown);
        Assert.Equal("TermsPage", phone.Page);
        Assert.DoesNotContain("button: Back", phone.Screen);

        // The checkbox is found by its unticked text.
        phone.Tap("[ ]", "checkbox").Tap("Continue");
        Assert.Equal("DisclaimerPage", phone.Page);
    }

    [Fact]
    public void DisclaimerAgreeStoresTheAgreementThenLeadsStraightToLogin()
    {
        var phone = new TestPhone(version: "2.1", build: "7").Start().Go("disclaimer");
        Assert.DoesNotContain("button: Back", phone.Screen);
        // The first Agree leads to the process page and stores the agreement with version 2.1 and
        // build 7. A later Agree goes straight to login.
        Assert.Equal("ProcessPage", phone.Tap("Agree").Page);

        var preferences = phone.Service<IPreferencesService>();
        Assert.True(preferences.GetTermsAgreed());
        Assert.Equal("2.1", preferences.GetAppVersion());
        Assert.Equal("7", preferences.GetAppBuild());
        Assert.Equal("LoginPage", phone.Go("disclaimer").Tap("Agree").Page);
    }

    [Fact]
    public void ProcessGetStartedOpensLogin()
    {
        var phone = new TestPhone().Start().Go("process");
        Assert.Equal("LoginPage", phone.Tap("Get started").Page);
    }

    [Fact]
    public void AChangedBuildClearsThePreferencesAndAFirstStartKeepsThem()
    {
        var first = new TestPhone().Start().Tap("Polish", "radio");
        var kept = new TestPhone(first.Folder).Start();
        kept.Find("radio", "(*) Polish");

        kept.Go("disclaimer").Tap("Agree");
        var sameBuild = new TestPhone(first.Folder).Start();
        Assert.True(sameBuild.Service<IPreferencesService>().GetTermsAgreed());

        // Build "2" differs from the stored one, so the preferences are cleared: the agreement is
        // gone and the language is back to English.
        var newBuild = new TestPhone(first.Folder, build: "2").Start();
        Assert.False(newBuild.Service<IPreferencesService>().GetTermsAgreed());
        newBuild.Find("radio", "(*) English");
        Assert.Equal("ValuePage", newBuild.Tap("Continue").Page);
    }
}
