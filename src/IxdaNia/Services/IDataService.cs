using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides the district, category, program, FAQ and upload history lists.
/// </summary>
public interface IDataService
{
	Task<List<CodeItem>> GetDistricts();

	List<CodeItem> FilterDistricts(string districtName);

	List<CodeItem> GetDocumentCategory();

	List<CodeItem> GetProgramType();

	List<FAQ> GetFAQs();

	Task<List<HistoryInfo>> GetHistory();
}
