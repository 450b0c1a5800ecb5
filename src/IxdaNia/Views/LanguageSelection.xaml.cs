/*
 * Language picker page whose continue handler picks the next root page from the saved preference:
 * terms agreed for this exact app version leads to DisclaimerPage; otherwise the district info
 * table is synced and ValuePage is shown.
 */
using IxdaNia.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageSelection : ContentPage
    {
        public LanguageSelection()
        {
            BindingContext = new ViewModels.LanguageSettingsViewModel();
            InitializeComponent();
        }

        async void ContinueButton_Clicked(object sender, EventArgs e)
        {
            UserPreference pref = App._userPreference;
            if (pref != null)
            {
                // An exact string match is required, so any app version change sends an agreed
                // user back through sync and ValuePage.
                if (pref.TermsAgreed && Xamarin.Essentials.AppInfo.VersionString.Equals(pref.AppVersion))
                    Application.Current.MainPage = new DisclaimerPage();
                else
                {
                    await App.Database.SyncDistrictInfoTable();
                    Application.Current.MainPage = new ValuePage();
                }
            }
            else
            {
                // No saved preference takes the same path as a stale one; if the sync throws,
                // MainPage is left unchanged.
                await App.Database.SyncDistrictInfoTable();
                Application.Current.MainPage = new ValuePage();
            }
        }
    }
}
