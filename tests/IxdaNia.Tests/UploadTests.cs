/*
 * Each test drives a simulated phone through the document upload flow against a test server and
 * checks the page it lands on, the uploaded folder on disk, analytics events and the state of the
 * file service. ReadyToSubmit builds the shared starting point: a new signed-in user on the review
 * page with two picked images and filled-in submission info. PhoneSub turns the phone's access
 * token into the subject that names that user's upload folder. Server settings are changed through
 * TestServer.Set inside using blocks, so each change covers only the calls inside that block.
 */
using System.Text.Json.Nodes;
using IxdaNia.Models;
using IxdaNia.Services;
using Microsoft.AppCenter.Analytics;
using Plugin.StoreReview;

namespace IxdaNia.Tests;

public class UploadTests
{
    /// <summary>A signed-in user of their own on the review page with a whole submission of two images.</summary>
    public static TestPhone ReadyToSubmit(string category = "02")
    {
        // A random subject for every call gives each test its own upload folder, so Single() and
        // Directory.Exists below see only that test's submission.
        using var _ = TestServer.Set("TestUser:Sub", "user-" + Guid.NewGuid().ToString("N"));
        var phone = new TestPhone().Start().SignIn();
        var files = phone.Service<IFileService>();
        // Both paths are queued first so that they supply the picks for the two ChoosePhoto calls
        // that follow.
        phone.Answer(TestPhoneExtensions.PathOf("page1.png"), TestPhoneExtensions.PathOf("page2.png"));
        files.UpdateUserFiles([phone.Await(files.ChoosePhoto), phone.Await(files.ChoosePhoto)]);
        phone.Service<IUploadService>().UpdateSubmissionInfo(new SubmissionInfo
        {
            Fname = "Maria", LName = "Lopez", FullName = "Maria Lopez", District = "Broome", DistrictCode = "03",
            DocCategory = "Income", DocCategoryCode = category, ProgramType = "SNAP", ProgramTypeCode = "SN",
            Cin = "AB12345C", ContactPhoneNumber = "555-123-4567"
        });
        return phone.Go("review");
    }

    /// <summary>
    /// Splits the JWT on '.', base64url-decodes the middle segment, which holds the payload, and
    /// reads its "sub" claim.
    /// </summary>
    static string PhoneSub(TestPhone phone) => JsonNode.Parse(Microsoft.IdentityModel.Tokens.Base64UrlEncoder.Decode(phone.Await(phone.Service<ILoginService>().GetAccessToken).Split('.')[1]))["sub"].ToString();

    [Fact]
    public void SubmitSendsTheWholeSubmissionAndShowsTheConfirmation()
    {
        var phone = ReadyToSubmit();
        // The review screen shows the count of two picked images.
        Assert.Contains("label: 2\n", phone.Screen);
        phone.Tap("Submit");

        Assert.Equal("ConfirmationPage", phone.Page);
        // The one folder under the user's directory is this submission, and the confirmation
        // screen shows its name as a label.
        var upload = Directory.GetDirectories(Path.Combine(TestServer.UploadFolder, PhoneSub(phone))).Single();
        Assert.Contains($"label: {Path.GetFileName(upload)}\n", phone.Screen);
        Assert.Equal(3, Directory.GetFiles(upload).Length);

        var details = JsonNode.Parse(File.ReadAllText(Path.Combine(upload, "details.json")));
        Assert.Equal("Maria Lopez", details["userEnteredInfo"]["fullName"].ToString());
        Assert.Equal(2, (int)details["documentInfo"]["numberOfImages"]);
        // The expected total is twice page1.png's size, so this only holds while page2.png has the
        // same length.
        Assert.Equal(2 * new FileInfo(TestPhoneExtensions.PathOf("page1.png")).Length, (long)details["documentInfo"]["totalDocSizeInBytes"]);
        Assert.Equal(2, details["documentInfo"]["imageInfos"].AsArray().Count);
        Assert.Equal("PhoneHost", details["deviceInfo"]["Model"].ToString());
        Assert.False(string.IsNullOrEmpty(details["initiatedTs"].ToString()));
        Assert.Contains(Analytics.Events, e => e.Name == "Upload Success.");

        phone.Tap("Submission details", "link");
        Assert.Contains("label: Maria Lopez\n", phone.Screen);
        Assert.Contains("label: Broome\n", phone.Screen);
    }

    [Fact]
    public void ARefusedUploadShowsTheFailureAndRetryKeepsTheFiles()
    {
        var phone = ReadyToSubmit();
        // Uploads are refused only for this one tap, so the flow can carry on normally afterwards.
        using (TestServer.Set("RefuseUploads", "true"))
            phone.Tap("Submit");
        Assert.Equal("UploadFailurePage", phone.Page);

        phone.Tap("Retry");
        Assert.Equal("ReviewPage", phone.Page);
        Assert.Contains("label: 2\n", phone.Screen);

        // Done on the failure page, unlike Retry, empties the picked files.
        phone.Go("uploadFailed").Tap("Done");
        Assert.Equal("HomePage", phone.Page);
        Assert.Empty(phone.Service<IFileService>().GetUserFiles());
    }

    [Fact]
    public void OfflineNothingIsSent()
    {
        var phone = ReadyToSubmit();
        phone.Phone.Online = false;
        phone.Answer("OK").Tap("Submit");
        Assert.Contains("No internet connection", phone.Shown);
        Assert.Equal("ReviewPage", phone.Page);
        // No folder for this user means no upload reached the server.
        Assert.False(Directory.Exists(Path.Combine(TestServer.UploadFolder, PhoneSub(phone))));
    }

    [Fact]
    public void AnExpiredTokenIsRemovedAndLeadsToLogin()
    {
        TestPhone phone;
        // The one-second token lifetime covers only setup, and the 1500 ms sleep makes sure the
        // token has expired before Submit.
        using (TestServer.Set("AccessTokenLifetimeSeconds", "1"))
            phone = ReadyToSubmit();
        Thread.Sleep(1500);
        phone.Answer("OK").Tap("Submit");
        Assert.Contains("alert: Session expired | Please sign in again. | OK", phone.Shown);
        Assert.Equal("LoginPage", phone.Page);
        Assert.Null(phone.Await(phone.Service<ILoginService>().GetAccessToken));
    }

    [Fact]
    public void DoneAsksForAReviewAndClearsTheFiles()
    {
        var phone = ReadyToSubmit().Tap("Submit");
        // The counter is read before Done, so the assertion below checks for exactly one new
        // review request.
        var reviews = ((StoreReviewRecorder)CrossStoreReview.Current).Requests;
        phone.Tap("Done");
        Assert.Equal("HomePage", phone.Page);
        Assert.Equal(reviews + 1, ((StoreReviewRecorder)CrossStoreReview.Current).Requests);
        Assert.Empty(phone.Service<IFileService>().GetUserFiles());

        // A placeholder file is added so that the check below shows "Capture another document"
        // also clears the files.
        phone.Service<IFileService>().UpdateUserFiles([new UserFile()]);
        Assert.Equal("DistrictPage", phone.Go("confirmation").Tap("Capture another document").Page);
        Assert.Empty(phone.Service<IFileService>().GetUserFiles());
    }
}
