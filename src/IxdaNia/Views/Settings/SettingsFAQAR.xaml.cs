/*
 * Shows the FAQ page bound to a fresh FAQViewModel and goes to the welcome page when back is
 * pressed.
 */
using IxdaNia.Resx;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsFAQAR : ContentPage
    {
        public SettingsFAQAR()
        {
            BindingContext = new IxdaNia.Views.Settings.FAQViewModel();
            InitializeComponent();
        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            // Replaces the whole main page instead of popping a navigation stack, so this page is
            // dropped.
            Application.Current.MainPage = new WelcomePage();
        }
    }

    public class FAQAR
    {
        public string Question { get; set; }

        public string Answer { get; set; }
    }
}
