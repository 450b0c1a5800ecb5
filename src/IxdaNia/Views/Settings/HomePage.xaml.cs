/*
 * Home screen that greets the stored user and opens either new-document submission or submission
 * history by replacing the app's main page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Logic;
using IxdaNia.Utils;
using IxdaNia.Authentication;
using MvvmHelpers;
using IxdaNia.ViewModels;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        UserProfile _userProfile;
        public string UserName;

        public HomePage()
        {
            BindingContext = new TokenCheckViewModel();

            InitializeComponent();

             // When no profile is stored, _userProfile stays null and the label keeps its XAML
             // text.
             if (Application.Current.Properties.ContainsKey("userProfile"))
            {
                UserProfile userProfile = Application.Current.Properties["userProfile"] as UserProfile;
                this._userProfile = userProfile;
                // Appends the name, so the label's initial text acts as a prefix.
                lblUserName.Text += userProfile.full_name;
           }
        }

        async void SubmitNewDoc_Clicked(object sender, EventArgs e)
        {
            // The district table is synced and awaited before the district page, which receives
            // the profile, is shown.
            await App.Database.SyncDistrictInfoTable();
            Application.Current.MainPage = new SelectDistrict(_userProfile);
        }

        void ViewHistoryButton_Clicked(object sender, EventArgs e)
        {
            Util util = new Util();

            // Without a connection, the user is only prompted and the history page is not opened.
            if(!util.IsConnected())
            {
                util.IsInternetEnabled();
                return;
            }
            Application.Current.MainPage = new SubmissionHistory();
        }
    }
}
