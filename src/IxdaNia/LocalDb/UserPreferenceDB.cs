/*
 * Keeps the app's local SQLite store for the user preference, OAuth token, district list and
 * per-environment constants. It opens one async and one synchronous connection on the same path.
 * The constructor runs InitAppData, which keeps an existing UserPreference table but drops and
 * refills DistrictInfo and AppConstants on every construction, so those two always start from the
 * seeded values. Most callers block on the async connection with Wait or Result, while raw SQL
 * goes through the synchronous one. SyncDistrictInfoTable later replaces the seeded districts with
 * rows fetched from the URL held in AppConstants, and any exception there is reported rather than
 * thrown.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SQLite;
using IxdaNia.Models;
using Xamarin.Essentials;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Net;
using System.Net.Http;
using Microsoft.AppCenter.Crashes;

namespace IxdaNia.LocalDb
{
    public class UserPreferenceDB
    {
        /// <summary>
        /// Used for table creation, inserts and typed reads; dates are stored as ticks, the same as
        /// on conn.
        /// </summary>
        readonly SQLiteAsyncConnection database;
        /// <summary>
        /// Synchronous handle for TableExists and the raw SQL in GetDistrictInfo and
        /// Upd_District_Status.
        /// </summary>
        SQLiteConnection conn;

        public UserPreferenceDB(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath, storeDateTimeAsTicks: true);
            conn = new SQLiteConnection(dbPath, storeDateTimeAsTicks: true);

            // Runs inside the constructor, so the tables exist before any other method is called.
            InitAppData(conn);
        }

        void InitAppData(SQLiteConnection conn)
        {
            // Created only when absent, so the stored preference row survives restarts.
            if (!TableExists("UserPreference", conn))
            {
                database.CreateTableAsync<UserPreference>().Wait();
            }

            // Dropping first discards any districts saved by an earlier sync, and the four seeded
            // rows replace them.
            database.DropTableAsync<DistrictInfo>().Wait();
            database.CreateTableAsync<DistrictInfo>().Wait();
            InitDistrictInfoTable();

            database.DropTableAsync<AppConstants>().Wait();
            database.CreateTableAsync<AppConstants>().Wait();
            PopulateConstantsData();
        }

        /// <summary>
        /// Recreates AppConstants itself. It leaves one row when App.Env is PROD, DV or QA and none
        /// otherwise, in which case GetAppConstants returns null.
        /// </summary>
        public void PopulateConstantsData()
        {
            database.DropTableAsync<AppConstants>().Wait();
            database.CreateTableAsync<AppConstants>().Wait();

            // DV and QA use the same sign-in endpoints and client values and differ only in the
            // service host.
            if (App.Env == "PROD")
            {
                AppConstants _item = new AppConstants
                {
                    ClientID = "<prod-client-id>",
                    ClientSecret = "<prod-client-secret>",
                    AuthorizeUrl = "https://sso.example/affwebservices/CASSO/oidc/authorize",
                    AccessTokenUrl = "https://sso.example/affwebservices/CASSO/oidc/token",
                    RedirectUri = "com.example.docsubmit:/oauth2redirect",
                    Scope = "openid Contact Profile NY.govID",
                    UserInfoUrl = "https://sso.example/affwebservices/CASSO/oidc/userinfo",
                    RevokeTokenUrl = "https://sso.example/affwebservices/CASSO/oidc/revoke",
                    LogOutUrl = "https://account.example/logout/logoutredirect.html?TARGET=com.example.docsubmit:/oauth2redirect",
                    UploadUrl = "https://services.example/api/v1/uploadDocument",
                    DistrictCodeUrl = "https://services.example/api/v1/data/alldistrict",
                    DocCategoryUrl = "https://services.example/api/v1/data/docCategory",
                    DiagnosticsUploadUrl = "https://services.example/api/v1/uploadDiagnostics",
                    CreateAccountUrl = "https://account.example/SelfRegV3/selfreg.xhtml?app=docsubmitapp&idlang=",
                    TermsOfServiceUrl = "https://account.example/id/tos.xhtml?idlang=",

                    AndroidAppSecret = "android=<prod-android-app-secret>;",
                    IOSAppSecret = "ios=<prod-ios-app-secret>;",
                    UserUploadHistoryUrl = "https://services.example:443/api/v1/userUploadHistory"
                };

                database.InsertAsync(_item).Wait();
            }

            if (App.Env == "DV")
            {
                AppConstants item = new AppConstants
                {
                    ClientID = "<test-client-id>",
                    ClientSecret = "<test-client-secret>",
                    AuthorizeUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/authorize",
                    AccessTokenUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/token",
                    RedirectUri = "com.example.docsubmit:/oauth2redirect",
                    Scope = "openid Contact Profile NY.govID",
                    UserInfoUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/userinfo",
                    RevokeTokenUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/revoke",
                    LogOutUrl = "https://qa.account.example/logout/logoutredirect.html?TARGET=com.example.docsubmit:/oauth2redirect",
                    UploadUrl = "https://services-dev.example/api/v1/uploadDocument",
                    DistrictCodeUrl = "https://services-dev.example/api/v1/data/alldistrict",
                    DocCategoryUrl = "https://services-dev.example/api/v1/data/docCategory",
                    DiagnosticsUploadUrl = "https://services-dev.example/api/v1/uploadDiagnostics",
                    CreateAccountUrl = "https://qa.account.example/SelfRegV3/selfreg.xhtml?app=docsubmitapp&idlang=",
                    TermsOfServiceUrl = "https://qa.account.example/id/tos.xhtml?idlang=",

                    AndroidAppSecret = "android=<test-android-app-secret>;",
                    IOSAppSecret = "ios=<test-ios-app-secret>;",
                    UserUploadHistoryUrl = "https://services-dev.example:443/api/v1/userUploadHistory"

                };

                database.InsertAsync(item).Wait();
            }

            if (App.Env == "QA")
            {
                AppConstants item = new AppConstants
                {
                    ClientID = "<test-client-id>",
                    ClientSecret = "<test-client-secret>",
                    AuthorizeUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/authorize",
                    AccessTokenUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/token",
                    RedirectUri = "com.example.docsubmit:/oauth2redirect",
                    Scope = "openid Contact Profile NY.govID",
                    UserInfoUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/userinfo",
                    RevokeTokenUrl = "https://qa-sso.example/affwebservices/CASSO/oidc/revoke",
                    LogOutUrl = "https://qa.account.example/logout/logoutredirect.html?TARGET=com.example.docsubmit:/oauth2redirect",
                    UploadUrl = "https://services-qa.example/api/v1/uploadDocument",
                    DistrictCodeUrl = "https://services-qa.example/api/v1/data/alldistrict",
                    DocCategoryUrl = "https://services-qa.example/api/v1/data/docCategory",
                    DiagnosticsUploadUrl = "https://services-qa.example/api/v1/uploadDiagnostics",
                    CreateAccountUrl = "https://qa.account.example/SelfRegV3/selfreg.xhtml?app=docsubmitapp&idlang=",
                    TermsOfServiceUrl = "https://qa.account.example/id/tos.xhtml?idlang=",

                    AndroidAppSecret = "android=<test-android-app-secret>;",
                    IOSAppSecret = "ios=<test-ios-app-secret>;",
                    UserUploadHistoryUrl = "https://services-qa.example/api/v1/userUploadHistory"

                };

                database.InsertAsync(item).Wait();
            }
        }

        /// <summary>
        /// Returns the first row, or null when the table is empty; the instance created first is
        /// always overwritten.
        /// </summary>
        public AppConstants GetAppConstants()
        {
            AppConstants _item = new AppConstants();

            _item = database.Table<AppConstants>().FirstOrDefaultAsync().Result;

            return _item;
        }

        /// <summary>
        /// Counts entries in sqlite_master with the name bound as a parameter; any count other than
        /// zero means the table exists.
        /// </summary>
        public static bool TableExists(string tableName, SQLiteConnection connection)
        {
            var exists = connection.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", tableName);
            if (exists == 0)
            {
                return false;
            }
            return true;
        }

        public async Task SaveItemAsync(UserPreference item)
        {
            await database.InsertAsync(item);
        }

        public async Task SaveDistrictInfo(DistrictInfo item)
        {
            await database.InsertAsync(item);
        }

        public ObservableCollection<DistrictInfo> GetDistrictInfo()
        {
            // Binds true for ACTIVE, so inactive districts are left out; rows come sorted by
            // district name and are wrapped in a collection for binding.
            var district_list = conn.Query<DistrictInfo>("SELECT * FROM DistrictInfo WHERE ACTIVE = ? ORDER BY District", true);

            ObservableCollection<DistrictInfo> collection = new ObservableCollection<DistrictInfo>(district_list.ToList());

            return collection;
        }

        /// <summary>
        /// Dropping and recreating the table before the insert leaves exactly one token row, so
        /// GetToken's first row is the one saved last.
        /// </summary>
        public void SaveToken(OAuthTokenInfo item)
        {
            database.DropTableAsync<OAuthTokenInfo>().Wait();
            database.CreateTableAsync<OAuthTokenInfo>().Wait();
            database.InsertAsync(item).Wait();
        }

        public OAuthTokenInfo GetToken()
        {
            OAuthTokenInfo _item = new OAuthTokenInfo();

            // On a fresh install or after DeleteToken the table does not exist: no token.
            if (!TableExists(nameof(OAuthTokenInfo), conn))
            {
                return null;
            }

            // With the table present but empty, this also yields null.
            _item = database.Table<OAuthTokenInfo>().FirstOrDefaultAsync().Result;

            return _item;
        }

        public void DeleteToken()
        {
            // Drops the whole table rather than deleting rows, which is the missing-table case
            // GetToken checks for.
            database.DropTableAsync<OAuthTokenInfo>().Wait();
        }

        /// <summary>
        /// Returns null until a row has been stored by UpdUserPreferenceTable or SaveItemAsync.
        /// </summary>
        public UserPreference GetUserPreference()
        {
            UserPreference _item = new UserPreference();

            _item = database.Table<UserPreference>().FirstOrDefaultAsync().Result;

            return _item;
        }

        public void DeleteAllRecords(string tablename)
        {
            // Wraps the name in double quotes and doubles any inner quote, so it is read as one
            // quoted identifier; the call blocks until the delete finishes.
            database.ExecuteAsync("Delete from \"" + (tablename ?? string.Empty).Replace("\"", "\"\"") + "\"").Wait();
        }

        /// <summary>
        /// Clears the table and inserts one fresh row carrying the running app version and a
        /// DeviceId of 0.
        /// </summary>
        public async Task UpdUserPreferenceTable(bool termsAgreed)
        {
            DeleteAllRecords("UserPreference");

            UserPreference _item = new UserPreference
            {
                DeviceId = 0,
                AppVersion = AppInfo.VersionString,

                TermsAgreed = termsAgreed
            };

            await SaveItemAsync(_item);
        }

        /// <summary>
        /// Seeds four districts, all active, inserting each before the next.
        /// </summary>
        void InitDistrictInfoTable()
        {
            List<DistrictInfo> district_list = new List<DistrictInfo>
            {
                new DistrictInfo {Code = "03", District = "Broome", Abbreviation = "BROO", Active = true},
                new DistrictInfo {Code = "07", District = "Chemung", Abbreviation = "CHEM", Active = true},
                new DistrictInfo {Code = "09", District = "Clinton", Abbreviation = "CLIN", Active = true},
                new DistrictInfo {Code = "24", District = "Livingston", Abbreviation = "LIVI", Active = true}
            };

            foreach(var row in district_list)
            {
                // Blocks on each insert, so the constructor does not return before the seed rows
                // are written.
                SaveDistrictInfo(row).Wait();
            }
        }

        /// <summary>
        /// Reads DistrictCodeUrl from the stored constants and fetches the district list; a
        /// non-success status leaves the table unchanged. The body must be a JSON object whose data
        /// array Newtonsoft turns into a DataTable with code, name, abbreviation and active
        /// columns. If App.Env matched no environment, appConst is null, and the resulting
        /// exception lands in the last handler.
        /// </summary>
        public async Task SyncDistrictInfoTable()
        {
            try
            {
                AppConstants appConst = new AppConstants();
                appConst = GetAppConstants();

                string apiUrl = appConst.DistrictCodeUrl;

                using HttpClient webClient = new HttpClient();
                using var response = await webClient.GetAsync(apiUrl);
                string result = string.Empty; ;

                if (response.IsSuccessStatusCode)
                {
                    result = await response.Content.ReadAsStringAsync();

                    var json = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(result);
                    // A missing data key makes district_data null, and a column of another type
                    // makes a cast below throw; both end up in the handlers.
                    var district_data = json.Tables["data"];

                    //Clear District Table
                    DeleteAllRecords("DistrictInfo");

                    // The table has just been cleared, so a cast that fails midway leaves only the
                    // rows inserted before it.
                    foreach (DataRow row in district_data.Rows)
                    {
                        DistrictInfo district_item = new DistrictInfo
                        {
                            Code = (string)row["code"],
                            District = (string)row["name"],
                            Abbreviation = (string)row["abbreviation"],
                            Active = (bool)row["active"]
                        };

                        await SaveDistrictInfo(district_item);
                    }
                }
            }
            catch (WebException wex)
            {
                // Each handler reports to App Center under the same process name; only the
                // exception label differs.
                Crashes.TrackError(wex, new Dictionary<string, string>
                {
                    { "Process Name:", "PopulateDistrict" },
                    { "Exception:", "WebException" }
                });
            }
            catch (HttpRequestException hex)
            {
                Crashes.TrackError(hex, new Dictionary<string, string>
                {
                    { "Process Name:", "PopulateDistrict" },
                    { "Exception:", "Exception" }
                });
            }
            catch (System.Exception ex)
            {
                Crashes.TrackError(ex, new Dictionary<string, string>
                {
                    { "Process Name:", "PopulateDistrict" },
                    { "Exception:", "Exception" }
                });
            }
        }

        /// <summary>
        /// Sets ACTIVE on every row with this code, which decides whether GetDistrictInfo lists it;
        /// an unknown code updates nothing.
        /// </summary>
        public void Upd_District_Status(string _code, bool _status)
        {
            int isDone = conn.Execute("UPDATE DistrictInfo SET ACTIVE = ? WHERE Code = ?", _status, _code);
        }
    }
}
