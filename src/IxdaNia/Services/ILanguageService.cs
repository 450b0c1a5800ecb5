using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides language management and retrieval services for the application.
/// </summary>
public interface ILanguageService
{
	/// <summary>
	/// Gets or sets the list of available languages in the application.
	/// </summary>
	List<Language> Languages { get; set; }

	/// <summary>
	/// Returns the current language selection.
	/// </summary>
	Language GetCurrentLanguage();

	/// <summary>
	/// Returns the cultural information for the current language.
	/// </summary>
	System.Globalization.CultureInfo GetCurrentCultureInfo();

	/// <summary>
	/// Sets the current language based on the selected language.
	/// </summary>
	void SetCurrentLanguage(Language selectedLanguage);
}
