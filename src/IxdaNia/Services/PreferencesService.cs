namespace IxdaNia.Services;

/// <summary>
/// Keeps the user's settings in the device preferences, so they outlast a restart.
/// </summary>
public class PreferencesService : IPreferencesService
{
    /// <summary>
    /// Getters return an empty string or false while a key has never been set.
    /// </summary>
    const string AppVersionKey = "AppVersion";
    const string TermsAgreedKey = "TermsAgreed";
    const string AppBuildKey = "AppBuild";
    const string LeftRatingKey = "LeftRating";
    const string CurrentLanguageKey = "CurrentLanguage";

    public string GetAppVersion() => Preferences.Default.Get(AppVersionKey, string.Empty);

    public void SetAppVersion(string version) => Preferences.Default.Set(AppVersionKey, version);

    public bool GetTermsAgreed() => Preferences.Default.Get(TermsAgreedKey, false);

    public void SetTermsAgreed(bool termsAgreed) => Preferences.Default.Set(TermsAgreedKey, termsAgreed);

    public string GetAppBuild() => Preferences.Default.Get(AppBuildKey, string.Empty);

    public void SetAppBuild(string build) => Preferences.Default.Set(AppBuildKey, build);

    public bool GetLeftRating() => Preferences.Default.Get(LeftRatingKey, false);

    public void SetLeftRating(bool leftRating) => Preferences.Default.Set(LeftRatingKey, leftRating);

    /// <summary>
    /// Empty means no language was chosen; LanguageService then falls back to English.
    /// </summary>
    public string GetCurrentLanguage() => Preferences.Default.Get(CurrentLanguageKey, string.Empty);

    public void SetCurrentLanguage(string currentLanguage) => Preferences.Default.Set(CurrentLanguageKey, currentLanguage);

    /// <summary>
    /// Records the terms choice with the running app version and build, which later starts
    /// compare against.
    /// </summary>
    public void SetUserPreferences(bool termsAgreed)
    {
        SetTermsAgreed(termsAgreed);
        // Version and build come from the running app, so they differ from the stored values after
        // an update.
        SetAppVersion(AppInfo.VersionString);
        SetAppBuild(AppInfo.BuildString);
    }

    /// <summary>
    /// Removes every stored key, including the terms choice, the language and the stored version.
    /// </summary>
    public void ClearPreferences() => Preferences.Default.Clear();

    public bool ContainsKey(string key) => Preferences.Default.ContainsKey(key);
}
