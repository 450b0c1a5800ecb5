/*
 * Reply shapes of the document service: the district and history lists, each wrapped in a Data
 * property, and the tracking number of an upload.
 */
namespace IxdaNia.Models;

public class DistrictResponse
{
    public List<District> Data { get; set; }
}

/// <summary>
/// Active is kept so that GetAllDistricts can leave inactive districts out.
/// </summary>
public class District
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string Abbreviation { get; set; }
    public bool Active { get; set; }
}

public class HistoryResponse
{
    public List<UserHistory> Data { get; set; }
}

public class UserHistory
{
    public string AppTrackingNumber { get; set; }
    public string DistrictName { get; set; }
    public string DocCategory { get; set; }
    /// <summary>Milliseconds since 1970 UTC, as text.</summary>
    public string SubmissionDate { get; set; }
}

public class UploadDocResponse
{
    public string TrackingNo { get; set; }
    public string ConfirmationDate { get; set; }
}
