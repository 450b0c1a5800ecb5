/*
 * Assistance page bound to a plain ViewModelBase, set before InitializeComponent so bindings
 * resolve as the XAML loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.ViewModels;


namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsAssistance : ContentPage
    {
        public SettingsAssistance()
        {
            BindingContext = new ViewModelBase();
            InitializeComponent();
        }
    }
}
