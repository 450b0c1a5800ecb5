/*
 * Holds the state of one upload. SubmissionInfo collects the details typed on the screens,
 * UserFile holds each attached photo or PDF, and ConfirmationInfo holds what came back.
 * DeviceInformation and AppInformation describe the phone and the app.
 */
namespace IxdaNia.Models;

/// <summary>What the screens fill in for one upload.</summary>
public class SubmissionInfo
{
    public string Fname { get; set; }
    public string LName { get; set; }
    public string FullName { get; set; }
    /// <summary>
    /// District and DistrictCode are a text and code pair, and MapToUserInfo sends both.
    /// </summary>
    public string District { get; set; }
    public string DistrictCode { get; set; }
    public string DocCategory { get; set; }
    public string DocCategoryCode { get; set; }
    public string ProgramType { get; set; }
    public string ProgramTypeCode { get; set; }
    /// <summary>
    /// CaseNumber, Cin, Ssn and Dob may stay empty, in which case MapToUserInfo sets their ind
    /// flags to false.
    /// </summary>
    public string CaseNumber { get; set; }
    public string Cin { get; set; }
    public string Ssn { get; set; }
    public string Dob { get; set; }
    public string ContactPhoneNumber { get; set; }
}

/// <summary>What the service confirmed for the last upload.</summary>
public class ConfirmationInfo
{
    public string TrackingNo { get; set; }
    public string UploadedDate { get; set; }
    public string UploadedFor { get; set; }
    public string Program { get; set; }
    public string DocCategory { get; set; }
    public string District { get; set; }
}

public enum FileType
{
    Image,
    PDF
}

/// <summary>A photo or PDF added to the submission, copied into the app's data folder.</summary>
public class UserFile
{
    public string FileName { get; set; }
    /// <summary>
    /// A raw byte count; FileSizeCalculator.ToSize turns it into KB, MB or GB by powers of 1024.
    /// </summary>
    public long FileSizeInBytes { get; set; }
    public long FileCaptureTS { get; set; }
    public string MimeType { get; set; }
    /// <summary>
    /// The preview picture; when it is not an ImageSource, PDFThumbnailConverter shows the PDF icon
    /// instead.
    /// </summary>
    public ImageSource Source { get; set; }
    public byte[] FileAsBytes { get; set; }
    public FileType Type { get; set; }
}

public class DocumentInfo
{
    public int numberOfImages { get; set; }
    public long totalDocSizeInBytes { get; set; }
    public List<ImageInfo> imageInfos { get; set; }
}

public class DeviceInformation
{
    public string Model { get; set; }
    public string Manufacturer { get; set; }
    public string DeviceLanguage { get; set; }
    public string Name { get; set; }
    public string Idiom { get; set; }
    public string Version { get; set; }
    public string Platform { get; set; }
    public string DeviceType { get; set; }
    public AppInformation AppInfo { get; set; }
}

public class AppInformation
{
    public string AppVersion { get; set; }
    public string AppBuild { get; set; }
    public bool IndCellularEnabled { get; set; }
    public string LanguageSelected { get; set; }
}
