namespace IxdaNia.Constants;

/// <summary>
/// The choices of the add-document sheet. The switch in FileUploadViewModel compares the chosen
/// text with these constants, so the sheet shows them as they are.
/// </summary>
public static class UserFileAddOptions
{
    public const string PhotoLibrary = "Photo Library";
    public const string TakePhoto = "Take Photo";
    public const string FileStorage = "File Storage";

    public static string[] GetOptions() => [PhotoLibrary, TakePhoto, FileStorage];

    /// <summary>Once a PDF is in, only more PDFs may follow.</summary>
    public static string[] GetPDFOptions() => [FileStorage];
}

/// <summary>The choices of the sheet that acts on one added file.</summary>
public static class UserFileDeleteOptions
{
    public const string PreviewFile = "Preview";
    public const string RemoveFile = "Remove";

    public static string[] GetOptions() => [PreviewFile, RemoveFile];

    public static string[] GetPDFOptions() => [RemoveFile];
}

public enum FileSizeUnits
{
    Byte,
    KB,
    MB,
    GB
}
