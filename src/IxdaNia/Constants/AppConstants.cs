namespace IxdaNia.Constants;

/// <summary>
/// The app's client settings and addresses: the production values of the old version's PROD block.
/// The environment setting IXDANIA_SERVER (e.g. http://127.0.0.1:5080) points the sign-in and
/// service addresses at another host.
/// </summary>
public static class AppConstants
{
    static readonly string server = Environment.GetEnvironmentVariable("IXDANIA_SERVER")?.TrimEnd('/');

    public const string ClientID = "<prod-client-id>";
    public const string Scope = "openid Contact Profile NY.govID";
    public const string RedirectUri = "com.example.docsubmit:/oauth2redirect";
    public const string LogOutUrl = "https://account.example/logout/logoutredirect.html?TARGET=com.example.docsubmit:/oauth2redirect";
    public const string CreateAccountUrl = "https://account.example/SelfRegV3/selfreg.xhtml?app=docsubmitapp&idlang=";
    public const string TermsOfServiceUrl = "https://account.example/id/tos.xhtml?idlang=";
    public const string AndroidAppSecret = "android=<prod-android-app-secret>;";
    public const string IOSAppSecret = "ios=<prod-ios-app-secret>;";

    /// <summary>The sign-in authority; discovery is read below it.</summary>
    public static readonly string DomainUrl = (server ?? "https://sso.example") + "/affwebservices/CASSO/oidc";

    public static readonly string UploadUrl = (server ?? "https://services.example") + "/api/v1/uploadDocument";
    public static readonly string DistrictCodeUrl = (server ?? "https://services.example") + "/api/v1/data/alldistrict";
    public static readonly string UserUploadHistoryUrl = (server ?? "https://services.example:443") + "/api/v1/userUploadHistory";
}
