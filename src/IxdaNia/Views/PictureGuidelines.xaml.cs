/*
 * Shows a picture-guidelines page bound to a token-check view model, keeps the user info it was
 * given, and on Next hands that same user info to a second guidelines page.
 */
using IxdaNia.Helpers;
using IxdaNia.Models;
using IxdaNia.ProductionAPI;

using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.DataStore.Local;

namespace IxdaNia.Views
{
    class OnAppearing
    {
        public OnAppearing()
        {
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PictureGuidelines : ContentPage
    {
        UserInfo UserInfo = new UserInfo();
        public PictureGuidelines(UserInfo _userInfo)
        {
            BindingContext = new IxdaNia.ViewModels.TokenCheckViewModel();
            InitializeComponent();
            UserInfo = _userInfo;
        }

        void NextButton_Clicked(object sender, EventArgs e)
        {
            // Assigning MainPage replaces the app's root page rather than pushing onto a
            // navigation stack, so this page leaves no back entry.
            Application.Current.MainPage = new PictureGuidelines2(UserInfo);
        }
    }
}
