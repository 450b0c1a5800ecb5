/*
 * Downloads the district code list from the server and saves each entry into the local database,
 * which DataService later reads districts from. When IsConnected reports no network, nothing is
 * fetched and the method returns normally, without signalling that it skipped the download.
 * Failures during the download or the saving are tracked and then rethrown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

using IxdaNia.Data;
using IxdaNia.Models;

namespace IxdaNia.Services
{
    public class DistrictService : IDistrictService
    {
        private LocalDatabase database { get; }
        private IAppCenterTrackingService appCenterService { get; }
        private IHttpService httpService { get; }
        private IDeviceService deviceService { get; }

        public DistrictService(LocalDatabase database, IAppCenterTrackingService appCenterService, IHttpService httpService, IDeviceService deviceService)
        {
            this.database = database;
            this.appCenterService = appCenterService;
            this.httpService = httpService;
            this.deviceService = deviceService;
        }

        public async Task GetRemoteDistricts()
        {
            bool isConnected = await deviceService.IsConnected();
            if (isConnected)
            {
                try
                {
                    // Unlike the history request, this call passes no access token.
                    DistrictResponse districtResponse = await httpService.GetAsync<DistrictResponse>(Constants.AppConstants.DistrictCodeUrl);

                    // Inserting Districts into the local database, since they aren't expected to be updated often.
                    foreach (var district in districtResponse.Data)
                    {
                        // Districts are saved one at a time, each save awaited before the next. A
                        // null Data collection throws inside the try block and is tracked as a
                        // generic Exception.
                        await database.SaveDistrictInfo(Mappers.MapDistrictToCodeItem(district));
                    }
                }
                catch (WebException we)
                {
                    // Each catch records the process name and the exception type, then rethrows,
                    // so the caller decides how to react.
                    appCenterService.TrackError(we, errorProperties: new System.Collections.Generic.Dictionary<string, string>() { { "Process Name:", "PopulateDistrict" }, { "Exception:", "WebException" } });
                    throw;
                }
                catch (HttpRequestException hre)
                {
                    appCenterService.TrackError(hre, errorProperties: new System.Collections.Generic.Dictionary<string, string>() { { "Process Name:", "PopulateDistrict" }, { "Exception:", "HttpRequestException" } });
                    throw;
                }
                catch (Exception err)
                {
                    appCenterService.TrackError(err, errorProperties: new System.Collections.Generic.Dictionary<string, string>() { { "Process Name:", "PopulateDistrict" }, { "Exception:", "Exception" } });
                    throw;
                }
            }
        }        
    }
}
