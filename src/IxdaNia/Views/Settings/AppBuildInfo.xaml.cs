/*
 * Displays the installed app's version on a page that uses a new view model as its binding
 * context.
 */
using MvvmHelpers;
using IxdaNia.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Views.Settings;
using IxdaNia.ViewModels;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AppBuildInfo : ContentPage
    {
        public AppBuildInfo()
        {
            BindingContext = new ViewModelBase();
            InitializeComponent();

            // This runs after InitializeComponent, which creates lblBuildNo from the XAML.
            lblBuildNo.Text = AppInfo.VersionString;
        }
    }
}
