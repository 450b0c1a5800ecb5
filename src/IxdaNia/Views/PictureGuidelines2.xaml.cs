/*
 * Shows a guidelines page that keeps the user info it was given, then opens the picture-taking
 * page with that info when the continue button is clicked.
 */
using IxdaNia.Models;
using IxdaNia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PictureGuidelines2 : ContentPage
    {
        UserInfo UserInfo = new UserInfo();
        public PictureGuidelines2(UserInfo _userInfo)
        {
            BindingContext = new TokenCheckViewModel();
            InitializeComponent();
            UserInfo = _userInfo;
        }

        private void ContinueButton_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage starts a fresh navigation stack, so this page cannot be reached
            // by going back.
            Application.Current.MainPage = new NavigationPage(new TakePicture(UserInfo));    
        }
    }
}
