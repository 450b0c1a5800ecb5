/*
 * Settings page that shows the current environment and, after a password check, clears stored user
 * preferences and returns the app to ValuePage, optionally switching App.Env to Dev or QA first.
 * Each button handler calls checkPwd, which shows an alert and stops on an empty or wrong entry;
 * the environment handlers set App.Env and reload constants before OnResetApp runs.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using IxdaNia.Models;


namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetApp : ContentPage
    {
        public ResetApp()
        {
            InitializeComponent();
            // The label is filled only once, when the page is built.
            lblCurEnv.Text = GetCurrentEnv();
        }

        string GetCurrentEnv()
        {
            if (App.Env == "DV")
                return "Current environment is Dev";
            else if (App.Env == "QA")
                return "Current environment is QA";
            else
                return "Current environment is Unknown";
        }

        void OnResetApp()
        {
            UserPreference userPreference = App.Database.GetUserPreference();
            // Records are deleted and the page is swapped only when a preference exists; with none
            // stored, nothing changes, but the caller still shows its success alert.
            if (userPreference != null)
            {
                App.Database.DeleteAllRecords("UserPreference");
                Xamarin.Forms.Application.Current.MainPage = new ValuePage();
            }
        }

        void CallResetEnv(object sender, EventArgs e)
        {
            if (checkPwd())
            {
                OnResetApp();
                DisplayAlert("Success", "Environment reset successfully", "OK");
            }
        }

        void CallResetEnvDev(object sender, EventArgs e)
        {
            if (checkPwd())
            {
                // Order matters here: the environment is set first, then constants are
                // repopulated, then preferences are cleared and the page is replaced.
                App.Env = "DV";
                App.Database.PopulateConstantsData();
                OnResetApp();
                DisplayAlert("Success", "Environment set to Dev", "OK");
            }
        }

        void CallResetEnvQA(object sender, EventArgs e)
        {
            if (checkPwd())
            {
                App.Env = "QA";
                App.Database.PopulateConstantsData();
                OnResetApp();
                DisplayAlert("Success", "Environment set to QA", "OK");
            }
        }

        bool checkPwd()
        {
            // Whitespace-only input counts as empty; any other text must exactly match a fixed,
            // case-sensitive string.
            if (String.IsNullOrWhiteSpace(entPWD.Text))
            {
                DisplayAlert("Alert", "Please enter password", "OK");
                return false;
            }
            else if (entPWD.Text == "mdu")
            {
                return true;
            }
            else
            {
                DisplayAlert("Alert", "Invalid Password", "OK");
                return false;
            }
        }
    }
}
