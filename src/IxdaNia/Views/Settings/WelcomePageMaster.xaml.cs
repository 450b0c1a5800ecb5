/*
 * Builds the settings menu list and exposes its ListView so WelcomePage can react to selections.
 * The nested view model fills MenuItems once, in its constructor. It picks the FAQ page by the
 * current language and adds a reset entry only in the DV and QA environments. Titles come from
 * resources at that time, so a language change needs a new page.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePageMaster : ContentPage
    {
        /// <summary>
        /// Assigned in the constructor and read by WelcomePage to hook item selection.
        /// </summary>
        public ListView ListView;

        public WelcomePageMaster()
        {
            InitializeComponent();

            BindingContext = new WelcomePageMasterViewModel();
            ListView = MenuItemsListView;
        }

        public class WelcomePageMasterViewModel : INotifyPropertyChanged
        {
            ObservableCollection<WelcomePageMenuItem> menuItems;
            public ObservableCollection<WelcomePageMenuItem> MenuItems
            {
                get { return menuItems; }
                set
                {
                    if (Equals(menuItems, value))
                        return;
                    menuItems = value;
                    OnPropertyChanged(nameof(MenuItems));
                }
            }

            /// <summary>
            /// Ids run 0 to 5 in display order, with 6 added last when present; the list is only
            /// built here and is never refreshed.
            /// </summary>
            public WelcomePageMasterViewModel()
            {
                // Home 
                MenuItems = new ObservableCollection<WelcomePageMenuItem>(new[]
                {
                    new WelcomePageMenuItem {Id=0, Title=Resx.AppResources.SettingsPageHome, IconSource="arrow2.png", TargetType=typeof(HomePage)},
                });

                // Language Switch FAQ
                if (App.currentLanguage.languageCulture.Name == "ar")
                {
                    // The Arabic culture gets its own FAQ page type; every other language shares
                    // SettingsFAQ.
                    MenuItems.Add(new WelcomePageMenuItem { Id = 1, Title = Resx.AppResources.SettingsPageFAQ, IconSource = "arrow2.png", TargetType = typeof(SettingsFAQAR) });
                }
                else
                {
                    MenuItems.Add(new WelcomePageMenuItem { Id = 1, Title = Resx.AppResources.SettingsPageFAQ, IconSource = "arrow2.png", TargetType = typeof(SettingsFAQ) });
                }
                
                //Language
                MenuItems.Add(new WelcomePageMenuItem { Id = 2, Title = Resx.AppResources.SettingsPageLanguage, IconSource = "arrow2.png", TargetType = typeof(SettingsLanguage) });

                //Terms & Conditions
                MenuItems.Add(new WelcomePageMenuItem { Id = 3, Title = Resx.AppResources.SettingsPageTerms, IconSource = "arrow2.png", TargetType = typeof(SettingsTerms) });
                
                //Disclaimer
                MenuItems.Add(new WelcomePageMenuItem { Id = 4, Title = Resx.AppResources.DisclaimerTitle, IconSource = "arrow2.jpg", TargetType = typeof(SettingsDisclaimerPage) });

                //About
                MenuItems.Add(new WelcomePageMenuItem { Id = 5, Title = Resx.AppResources.SettingsPageAbout, IconSource = "arrow2.jpg", TargetType = typeof(AppBuildInfo) });

                // App.Env is compared exactly, so only the values DV and QA add the reset entry.
                if (App.Env == "DV" || App.Env == "QA")
                    MenuItems.Add(new WelcomePageMenuItem { Id = 6, Title = "Reset App Settings", IconSource = "arrow2.jpg", TargetType = typeof(ResetApp)});

            }

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Returns early when nothing is subscribed; callers here pass nameof explicitly, so
            /// the CallerMemberName default is not relied on.
            /// </summary>
            void OnPropertyChanged([CallerMemberName] string propertyName = "")
            {
                if (PropertyChanged == null)
                    return;

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
