using System.Text.Json;
using IxdaNia.Helpers;
using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Holds the one submission that the screens fill and sends it with its files to the document
/// service, as the old version's upload page did.
/// </summary>
public class UploadService(IHttpService httpService, IFileService fileService, IDeviceService deviceService,
    IAppCenterTrackingService appCenterService) : IUploadService
{
    SubmissionInfo submissionInfo = new();
    ConfirmationInfo confirmationInfo;

    public SubmissionInfo GetSubmissionInfo() => submissionInfo;

    public void UpdateSubmissionInfo(SubmissionInfo _submissionInfo) => submissionInfo = _submissionInfo;

    public ConfirmationInfo GetConfirmationInfo() => confirmationInfo;

    /// <summary>
    /// One multipart POST with the entered details, the document info, the device info and the
    /// files; any status but success throws.
    /// </summary>
    public async Task Upload(string token)
    {
        appCenterService.TrackEvent("Upload triggered.");
        var files = fileService.GetUserFiles();
        MultipartFormDataContent multipartcontent = new MultipartFormDataContent();
        // The entered details carry the same language code as the device info.
        var deviceInfo = deviceService.GetDeviceInfo();
        var userInfo = Mappers.MapToUserInfo(submissionInfo, deviceInfo.AppInfo.LanguageSelected);
        multipartcontent.Add(new StringContent(JsonSerializer.Serialize(userInfo)), "userEnteredInfo");
        List<ImageInfo> imageInfos = new List<ImageInfo>();
        int orderIdx = 0;
        long totalSize = 0;
        foreach (UserFile file in files)
        {
            ImageInfo imageInfo = new ImageInfo();
            imageInfo.orderIndex = orderIdx;
            imageInfo.imageName = file.FileName;
            imageInfo.imageSizeInBytes = file.FileAsBytes.Length;
            imageInfo.imageCaptureTS = file.FileCaptureTS;
            imageInfo.mimeType = file.MimeType;
            imageInfo.checkSum = "";
            orderIdx++;
            totalSize += file.FileAsBytes.Length;
            imageInfos.Add(imageInfo);
        }
        DocumentInfo documentInfo = new DocumentInfo();
        documentInfo.numberOfImages = files.Count;
        documentInfo.totalDocSizeInBytes = totalSize;
        documentInfo.imageInfos = imageInfos;
        multipartcontent.Add(new StringContent(JsonSerializer.Serialize(documentInfo)), "documentInfo");
        multipartcontent.Add(new StringContent(JsonSerializer.Serialize(deviceInfo)), "deviceInfo");
        foreach (UserFile file in files)
        {
            multipartcontent.Add(new ByteArrayContent(file.FileAsBytes), "files", file.FileName);
        }

        var headers = new Dictionary<string, string> { { "X-TX-INITIATED-TS", DateTimeUtils.DateTimeInEpoch().ToString() } };
        var docResponse = await httpService.PostAsync<UploadDocResponse>(Constants.AppConstants.UploadUrl, multipartcontent, token, headers)
            ?? throw new HttpRequestException("Upload Failed.");
        appCenterService.TrackEvent("Upload Success.");

        confirmationInfo = new ConfirmationInfo
        {
            TrackingNo = docResponse.TrackingNo,
            UploadedDate = docResponse.ConfirmationDate,
            UploadedFor = submissionInfo.FullName,
            Program = submissionInfo.ProgramType,
            DocCategory = submissionInfo.DocCategory,
            District = submissionInfo.District
        };
    }
}
