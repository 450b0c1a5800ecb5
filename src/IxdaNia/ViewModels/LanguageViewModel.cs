/*
 * Lets the user pick the app language from the list the language service provides and applies each
 * pick at once. Continue then chooses the next route from the stored terms agreement and app
 * version.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.ViewModels
{
    public partial class LanguageViewModel : BaseViewModel
    {
        private readonly IPreferencesService preferencesService;
        private readonly ILanguageService languageService;

        [ObservableProperty]
        ObservableCollection<Language> languages;

        [ObservableProperty]
        Language selectedLanguage;

        public LanguageViewModel(INavigationService navigationService, IPreferencesService _preferencesService, ILanguageService _languageService) : base(navigationService)
        {
            preferencesService = _preferencesService;
            languageService = _languageService;

            Languages = new ObservableCollection<Language>(_languageService.Languages);
            // The generated setter runs OnSelectedLanguageChanged whenever the value differs from
            // the previous one, which starts as null, so the current language is applied again
            // during construction.
            SelectedLanguage = _languageService.GetCurrentLanguage();
        }

        partial void OnSelectedLanguageChanged(Language value)
        {
            languageService.SetCurrentLanguage(value);
        }

        [RelayCommand]
        private async Task Continue()
        {
            // The disclaimer route needs both conditions: terms agreed, and a stored version
            // string equal to the running one. After a version change, or without agreement, the
            // value route is taken.
            if (preferencesService.GetTermsAgreed() && Microsoft.Maui.ApplicationModel.AppInfo.VersionString.Equals(preferencesService.GetAppVersion()))
            {
                await this.navigationService.NavigateAsync("disclaimer");
            }
            else
            {
                await this.navigationService.NavigateAsync("value");
            }
        }
    }
}
