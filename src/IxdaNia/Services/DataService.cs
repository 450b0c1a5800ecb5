/*
 * Serves lookup data and the user's upload history. Districts are loaded from the local database
 * once and kept in the districts list, which FilterDistricts then searches, so GetDistricts must
 * run before any filtering. Document categories, program types and FAQs are fixed lists rebuilt on
 * every call from localized resources. GetHistory fetches history over HTTP with an access token
 * from the login service and maps it using the document category lookup. On any failure it records
 * the error with the tracking service and then rethrows it.
 */
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using IxdaNia.Constants;
using IxdaNia.Data;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;

namespace IxdaNia.Services
{
    public class DataService : IDataService
    {
        private LocalDatabase database { get; }
        private ILoginService loginService { get; }
        private IAppCenterTrackingService appCenterService { get; }
        private IHttpService httpService { get; }
        /// <summary>
        /// In-memory district cache. An empty list means nothing has been loaded yet, and
        /// GetDistricts replaces the whole list rather than appending to it.
        /// </summary>
        private List<CodeItem> districts = new List<CodeItem>();

        public DataService(LocalDatabase _database, ILoginService _loginService, IAppCenterTrackingService _appCenterService, IHttpService _httpService)
        {
            database = _database;
            loginService = _loginService;
            appCenterService = _appCenterService;
            httpService = _httpService;
            districts = new List<CodeItem>();
        }

        #region Districts
        /// <summary>
        /// Queries the database only while the cache is empty, so later calls return the same list
        /// instance. If the database holds no districts, the cache stays empty and every call
        /// queries again.
        /// </summary>
        public async Task<List<CodeItem>> GetDistricts()
        {
            if (districts.Count == 0)
            {
                districts = await database.GetAllDistricts();
            }

            return districts;
        }

        /// <summary>
        /// Case-insensitive prefix match, done by lowercasing both sides, over active districts
        /// only, sorted by description. For example "bro" matches an active "Brooklyn" but not
        /// "East Brooklyn". It reads only the cache, so it returns an empty list until GetDistricts
        /// has loaded it, and a null districtName throws.
        /// </summary>
        public List<CodeItem> FilterDistricts(string districtName)
        {
            string districtNameLower = districtName.ToLower();
            List<CodeItem> filteredDistricts = districts.Where(district => district.Active && district.Description.ToLower().StartsWith(districtNameLower)).OrderBy(district => district.Description).ToList();
            return filteredDistricts;
        }
        #endregion

        #region Doc Category value and description
        /// <summary>
        /// Builds a new list on every call, so descriptions follow the current resource culture and
        /// callers may change the result freely. Codes run from "01" to "10" in order, always with
        /// two digits.
        /// </summary>
        public List<CodeItem> GetDocumentCategory()
        {
            return new List<CodeItem>
            {
                new CodeItem
                {
                    Code = "01",
                    Description = AppResources.DocCategory01
                },
                new CodeItem
                {
                    Code = "02",
                    Description = AppResources.DocCategory02
                },
                new CodeItem
                {
                    Code = "03",
                    Description = AppResources.DocCategory03
                },
                new CodeItem
                {
                    Code = "04",
                    Description = AppResources.DocCategory04
                },
                new CodeItem
                {
                    Code = "05",
                    Description = AppResources.DocCategory05
                },
                new CodeItem
                {
                    Code = "06",
                    Description = AppResources.DocCategory06
                },
                new CodeItem
                {
                    Code = "07",
                    Description = AppResources.DocCategory07
                },
                new CodeItem
                {
                    Code = "08",
                    Description = AppResources.DocCategory08
                },
                new CodeItem
                {
                    Code = "09",
                    Description = AppResources.DocCategory09
                },
                new CodeItem
                {
                    Code = "10",
                    Description = AppResources.DocCategory10
                }
            };
        }

        /// <summary>
        /// Finds the localized description for a category code. Single throws
        /// InvalidOperationException when no entry matches, for example for "11", or for "1"
        /// without its leading zero. An unknown code therefore surfaces as an exception instead of
        /// a blank description.
        /// </summary>
        private string GetDocCategoryDesc(string docCategoryCode)
        {
            var categoryItem = GetDocumentCategory().Where(c => c.Code.Equals(docCategoryCode)).Single();
            return categoryItem.Description;
        }

        #endregion

        /// <summary>
        /// Returns the fixed program types in a fixed order.
        /// </summary>
        public List<CodeItem> GetProgramType()
        {
            // Like the other fixed lists, this is rebuilt per call, so the descriptions come from
            // whatever culture is current at that moment.
            return new List<CodeItem>
            {
                new CodeItem
                {
                    Code = "SN",
                    Description = AppResources.ProgType1
                },
                new CodeItem
                {
                    Code = "HE",
                    Description = AppResources.ProgType2
                },
                new CodeItem
                {
                    Code = "TA",
                    Description = AppResources.ProgType3
                },
                new CodeItem
                {
                    Code = "MA",
                    Description = AppResources.ProgType4
                },
                new CodeItem
                {
                    Code = "UN",
                    Description = AppResources.ProgType5
                }
            };
        }

        #region FAQs
        /// <summary>
        /// Returns the FAQ entries in display order.
        /// </summary>
        public List<FAQ> GetFAQs()
        {
            // Sixteen entries, with question N always paired with answer N from the resources.
            return new List<FAQ>
            {
                new FAQ
                {
                    Question = AppResources.FAQQuestion01,
                    Answer = AppResources.FAQAnswer01
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion02,
                    Answer = AppResources.FAQAnswer02
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion03,
                    Answer = AppResources.FAQAnswer03
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion04,
                    Answer = AppResources.FAQAnswer04
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion05,
                    Answer = AppResources.FAQAnswer05
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion06,
                    Answer = AppResources.FAQAnswer06
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion07,
                    Answer = AppResources.FAQAnswer07
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion08,
                    Answer = AppResources.FAQAnswer08
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion09,
                    Answer = AppResources.FAQAnswer09
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion10,
                    Answer = AppResources.FAQAnswer10
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion11,
                    Answer = AppResources.FAQAnswer11
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion12,
                    Answer = AppResources.FAQAnswer12
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion13,
                    Answer = AppResources.FAQAnswer13
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion14,
                    Answer = AppResources.FAQAnswer14
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion15,
                    Answer = AppResources.FAQAnswer15
                },
                new FAQ
                {
                    Question = AppResources.FAQQuestion16,
                    Answer = AppResources.FAQAnswer16
                }
            };
        }
        #endregion

        /// <summary>
        /// On success it returns the mapped history. It never returns the empty starting list on
        /// failure, because every catch block rethrows after tracking the error.
        /// </summary>
        public async Task<List<HistoryInfo>> GetHistory()
        {
            List<HistoryInfo> historyInfo = new List<HistoryInfo>();

            // Catch order matters: the specific exception types must come before Exception. Each
            // block tags its tracking entry with its own exception name and attachment file name,
            // so the failures can be told apart.
            try
            {
                // The token is requested before every history call. A failure here is caught by
                // the generic Exception handler below.
                string accessToken = await loginService.GetAccessToken();

                HistoryResponse historyResponse = await httpService.GetAsync<HistoryResponse>(Constants.AppConstants.UserUploadHistoryUrl, accessToken);
                // GetDocCategoryDesc is passed as a delegate so the mapper can turn category codes
                // into localized descriptions. A code it cannot find throws from Single and is
                // tracked as a generic Exception.
                historyInfo = Mappers.MapToHistoryList(historyResponse.Data, GetDocCategoryDesc);                
                return historyInfo;
            }
            catch (TaskCanceledException tce)
            {
                Dictionary<string, string> errorProperties = new Dictionary<string, string>()
                {
                    { "Process Name:", "GetUserUploadHistory" },
                    { "Exception:", "TaskCanceledException" }
                };
                appCenterService.TrackError(tce, errorProperties, "HistoryTaskCanceledException_error.txt");
                // A bare throw keeps the original stack trace, and the caller decides what to show
                // the user.
                throw;
            }
            catch (HttpRequestException hre)
            {
                Dictionary<string, string> errorProperties = new Dictionary<string, string>()
                {
                    { "Process Name:", "GetUserUploadHistory" },
                    { "Exception:", "HttpRequestException" }
                };
                appCenterService.TrackError(hre, errorProperties, "HistoryHttpRequestException_error.txt");
                throw;
            }
            catch (WebException we)
            {
                Dictionary<string, string> errorProperties = new Dictionary<string, string>()
                {
                    { "Process Name:", "GetUserUploadHistory" },
                    { "Exception:", "WebException" }
                };
                appCenterService.TrackError(we, errorProperties, "HistoryWebException_error.txt");
                throw;
            }
            catch (Exception err)
            {
                Dictionary<string, string> errorProperties = new Dictionary<string, string>()
                {
                    { "Process Name:", "GetUserUploadHistory" },
                    { "Exception:", "Exception" }
                };
                appCenterService.TrackError(err, errorProperties, "HistoryException_error.txt");
                throw;
            }
        }
    }
}
