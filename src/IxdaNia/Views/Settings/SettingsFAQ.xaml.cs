/*
 * Code-behind for a compiled XAML page, bound to a new FAQViewModel, whose back button swaps the
 * app's root page for WelcomePage; FAQ holds one question-and-answer pair.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsFAQ : ContentPage
    {

        public SettingsFAQ()
        {
            this.BindingContext = new FAQViewModel();
            InitializeComponent();

        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            // Replaces the root page rather than popping a navigation stack.
            Application.Current.MainPage = new WelcomePage();
        }

    }

    public class FAQ
    {
        public string Question { get; set; }

        public string Answer { get; set; }

    }

}
