/*
 * Checks the upload history and the settings page. The history rows come from real submissions
 * made through UploadTests.ReadyToSubmit against the shared server, so they depend on what the
 * signed-in user has uploaded. The tests also check the Eastern-time conversion of history dates,
 * and the FAQ, terms, disclaimer, language picker, version label and feedback link reached from
 * settings. Error tracking is checked on the Crashes.Errors list, counting only entries added
 * after a count taken before the action.
 */
using IxdaNia.Helpers;
using IxdaNia.Services;
using Microsoft.AppCenter.Crashes;

namespace IxdaNia.Tests;

public class HistoryAndSettingsTests
{
    static string[] Rows(TestPhone phone) => phone.Screen.Split('\n').Where(l => l.Contains("] row: ")).ToArray();

    [Fact]
    public void HistoryListsTheUsersUploads()
    {
        // Two submissions are made, and the history must then list exactly two rows.
        var phone = UploadTests.ReadyToSubmit().Tap("Submit").Go("review").Tap("Submit").Go("home").Tap("View history");
        Assert.Equal("HistoryPage", phone.Page);
        var rows = Rows(phone);
        Assert.Equal(2, rows.Length);
        // Each row needs an IX tracking number, an Eastern time stamp, the Income category and
        // Broome.
        Assert.All(rows, r => Assert.Matches(@"Tracking number \| IX\d+ \| Uploaded \| \d{4}-\d\d-\d\d \d\d:\d\d:\d\d [AP]M EST \| Document category \| Income \| District \| Broome", r));
        Assert.Equal("HomePage", phone.Tap("Back").Page);
    }

    [Fact]
    public void ANewUserSeesTheNoHistoryText()
    {
        // A new random user id on the server gives an account with no uploads.
        using var _ = TestServer.Set("TestUser:Sub", "user-" + Guid.NewGuid().ToString("N"));
        var phone = new TestPhone().Start().SignIn().Tap("View history");
        Assert.Contains("label: You have no uploads yet.", phone.Screen);
        Assert.Empty(Rows(phone));
    }

    [Fact]
    public void AnUnknownCategoryIsTrackedAndShowsNoHistory()
    {
        // Category code 99 leaves an upload whose category cannot be mapped when history loads.
        var phone = UploadTests.ReadyToSubmit(category: "99").Tap("Submit").Go("home");
        // Only the errors recorded after this count belong to the history load.
        var errors = Crashes.Errors.Count;
        phone.Tap("View history");
        Assert.Contains("label: You have no uploads yet.", phone.Screen);
        Assert.Contains(Crashes.Errors.Skip(errors), e => e.Properties["Process Name:"] == "GetUserUploadHistory");
    }

    [Fact]
    public void HistoryDatesAreEasternTime()
    {
        Assert.Equal("1969-12-31 07:00:00 PM EST", DateTimeUtils.ConvertDateEST("0"));
        // The argument is milliseconds since the epoch. 0 is the epoch itself and shows five hours
        // earlier. The second value is noon UTC on the shown July day and shows four hours
        // earlier, so the summer offset applies while the suffix stays EST.
        Assert.Equal("2024-07-01 08:00:00 AM EST", DateTimeUtils.ConvertDateEST("1719835200000"));
    }

    [Fact]
    public void TheFaqListsSixteenAnswersAndBackReturnsToSettings()
    {
        var phone = new TestPhone().Start().SignIn().Go("settings").Tap("FAQ");
        Assert.Equal("FAQPage", phone.Page);
        Assert.Equal(16, Rows(phone).Length);
        Assert.Contains("row: Question 1 | Answer 1. See settings for more.", phone.Screen);
        Assert.Equal("SettingsPage", phone.Tap("Back").Page);
    }

    [Fact]
    public void SettingsShowTheUserTheVersionAndChangeTheLanguage()
    {
        // The version and build given to the phone are shown as "version (build)".
        var phone = new TestPhone(version: "3.2", build: "41").Start().SignIn().Tap("menu", "toolbar");
        Assert.Contains("label: Ana Ruiz\n", phone.Screen);
        Assert.Contains("label: 3.2 (41)\n", phone.Screen);

        // Picking Urdu turns this page right to left, and the home page afterwards too, and stores
        // "ur" as the language.
        phone.Pick("Language", "Urdu");
        Assert.True(phone.Rtl);
        Assert.True(phone.Tap("Home").Rtl);
        Assert.Equal("ur", phone.Service<IPreferencesService>().GetCurrentLanguage());
    }

    [Fact]
    public void FeedbackOpensTheStorePage()
    {
        var phone = new TestPhone().Start().SignIn().Go("settings").Tap("Feedback");
        Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.docsubmit", phone.Shown);
    }

    [Fact]
    public void TermsAndDisclaimerFromSettingsAreViewOnly()
    {
        // Reached from settings, the terms show no checkbox and no Continue, unlike on a first
        // start.
        var phone = new TestPhone().Start().SignIn().Go("settings").Tap("Terms");
        Assert.Equal("TermsPage", phone.Page);
        Assert.Contains("label: Terms\nlabel: Please read these terms before you use the app.\nlabel: Terms paragraph 1.\n", phone.Screen);
        Assert.DoesNotContain("checkbox", phone.Screen);
        Assert.DoesNotContain("button: Continue", phone.Screen);
        Assert.Equal("SettingsPage", phone.Tap("Back").Page);

        phone.Tap("Disclaimer");
        Assert.Equal("DisclaimerPage", phone.Page);
        Assert.DoesNotContain("button: Agree", phone.Screen);
        Assert.Equal("SettingsPage", phone.Tap("Back").Page);
    }
}
