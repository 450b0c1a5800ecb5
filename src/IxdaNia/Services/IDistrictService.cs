namespace IxdaNia.Services;

/// <summary>
/// Provides the download of the district list into the local database.
/// </summary>
public interface IDistrictService
{
	Task GetRemoteDistricts();
}
