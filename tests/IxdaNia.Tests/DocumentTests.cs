/*
 * Checks the steps after a district is chosen: the category and program page, then the upload
 * page, where files are added, checked against type, size and count rules, listed, previewed and
 * removed. Files come in through the add-document sheet. The answers are queued before the tap
 * that opens the sheet, because the phone reads them in order: first the sheet option, then the
 * file path, then any alert replies. The file service's list is shared state. TestPhone.Start
 * empties it, and some tests seed it with UpdateUserFiles to reach the limits without real files.
 */
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.Tests;

public class DocumentTests
{
    /// <summary>
    /// Counts the row lines on the current screen, which on the upload page are the files added so
    /// far.
    /// </summary>
    static int Rows(TestPhone phone) => phone.Screen.Split('\n').Count(l => l.Contains("] row: "));

    [Fact]
    public void ContinueNeedsACategoryAndKeepsCategoryAndProgram()
    {
        var phone = new TestPhone().Start().SignIn().Tap("Capture documents").Type("search", "Br").Tap("Broome", "row").Tap("Continue");
        // The program choice starts at Unknown, and the category error label stays hidden until
        // Continue is tried without a category.
        phone.Find("radio", "(*) Unknown");
        Assert.DoesNotContain("label: Choose a document category.", phone.Screen);

        phone.Tap("Continue");
        Assert.Equal("DocCategoryProgramPage", phone.Page);
        Assert.Contains("label: Choose a document category.", phone.Screen);

        phone.Tap("SNAP", "radio").Pick("Document category", "Medical").Tap("Continue");
        Assert.Equal("FileUploadPage", phone.Page);
        var submission = phone.Service<IUploadService>().GetSubmissionInfo();
        // Each choice is stored with its code: Medical gives 07 and SNAP gives SN.
        Assert.Equal(("Medical", "07", "SNAP", "SN"), (submission.DocCategory, submission.DocCategoryCode, submission.ProgramType, submission.ProgramTypeCode));
        // Back from the category page leads to the district page.
        Assert.Equal("DistrictPage", phone.Go("category").Tap("Back").Page);
    }

    [Fact]
    public void AddedImagesAreListedWithNameAndSize()
    {
        var phone = new TestPhone().Start().AtUpload()
            .Add("Photo Library", "page1.png").Add("File Storage", "page2.png");

        // With no PDF in the list, the sheet offers all three sources.
        Assert.Contains("sheet: Add a document from | Photo Library, Take Photo, File Storage, Cancel", phone.Shown);
        Assert.Equal(2, Rows(phone));
        // An added photo is listed under a twenty-digit name instead of its file name, and a file
        // of a few bytes shows as 0 MB.
        Assert.Matches(@"\] row: \d{20} \| 0 MB", phone.Screen);
        // The picked file is copied into the phone's app data folder.
        Assert.Contains(Directory.GetFiles(Path.Combine(phone.Folder, "appdata")), f => f.EndsWith("page1.png"));

        // The view model is taken from the page's binding context so the expander value can be
        // checked directly.
        var viewModel = (ViewModels.FileUploadViewModel)phone.Phone.CurrentPage.BindingContext;
        Assert.DoesNotContain("label: • Add up to 20 files.", phone.Screen);
        // Each tap on Instructions toggles the text and switches ExpanderImageSource between the
        // two values asserted below.
        phone.Tap("Instructions", "link");
        Assert.Contains("label: • Add up to 20 files.", phone.Screen);
        Assert.Equal("\uf078", viewModel.ExpanderImageSource);
        phone.Tap("Instructions", "link");
        Assert.DoesNotContain("label: • Add up to 20 files.", phone.Screen);
        Assert.Equal("\uf054", viewModel.ExpanderImageSource);
    }

    [Fact]
    public void OnlyPdfJpgJpegAndPngFilesAreTaken()
    {
        var phone = new TestPhone().Start();
        var fileService = phone.Service<IFileService>();
        // Every copy holds the same PDF text, yet the expected type follows the extension alone.
        foreach (var (name, type) in new[] { ("a.pdf", FileType.PDF), ("b.jpg", FileType.Image), ("c.jpeg", FileType.Image), ("d.png", FileType.Image) })
        {
            File.Copy(TestPhoneExtensions.PathOf("doc.pdf"), TestPhoneExtensions.PathOf(name), true);
            phone.Answer(TestPhoneExtensions.PathOf(name));
            Assert.Equal(type, phone.Await(fileService.ChooseFile).Type);
        }

        // Queues a refused text file and an empty PNG, each followed by "OK" for its alert. Both
        // choices then return null.
        phone.Answer(TestPhoneExtensions.PathOf("notes.txt"), "OK", TestPhoneExtensions.PathOf("empty.png"), "OK");
        Assert.Null(phone.Await(fileService.ChooseFile));
        Assert.Null(phone.Await(fileService.ChoosePhoto));
        Assert.Contains("alert: File type not accepted | Choose a PDF, JPG or PNG file. | OK", phone.Phone.Shown);
        Assert.Contains("alert: Empty file | The file is empty. | OK", phone.Phone.Shown);
    }

    [Fact]
    public void APdfAfterImagesIsRefusedAndOnlyPdfsFollowAPdf()
    {
        // A PDF after an image is refused with an alert, and the list keeps its single row.
        var phone = new TestPhone().Start().AtUpload().Add("Photo Library", "page1.png").Add("File Storage", "doc.pdf", "OK");
        Assert.Contains("alert: Mixed file types | All documents of one submission must be photos or all PDFs. | OK", phone.Shown);
        Assert.Equal(1, Rows(phone));

        // After the image is removed, the PDF is accepted. From then on the sheet offers only File
        // Storage, so only PDFs can follow.
        phone.Answer("Remove").Tap("Remove").Add("File Storage", "doc.pdf");
        Assert.Equal(1, Rows(phone));
        phone.Answer("Cancel").Tap("Add another");
        Assert.Contains("sheet: Add a document from | File Storage, Cancel", phone.Shown);
    }

    [Fact]
    public void TheFilesMayFillExactly100MBAndTheTwentiethShowsTheLimit()
    {
        var phone = new TestPhone().Start();
        var png = new FileInfo(TestPhoneExtensions.PathOf("page1.png")).Length;
        // Seeds one file of 104,857,600 bytes (100 MB) minus one PNG's length, so adding that PNG
        // fills exactly 100 MB, which is still accepted.
        phone.Service<IFileService>().UpdateUserFiles([new UserFile { FileName = "big", FileSizeInBytes = 100 * 1024 * 1024 - png, Type = FileType.Image }]);
        phone.AtUpload().Add("Photo Library", "page1.png");
        Assert.Equal(2, Rows(phone));

        // A second PNG would take the total past 104,857,600 bytes, so it is refused and the list
        // stays at two rows.
        phone.Add("Photo Library", "page2.png", "OK");
        Assert.Contains("alert: Too large | The documents may not pass 100 MB in all. | OK", phone.Shown);
        Assert.Equal(2, Rows(phone));

        // Nineteen one-byte files plus the one added next make twenty, the limit. After that the
        // limit label replaces the Add another button.
        phone.Service<IFileService>().UpdateUserFiles(Enumerable.Range(0, 19).Select(i => new UserFile { FileName = $"f{i}", FileSizeInBytes = 1, Type = FileType.Image }).ToList());
        // Leaving for the category page and coming back reloads the upload page, so it shows the
        // seeded list.
        phone.Go("category").Go("upload").Add("Photo Library", "page1.png");
        Assert.Contains("label: You have reached the limit of 20 files.", phone.Screen);
        Assert.DoesNotContain("button: Add another", phone.Screen);
    }

    [Fact]
    public void PreviewShowsTheModalAndRemovingTheLastFileRestoresTheStart()
    {
        var phone = new TestPhone().Start().AtUpload().Add("File Storage", "page1.png");
        // Once a file is listed, the starting instructions are hidden.
        Assert.DoesNotContain("label: • Add up to 20 files.", phone.Screen);

        phone.Tap("Preview");
        Assert.Equal("PreviewPhotoModal", phone.Page);
        Assert.Equal("FileUploadPage", phone.Tap("Back").Page);

        // Remove on the preview asks for confirmation first. The "Remove" answer returns to an
        // empty upload page with the starting layout.
        phone.Tap("Preview").Answer("Remove").Tap("Remove");
        Assert.Contains("alert: Remove document | Remove this document? | Remove, Cancel", phone.Shown);
        Assert.Equal("FileUploadPage", phone.Page);
        Assert.Equal(0, Rows(phone));
        Assert.Contains("label: • Add up to 20 files.", phone.Screen);
        phone.Find("button", "Add document");
    }

    [Fact]
    public void TappingAFileOffersItsActions()
    {
        var phone = new TestPhone().Start().AtUpload().Add("File Storage", "page1.png");
        // An empty text matches the first row. The queued "Preview" answers the action sheet that
        // the tap opens.
        phone.Answer("Preview").Tap("", "row");
        Assert.Contains("sheet: Choose an action | Preview, Remove, Cancel", phone.Shown);
        Assert.Equal("PreviewPhotoModal", phone.Page);

        phone.Tap("Back").Answer("Remove").Tap("Remove");
        // A PDF row's sheet has no Preview, only Remove and Cancel.
        phone.Add("File Storage", "doc.pdf").Answer("Cancel").Tap("doc.pdf", "row");
        Assert.Contains("sheet: Choose an action | Remove, Cancel", phone.Shown);
        Assert.DoesNotContain("button: Preview", phone.Screen);
    }

    [Fact]
    public void ContinueNeedsAFileAndTheFilesStayWhenComingBack()
    {
        var phone = new TestPhone().Start().AtUpload().Answer("OK");
        var viewModel = (ViewModels.FileUploadViewModel)phone.Phone.CurrentPage.BindingContext;
        // Runs ContinueCommand directly on the UI thread while the list is empty, to reach the
        // error.
        phone.Phone.Run(() => viewModel.ContinueCommand.ExecuteAsync(null));
        Assert.Contains("alert:  | Add at least one document before you continue. | OK", phone.Shown);

        phone.Add("File Storage", "page1.png").Tap("Continue");
        Assert.Equal("DataEntryIdentity", phone.Page);
        phone.Tap("Back");
        Assert.Equal("FileUploadPage", phone.Page);
        Assert.Equal(1, Rows(phone));
    }

    [Fact]
    public void TheCameraGivesAJpegNamedByTheTime()
    {
        // Queues the sheet choice, the reply to the camera permission alert, and the file the
        // camera returns.
        var phone = new TestPhone().Start().AtUpload().Answer("Take Photo", "Allow", TestPhoneExtensions.PathOf("page1.png")).Tap("Add document");
        Assert.Contains("alert: Camera | The app needs the camera to take photos of documents. | Allow, Not now", phone.Shown);
        var photo = Assert.Single(((ViewModels.FileUploadViewModel)phone.Phone.CurrentPage.BindingContext).UserFiles);
        Assert.Equal(("image/jpeg", FileType.Image), (photo.MimeType, photo.Type));
        Assert.Matches(@"^\d{20}$", photo.FileName);
        Assert.Contains($"] row: {photo.FileName} | 0 MB", phone.Screen);

        // The camera, once it has been allowed, asks no more.
        phone.Add("Take Photo", "page2.png");
        // The output ends with the sheet followed directly by the file prompt, with no permission
        // alert between them.
        Assert.EndsWith("Take Photo, File Storage, Cancel\nfile?\n", phone.Shown);
        Assert.Equal(2, Rows(phone));
    }
}
