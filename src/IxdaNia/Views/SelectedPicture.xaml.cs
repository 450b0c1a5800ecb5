/*
 * Builds a picture page whose bindings come from a PreviewPictureViewModel, created with the image
 * bytes, its id, the gallery collection, the user info and this page's navigation.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Xamarin.Essentials;
using pj = Plugin.Permissions;
using pjp = Plugin.Permissions.Abstractions;
using Plugin.Connectivity;
using System.Net.Http;
using Xamarin.Auth;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using SQLite;
using LatestVersion = Plugin.LatestVersion;
using IxdaNia.Models;
using IxdaNia.ViewModels;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectedPicture : ContentPage
    {
        public SelectedPicture(byte[] orgImage, Guid img, ObservableCollection<GalleryImage> images, UserInfo userinfo)
        {
            InitializeComponent();

            // Precondition: the last page on the main page's navigation stack must be a
            // TakePicture, or the cast throws; an empty stack passes null instead.
            BindingContext = new PreviewPictureViewModel(orgImage, userinfo, img, images, this.Navigation, (TakePicture)Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault());

        }
    }
}
