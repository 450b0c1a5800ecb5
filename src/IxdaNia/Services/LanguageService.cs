/*
 * Keeps the fixed list of offered languages and tracks which one is chosen. The stored culture
 * name picks the current entry. Setting a language stores it and switches the cultures that every
 * text is read in. It then broadcasts a CultureChangedMessage, and FlowDirectionManager reacts to
 * that message.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.Messaging;
using IxdaNia.Localization;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;

namespace IxdaNia.Services;

public class LanguageService : ILanguageService
{
    /// <summary>
    /// Keeps the chosen culture name across restarts.
    /// </summary>
    readonly IPreferencesService preferencesService;

    public LanguageService(IPreferencesService _preferencesService)
    {
        preferencesService = _preferencesService;
        // Yiddish and Haitian Creole go by "he" and "fr-HT": DeviceService sends their codes HE and
        // FR on as YI and FH.
        Languages =
        [
            new Language { LanguageName = AppResources.LanguageSettingEnglish, LanguageCulture = new CultureInfo("en-US") },
            new Language { LanguageName = AppResources.LanguageSettingSpanish, LanguageCulture = new CultureInfo("es-US") },
            new Language { LanguageName = AppResources.LanguageSettingArabic, LanguageCulture = new CultureInfo("ar") },
            new Language { LanguageName = AppResources.LanguageSettingBengali, LanguageCulture = new CultureInfo("bn") },
            new Language { LanguageName = AppResources.LanguageSettingChinese, LanguageCulture = new CultureInfo("zh-Hans") },
            new Language { LanguageName = AppResources.LanguageSettingFrench, LanguageCulture = new CultureInfo("fr-FR") },
            new Language { LanguageName = AppResources.LanguageSettingHaitianCreole, LanguageCulture = new CultureInfo("fr-HT") },
            new Language { LanguageName = AppResources.LanguageSettingItalian, LanguageCulture = new CultureInfo("it") },
            new Language { LanguageName = AppResources.LanguageSettingKorean, LanguageCulture = new CultureInfo("ko") },
            new Language { LanguageName = AppResources.LanguageSettingPolish, LanguageCulture = new CultureInfo("pl") },
            new Language { LanguageName = AppResources.LanguageSettingRussian, LanguageCulture = new CultureInfo("ru") },
            new Language { LanguageName = AppResources.LanguageSettingUrdu, LanguageCulture = new CultureInfo("ur") },
            new Language { LanguageName = AppResources.LanguageSettingYiddish, LanguageCulture = new CultureInfo("he") }
        ];
    }

    /// <summary>
    /// Order matters, because the first entry, English, is the fallback in GetCurrentLanguage.
    /// Culture names must stay distinct, since SingleOrDefault throws when two entries match.
    /// </summary>
    public List<Language> Languages { get; set; }

    /// <summary>The stored language, or English (the first) when none is stored.</summary>
    public Language GetCurrentLanguage()
        => Languages.SingleOrDefault(l => l.LanguageCulture.Name == preferencesService.GetCurrentLanguage()) ?? Languages[0];

    /// <summary>
    /// Falls back to en-US when nothing is stored or the stored name is unknown.
    /// </summary>
    public CultureInfo GetCurrentCultureInfo() => GetCurrentLanguage().LanguageCulture;

    /// <summary>
    /// Stores the choice, makes its culture the one every text is read in, then tells the
    /// localization and flow direction managers.
    /// </summary>
    public void SetCurrentLanguage(Language selectedLanguage)
    {
        // A null choice changes nothing: no preference is written and no message is sent.
        if (selectedLanguage == null)
            return;

        var culture = selectedLanguage.LanguageCulture;
        // Stores the culture name, for example es-US, that GetCurrentLanguage later compares
        // against.
        preferencesService.SetCurrentLanguage(culture.Name);
        // The generated resource class then reads its strings in this culture.
        AppResources.Culture = culture;
        CultureInfo.CurrentUICulture = culture;
        // Also sets the default for threads started later, not only the current one.
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        // Sent last, after every culture is set, because FlowDirectionManager reads
        // CurrentUICulture in its handler; choosing Urdu (ur) then gives RightToLeft.
        WeakReferenceMessenger.Default.Send(new CultureChangedMessage(culture));
    }
}
