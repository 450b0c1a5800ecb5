/*
 * Offers a fixed list of seven UI languages and applies the chosen one across the app. Setting
 * either selection property stores the choice and calls SetLanguage. SetLanguage updates
 * App.currentLanguage, the thread's UI culture and the text flow direction, and broadcasts a
 * CultureChangedMessage. The SelectedLanguageSettings path also rebuilds the main page as a new
 * WelcomePage, so its texts are read again in the new language.
 */
using System;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using IxdaNia.Localization;
using IxdaNia.Models;
using System.Globalization;

namespace IxdaNia.ViewModels
{
    public class LanguageSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Display names are read from resources when this view model is created, so they stay in
        /// the culture active at that moment.
        /// </summary>
        ObservableCollection<Language> _Languages = new ObservableCollection<Language>
        {
            new Language
            {
                languageCulture = new CultureInfo("en-US"),
                languageName = Resx.AppResources.LanguageSettingEnglish
            },
            new Language
            {
                languageCulture = new CultureInfo("es-US"),
                languageName = Resx.AppResources.LanguageSettingSpanish
            },
            new Language
            {
                languageCulture = new CultureInfo("ar"),
                languageName = Resx.AppResources.LanguageSettingArabic
            },
            new Language
            {
                languageCulture = new CultureInfo("bn"),
                languageName = Resx.AppResources.LanguageSettingBengali
            },
            new Language
            {
                languageCulture = new CultureInfo("zh-Hans"),
                languageName = Resx.AppResources.LanguageSettingChinese
            },
            new Language
            {
                languageCulture = new CultureInfo("ko"),
                languageName = Resx.AppResources.LanguageSettingKorean
            },
            new Language
            {
                languageCulture = new CultureInfo("ru"),
                languageName = Resx.AppResources.LanguageSettingRussian
            }
        };

        Language _SelectedLanguage;

        public ObservableCollection<Language> Languages
        {
            get { return _Languages; }
            set
            {
                if (Equals(_Languages, value))
                    return;

                _Languages = value;
                OnPropertyChanged(nameof(Languages));
            }
        }

        /// <summary>
        /// Used by the constructor; it applies the language without rebuilding any page.
        /// </summary>
        public Language SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set
            {
                if (Equals(_SelectedLanguage, value))
                    return;

                _SelectedLanguage = value;

                // The twin property is notified because both properties share _SelectedLanguage.
                OnPropertyChanged(nameof(SelectedLanguageSettings));

                SetLanguage();

                OnPropertyChanged(nameof(SelectedLanguage));
            }
        }

        /// <summary>
        /// Shares the backing field with SelectedLanguage; this path also replaces MainPage so the
        /// settings menu and its pages are rebuilt under the new culture.
        /// </summary>
        public Language SelectedLanguageSettings
        {
            get { return _SelectedLanguage; }
            set
            {
                if (Equals(_SelectedLanguage, value))
                    return;

                _SelectedLanguage = value;

                SetLanguage();

                OnPropertyChanged(nameof(SelectedLanguageSettings));

                App.Current.MainPage = new Views.Settings.WelcomePage();
            }
        }

        public LanguageSettingsViewModel()
        {
            // Picks the entry whose culture equals the current app language, else the first
            // (English). App.currentLanguage must already be set, since it is dereferenced.
            // Assigning through the setter runs SetLanguage at once.
            SelectedLanguage = Languages.SingleOrDefault(c => c.languageCulture.Equals(App.currentLanguage.languageCulture)) ?? Languages[0];
            
        }

        void SetLanguage()
        {
            App.currentLanguage = SelectedLanguage;
            System.Threading.Thread.CurrentThread.CurrentUICulture = SelectedLanguage.languageCulture;
            // Listeners subscribe by this empty message name; the message carries the new culture.
            MessagingCenter.Send<object, CultureChangedMessage>(this, string.Empty, new CultureChangedMessage(SelectedLanguage.languageCulture));
            
            // Only the exact culture name "ar" switches to right to left; every other entry in the
            // list is left to right.
            if (SelectedLanguage.languageCulture.Name == "ar")
                App.Current.Resources["TextFlowDirection"] = FlowDirection.RightToLeft;
            else
                App.Current.Resources["TextFlowDirection"] = FlowDirection.LeftToRight;
        }
    }
}
