/*
 * Converts service replies and the entered details into the app's own shapes: districts into
 * CodeItem rows for the local list, history records into display rows, and a submission into the
 * UserInfo sent with an upload.
 */
using IxdaNia.Helpers;

namespace IxdaNia.Models;

/// <summary>
/// Holds no state of its own; each call returns new objects. In MapToUserInfo each ind flag is true
/// only when its field is neither null nor empty.
/// </summary>
public static class Mappers
{
    /// <summary>
    /// Abbreviation is not carried over; Name becomes the Description that CodeItem.ToString shows
    /// and that GetAllDistricts sorts by.
    /// </summary>
    public static CodeItem MapDistrictToCodeItem(District district) => new()
    {
        Code = district.Code,
        Description = district.Name,
        Active = district.Active
    };

    /// <summary>Each record gets its category's text from getDocCategoryDesc and its date as EST text.</summary>
    public static List<HistoryInfo> MapToHistoryList(List<UserHistory> history, Func<string, string> getDocCategoryDesc)
        => history.Select(h => new HistoryInfo
        {
            TrackingNumber = h.AppTrackingNumber,
            District = h.DistrictName,
            DocCategory = getDocCategoryDesc(h.DocCategory),
            UploadedDate = DateTimeUtils.ConvertDateEST(h.SubmissionDate)
        }).ToList();

    /// <summary>The entered details in the form the document service reads (userEnteredInfo).</summary>
    public static UserInfo MapToUserInfo(SubmissionInfo submission, string appLanguage) => new()
    {
        fName = submission.Fname,
        lName = submission.LName,
        fullName = submission.FullName,
        district = submission.District,
        districtCode = submission.DistrictCode,
        caseNumber = submission.CaseNumber,
        dob = submission.Dob,
        ssn = submission.Ssn,
        cin = submission.Cin,
        indCaseNumber = !string.IsNullOrEmpty(submission.CaseNumber),
        indDOB = !string.IsNullOrEmpty(submission.Dob),
        indSSN = !string.IsNullOrEmpty(submission.Ssn),
        indCIN = !string.IsNullOrEmpty(submission.Cin),
        docCategory = submission.DocCategory,
        docCategoryCode = submission.DocCategoryCode,
        programType = submission.ProgramType,
        programTypeCode = submission.ProgramTypeCode,
        contactPhoneNumber = submission.ContactPhoneNumber,
        appLanguage = appLanguage
    };
}
