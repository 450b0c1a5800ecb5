/*
 * Builds the feedback settings page, giving it a plain base view model as binding context before
 * the compiled XAML is loaded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Resx;
using IxdaNia.ViewModels;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsFeedback : ContentPage
    {
        public SettingsFeedback()
        {
            BindingContext = new ViewModelBase();
            InitializeComponent();

        }
    }
}
