/*
 * Drives the app through TestPhone to check the district list. It is downloaded into the local
 * database on a first start, kept when a later start is offline, narrowed by typed text, and the
 * chosen district is carried into the submission and the preferences. A new TestPhone gets its own
 * temporary folder unless an existing Folder is passed, and that is how the repeat-start tests
 * reuse the stored table. Server behaviour is changed only inside TestServer.Set scopes, which put
 * the setting back when they are disposed.
 */
using IxdaNia.Data;
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.ViewModels;

namespace IxdaNia.Tests;

public class DistrictTests
{
    /// <summary>
    /// Reads the stored districts table straight from the local database on the phone's UI thread
    /// and returns the descriptions in stored order, so tests check what was saved rather than what
    /// a page shows.
    /// </summary>
    static List<string> Stored(TestPhone phone)
        => phone.Await(phone.Service<LocalDatabase>().GetAllDistricts).Select(d => d.Description).ToList();

    [Fact]
    public void TheStartDownloadsTheActiveDistrictsOnceIntoTheTable()
    {
        var phone = new TestPhone().Start();
        Assert.Equal(["Broome", "Chemung", "Chenango", "Clinton", "Livingston"], Stored(phone));

        // The second phone shares the first one's folder and therefore its database, so a count
        // that stays at five shows the second start did not append another copy of the rows.
        var again = new TestPhone(phone.Folder).Start();
        Assert.Equal(5, Stored(again).Count);
    }

    [Fact]
    public void AnOfflineStartShowsTheConnectionDialogAndKeepsTheTable()
    {
        var phone = new TestPhone().Start();
        // The queued answer "Settings" is read by the connection alert, which is why "settings
        // opened" shows in the output afterwards.
        var offline = new TestPhone(phone.Folder, offline: true).Start("Settings");
        Assert.Contains("alert:  | No internet connection. Turn on Wi-Fi or mobile data. | Settings, OK", offline.Shown);
        Assert.Contains("settings opened", offline.Shown);
        Assert.Equal(5, Stored(offline).Count);
    }

    [Fact]
    public void AFailedDownloadShowsTheNetworkError()
    {
        // A missing districts file makes the download fail. The server is shared by every test, so
        // the using scope restores the setting when the test ends.
        using var _ = TestServer.Set("DistrictsFile", "missing.json");
        var phone = new TestPhone().Start("OK");
        Assert.Contains("alert:  | The district list could not be downloaded. | OK", phone.Shown);
        Assert.Equal("LanguagePage", phone.Page);
    }

    [Fact]
    public void TypingNarrowsTheDistrictsAndContinueKeepsTheChoice()
    {
        var phone = new TestPhone().Start().SignIn().Tap("Capture documents");
        Assert.Equal("DistrictPage", phone.Page);
        phone.Type("search", "ch");
        // Takes the text after "row: " on each row line. With "ch", only the two districts that
        // begin with those letters remain, whatever their case.
        Assert.Equal(["Chemung", "Chenango"], phone.Screen.Split('\n').Where(l => l.Contains("] row: ")).Select(l => l[(l.IndexOf("row: ") + 5)..]));

        phone.Tap("Chenango", "row");
        // Choosing a row puts its name into the search box, and the suggestion rows then
        // disappear.
        phone.Find("search", "Chenango");
        Assert.DoesNotContain("] row: ", phone.Screen);

        Assert.Equal("DocCategoryProgramPage", phone.Tap("Continue").Page);
        var submission = phone.Service<IUploadService>().GetSubmissionInfo();
        // The code comes from the downloaded data, so Chenango gives 08, and the same code is
        // written to preferences.
        Assert.Equal(("Chenango", "08"), (submission.District, submission.DistrictCode));
        Assert.Equal("08", Preferences.Default.Get("SelDistrictCode", ""));

        // After Back, the search box still holds the district chosen before Continue.
        phone.Tap("Back");
        phone.Find("search", "Chenango");
    }

    [Fact]
    public void TypingBeforeTheDistrictsHaveLoadedIsTaken()
    {
        var phone = new TestPhone().Start().SignIn();
        // Sets the search text from code right after sign-in, before the district page has loaded
        // its list. The test asks only that no exception is reported.
        phone.Phone.Run(() => Task.FromResult(phone.Service<SelectDistrictViewModel>().SearchText = "Ch"));
        Assert.DoesNotContain("exception:", phone.Shown);
    }

    [Fact]
    public void ADistrictNoLongerListedShowsTheListAndAsksForOne()
    {
        var phone = new TestPhone().Start().SignIn();
        // A stored code that is not in the downloaded list, so opening the page must ask for a new
        // choice and still list every district.
        phone.Service<IUploadService>().GetSubmissionInfo().DistrictCode = "99";
        phone.Answer("OK").Tap("Capture documents");
        Assert.Contains("alert:  | Choose a district. | OK", phone.Shown);
        phone.Find("row", "Broome");
    }

    [Fact]
    public void ContinueWithNoDistrictShowsTheError()
    {
        var phone = new TestPhone().Start().SignIn().Tap("Capture documents").Answer("OK").Tap("Continue");
        Assert.Contains("alert:  | Choose a district. | OK", phone.Shown);
        Assert.Equal("DistrictPage", phone.Page);
        Assert.Equal("HomePage", phone.Tap("Back").Page);
    }

    [Fact]
    public void FilterKeepsActiveDistrictsStartingWithTheTextInAnyCaseSorted()
    {
        var phone = new TestPhone().Start();
        var data = phone.Service<IDataService>();
        // Filtering works on the list the data service has already loaded, so GetDistricts is
        // awaited first.
        phone.Await(data.GetDistricts);

        Assert.Equal(["Chemung", "Chenango"], data.FilterDistricts("CHE").Select(d => d.Description));
        Assert.Empty(data.FilterDistricts("Chau"));
        // An empty text filters nothing out and returns all five active districts, sorted.
        Assert.Equal(["Broome", "Chemung", "Chenango", "Clinton", "Livingston"], data.FilterDistricts("").Select(d => d.Description));
    }
}
