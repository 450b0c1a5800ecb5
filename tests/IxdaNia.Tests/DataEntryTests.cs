/*
 * Drives the data entry pages through a TestPhone with taps, typing and picks, then checks the
 * page reached, the screen text and the submission held by IUploadService. WithSubmission seeds a
 * complete submission so a test can open a later page directly with Go. The last tests check the
 * field rules and the date mask on their own, without any page.
 */
using CommunityToolkit.Maui.Behaviors;
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.Validation;
using IxdaNia.ViewModels;

namespace IxdaNia.Tests;

public class DataEntryTests
{
    /// <summary>
    /// Signs in and stores a full submission. The SSN is already in its masked form 219-09-9999,
    /// which the SSN rule accepts, and DistrictCode 03 goes with Broome.
    /// </summary>
    static TestPhone WithSubmission()
    {
        var phone = new TestPhone().Start().SignIn();
        phone.Service<IUploadService>().UpdateSubmissionInfo(new SubmissionInfo
        {
            Fname = "Maria", LName = "Lopez", FullName = "Maria Lopez", District = "Broome", DistrictCode = "03",
            DocCategory = "Income", DocCategoryCode = "02", ProgramType = "SNAP", ProgramTypeCode = "SN",
            Ssn = "219-09-9999", Cin = "AB12345C", CaseNumber = "C123", Dob = "01/02/1980", ContactPhoneNumber = "555-123-4567"
        });
        return phone;
    }

    [Fact]
    public void IdentityHoldsBadFieldsAndKeepsGoodOnes()
    {
        // One added file and Continue reach the identity page, and Find confirms that the first
        // name arrives filled in as Ana.
        var phone = new TestPhone().Start().AtUpload().Add("File Storage", "page1.png").Tap("Continue");
        phone.Find("entry", "Ana");
        // Entry 0 is the first name and entry 2 the phone. The ten typed digits are shown as
        // 555-123-4567, so the phone entry applies its mask.
        phone.Type("entry", "Mar1a", 0).Type("entry", "5551234567", 2);
        phone.Find("entry", "555-123-4567");

        // Mar1a fails the name rule, so Continue stays on the identity page and shows that rule's
        // message.
        phone.Tap("Continue");
        Assert.Equal("DataEntryIdentity", phone.Page);
        Assert.Contains("label: Enter your first name using letters only.", phone.Screen);

        phone.Type("entry", "Maria", 0).Tap("Continue");
        Assert.Equal("DataEntryCase", phone.Page);
        var submission = phone.Service<IUploadService>().GetSubmissionInfo();
        // The full name joins the corrected first name with the surname Ruiz, which was not
        // retyped. The phone is stored in masked form.
        Assert.Equal(("Maria Ruiz", "555-123-4567"), (submission.FullName, submission.ContactPhoneNumber));
        // Back steps through the pages in reverse: case to identity, then identity to upload.
        Assert.Equal("DataEntryIdentity", phone.Tap("Back").Page);
        Assert.Equal("FileUploadPage", phone.Tap("Back").Page);
    }

    [Fact]
    public void CaseNeedsOneDetailAndValidValuesThenReviewShowsThem()
    {
        var phone = WithSubmission();
        // Overwrites the seed with no SSN, CIN, case number or date of birth. Continue then raises
        // the alert asking for one, and Answer("OK") is queued before the tap so the alert is
        // dismissed.
        phone.Service<IUploadService>().UpdateSubmissionInfo(new SubmissionInfo { Fname = "Maria", LName = "Lopez", FullName = "Maria Lopez", District = "Broome", ProgramType = "SNAP", DocCategory = "Income" });
        phone.Go("case").Answer("OK").Tap("Continue");
        Assert.Contains("alert:  | Enter at least one of SSN, CIN, case number or date of birth. | OK", phone.Shown);

        // 666123456 is masked and then refused by the SSN rule, because area 666 is never valid.
        phone.Type("entry", "666123456", 0).Tap("Continue");
        Assert.Equal("DataEntryCase", phone.Page);
        Assert.Contains("label: Enter a valid SSN.", phone.Screen);

        phone.Type("entry", "219099999", 0).Type("entry", "AB12345C", 1).Type("entry", "C123", 2).Type("entry", "01021980", 3).Tap("Continue");
        Assert.Equal("ReviewPage", phone.Page);
        // Each value is matched with its trailing newline, so text that only starts with it cannot
        // pass.
        foreach (var shown in new[] { "Maria Lopez", "Broome", "SNAP", "Income", "219-09-9999", "AB12345C", "C123", "01/02/1980" })
            Assert.Contains($"label: {shown}\n", phone.Screen);
        // Back from the case page leads to identity even when the case page was opened directly.
        Assert.Equal("DataEntryIdentity", phone.Go("case").Tap("Back").Page);
    }

    [Fact]
    public void EditWritesTheChangesBackAndCancelLeavesThem()
    {
        var phone = WithSubmission().Go("review").Tap("Edit");
        Assert.Equal("EditPage", phone.Page);
        phone.Find("picker", "District = Broome");
        phone.Find("picker", "Program = SNAP");
        phone.Find(@"entry \(Phone\)", "555-123-4567");

        // Entry 6 is the phone. Continue writes the edits back to the review page and also saves
        // the new district name and its code 09 in Preferences.
        phone.Type("entry", "666-777-8888", 6).Pick("District", "Clinton").Tap("Continue");
        Assert.Equal("ReviewPage", phone.Page);
        Assert.Contains("label: 666-777-8888\n", phone.Screen);
        Assert.Contains("label: Clinton\n", phone.Screen);
        Assert.Equal(("Clinton", "09"), (Preferences.Default.Get("SelDistrict", ""), Preferences.Default.Get("SelDistrictCode", "")));

        // Cancel discards the typed Zed, so the review still shows the seeded name.
        phone.Tap("Edit").Type("entry", "Zed", 0).Tap("Cancel");
        Assert.Equal("ReviewPage", phone.Page);
        Assert.Contains("label: Maria Lopez\n", phone.Screen);
    }

    [Fact]
    public void EditContinueBeforeTheDistrictsHaveLoadedWaitsForThem()
    {
        var phone = WithSubmission();
        // Runs the view model's Continue right after sign-in, before any edit page has loaded the
        // districts. The test passes only if the command waits for them, with Refresh showing that
        // it ends on the review page.
        phone.Await(async () => { await phone.Service<EditViewModel>().ContinueCommand.ExecuteAsync(null); return 0; });
        Assert.Equal("ReviewPage", phone.Refresh().Page);
    }

    [Fact]
    public void NameRuleNeedsLettersSpacesHyphensOrApostrophes()
    {
        var rule = new IsValidNameRule<string>();
        // Both the straight and the curly apostrophe are accepted.
        Assert.All(new[] { "Ana", "Mary Ann", "Smith-Jones", "O'Neil", "D’Arcy" }, n => Assert.True(rule.Check(n)));
        Assert.All(new[] { "", " ", null, "Ann3", "Ana!" }, n => Assert.False(rule.Check(n)));
    }

    [Fact]
    public void PhoneRuleTakesTheMaskedTwelveCharactersOrNothing()
    {
        var rule = new IsValidPhoneRule<string>();
        // Only the twelve-character masked form passes. An empty value also passes, while eleven
        // characters fail.
        Assert.True(rule.Check("555-123-4567"));
        Assert.True(rule.Check(""));
        Assert.False(rule.Check("555-123-456"));
    }

    [Fact]
    public void SsnRuleRefusesImpossibleAndPlaceholderNumbers()
    {
        var rule = new IsValidSsnRule<string>();
        Assert.True(rule.Check("219-09-9999"));
        Assert.True(rule.Check(""));
        // Refused in order: area 000, area 666, area 9xx, group 00, serial 0000, the number
        // 123-45-6789, and nine digits without the mask.
        Assert.All(new[] { "000-12-3456", "666-12-3456", "912-12-3456", "219-00-9999", "219-09-0000", "123-45-6789", "219099999" }, s => Assert.False(rule.Check(s)));
    }

    [Fact]
    public void CinRuleIsTwoLettersFiveDigitsAndALetter()
    {
        var rule = new IsValidCinRule<string>();
        // Lowercase letters pass, so the CIN rule does not depend on case.
        Assert.True(rule.Check("ab12345c"));
        Assert.True(rule.Check(""));
        Assert.All(new[] { "A123456B", "AB1234C", "AB123456" }, c => Assert.False(rule.Check(c)));
    }

    [Fact]
    public void DobRuleTakesPastDatesUpTo120YearsBack()
    {
        var rule = new IsValidDobRule<string>();
        Assert.True(rule.Check("01/02/1980"));
        Assert.True(rule.Check(""));
        // Fails a one-digit month or day, month 13, February 30, tomorrow's date, and a date 121
        // years back.
        Assert.All(new[] { "1/2/1980", "13/01/1980", "02/30/1980", DateTime.Now.AddDays(1).ToString("MM/dd/yyyy"), $"01/01/{DateTime.Now.Year - 121}" }, d => Assert.False(rule.Check(d)));
    }

    [Fact]
    public void OneOfTheFourCaseDetailsIsEnough()
    {
        // The four case details start empty, so the check fails until one is set. With Dob
        // blanked, a case number alone still satisfies it.
        var entry = new ValidatableUserInfoViewModel(null);
        Assert.False(entry.IsNotNullOrEmpty());
        entry.Dob.Value = "01/02/1980";
        Assert.True(entry.IsNotNullOrEmpty());
        entry.Dob.Value = " ";
        entry.CaseNumber.Value = "C1";
        Assert.True(entry.IsNotNullOrEmpty());
    }

    [Fact]
    public void TheMaskPlacesItsCharactersWhileTyping()
    {
        // A TestPhone is started only for its setup, and its result is discarded.
        _ = new TestPhone().Start();
        var entry = new Entry();
        entry.Behaviors.Add(new MaskedBehavior { Mask = "XX/XX/XXXX" });
        // The mask inserts its slashes as the digits arrive: 0102 becomes 01/02, and eight digits
        // fill the whole mask.
        entry.Text = "0102";
        Assert.Equal("01/02", entry.Text);
        entry.Text = "01021980";
        Assert.Equal("01/02/1980", entry.Text);
    }
}
