/*
 * Shown after a failed upload, this page lets the user quit to the welcome page or retry
 * verification with the same images and user info it received.
 */
using IxdaNia.ViewModels;
using IxdaNia.Models;
using IxdaNia.Views;
using IxdaNia.Views.Settings;
using System;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FailedUploadPage : ContentPage
    {
        /// <summary>
        /// Kept only so Retry can hand the same collection to InfoVerification.
        /// </summary>
        private ObservableCollection<GalleryImage> _images;
        private UserInfo _userInfo;

        public FailedUploadPage(ObservableCollection<GalleryImage> images, UserInfo userInfo)
        {
            BindingContext = new ViewModelBase();
            _images = images;
            _userInfo = userInfo;
            InitializeComponent();
        }

        void Done_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage drops this page and the upload data it holds.
            Application.Current.MainPage = new WelcomePage();
        }

        void Retry_Clicked(object sender, EventArgs e)
        {
            // Retry replaces the root page rather than pushing one, so the user cannot navigate
            // back to this page.
            Application.Current.MainPage = new InfoVerification(_images, _userInfo);
        }
    }
}
