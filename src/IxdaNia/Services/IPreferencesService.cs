namespace IxdaNia.Services;

/// <summary>
/// Provides user preferences management services for application settings storage.
/// </summary>
public interface IPreferencesService
{
	/// <summary>
	/// Returns the application version.
	/// </summary>
	string GetAppVersion();

	/// <summary>
	/// Sets the application version.
	/// </summary>
	void SetAppVersion(string version);

	/// <summary>
	/// Returns true if the user has agreed to terms; returns false otherwise.
	/// </summary>
	bool GetTermsAgreed();

	/// <summary>
	/// Sets whether the user has agreed to terms.
	/// </summary>
	void SetTermsAgreed(bool termsAgreed);

	/// <summary>
	/// Returns the application build version.
	/// </summary>
	string GetAppBuild();

	/// <summary>
	/// Sets the application build version.
	/// </summary>
	void SetAppBuild(string build);

	/// <summary>
	/// Returns true if the user has left a rating; returns false otherwise.
	/// </summary>
	bool GetLeftRating();

	/// <summary>
	/// Sets whether the user has left a rating.
	/// </summary>
	void SetLeftRating(bool leftRating);

	/// <summary>
	/// Returns the current language from preferences.
	/// </summary>
	string GetCurrentLanguage();

	/// <summary>
	/// Sets the current language in preferences.
	/// </summary>
	void SetCurrentLanguage(string currentLanguage);

	/// <summary>
	/// Sets user preferences.
	/// </summary>
	void SetUserPreferences(bool termsAgreed);

	/// <summary>
	/// Clears user preferences.
	/// </summary>
	void ClearPreferences();

	/// <summary>
	/// Returns true if the preferences contain the specified key; returns false otherwise.
	/// </summary>
	bool ContainsKey(string key);
}
