/*
 * Plain property bags used across the app. They hold personal and case details, image metadata,
 * rows that UserPreferenceDB stores in SQLite, code-and-name lookup pairs, and submission-history
 * entries. None holds logic; other code fills and reads them.
 */
using System;

namespace IxdaNia.Models
{
    public class UserInfo
    {
        public string fName { get; set; }
        public string lName { get; set; }
        public string fullName { get; set; }

        public string district { get; set; }
        public string districtCode { get; set; }

        public string caseNumber { get; set; }
        public string dob { get; set; }
        public string ssn { get; set; }
        public string cin { get; set; }
        public bool indCaseNumber { get; set; }
        public bool indDOB { get; set; }
        public bool indSSN { get; set; }
        public bool indCIN { get; set; }

        public string docCategory { get; set; }
        public string docCategoryCode { get; set; }

        public string programType { get; set; }
        public string programTypeCode { get; set; }

        public string contactEmailAddress { get; set; }
        public string contactPhoneNumber { get; set; }

        public string appLanguage { get; set; }
    }

    public class ImageInfo
    {
        public int orderIndex { get; set; }
        public string imageName { get; set; }
        public int imageSizeInBytes { get; set; }

        public long imageCaptureTS { get; set; }
        public string mimeType { get; set; }
        public string checkSum { get; set; }
    }

    /// <summary>
    /// Stored as a single row by UpdUserPreferenceTable, which writes the running app version and
    /// sets DeviceId to 0.
    /// </summary>
    public class UserPreference
    {
        public long DeviceId { get; set; }
        public string AppVersion { get; set; }

        public bool TermsAgreed { get; set; }
    }

    /// <summary>
    /// DocumentCategory and ProgramType share one shape: a code with a display name.
    /// </summary>
    public class DocumentCategory
    {
        public string Code { get; set; }
        public string CategoryName { get; set; }
    }

    public class ProgramType
    {
        public string Code { get; set; }
        public string ProgramName { get; set; }
    }

    /// <summary>
    /// SaveToken keeps this as the table's only row; because storeDateTimeAsTicks is set on both
    /// connections, ExpiresIn is written as a tick count.
    /// </summary>
    public class OAuthTokenInfo
    {
        public string Token { get; set; }
        public DateTime ExpiresIn { get; set; }
    }

    /// <summary>
    /// PopulateConstantsData writes one row from whichever App.Env branch matches, on each
    /// construction of UserPreferenceDB. GetAppConstants reads it back, and SyncDistrictInfoTable
    /// takes DistrictCodeUrl from it.
    /// </summary>
    public class AppConstants
    {
        public string ClientID { get; set; }
        public string ClientSecret { get; set; }

        public string AuthorizeUrl { get; set; }
        public string AccessTokenUrl { get; set; }
        public string Scope { get; set; }
        public string UserInfoUrl { get; set; }
        public string RedirectUri { get; set; }
        public string RevokeTokenUrl { get; set; }
        public string LogOutUrl { get; set; }

        public string UploadUrl { get; set; }
        public string CreateAccountUrl { get; set; }
        public string TermsOfServiceUrl { get; set; }
        public string DiagnosticsUploadUrl { get; set; }
        public string DistrictCodeUrl { get; set; }
        public string DocCategoryUrl { get; set; }

        public string AndroidAppSecret { get; set; }
        public string IOSAppSecret { get; set; }
        public string UserUploadHistoryUrl { get; set; }
    }

    public class SubmissionHistoryInfo
    {
        /// <summary>
        /// UploadedDT is a string, so any date formatting happens wherever it is filled or shown.
        /// </summary>
        public string TrackingNumber { get; set; }
        public string UploadedDT { get; set; }
        public string DocCategory { get; set; }
        public string District { get; set; }
        public string Message { get; set; }
        public bool status { get; set; }
    }
}
