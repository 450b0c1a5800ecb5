/*
 * Edit page for case attributes whose bindings run against a view model built from the given
 * gallery images and user info; cancelling swaps the app's main page to InfoVerification with
 * those same inputs.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using IxdaNia.Models;
using IxdaNia.Utilities;
using IxdaNia.Models.Response;
using MvvmHelpers;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Media;
using static IxdaNia.Models.ModelEnum;
using IxdaNia.ViewModels;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCaseAttribute : ContentPage
    {
        /// <summary>
        /// Kept only so the cancel handler can pass these values on.
        /// </summary>
        UserInfo userInfo;
        ObservableCollection<GalleryImage> images;
        public EditCaseAttribute(ObservableCollection<GalleryImage> _images, UserInfo _userInfo)
        {
            userInfo = _userInfo;
            BindingContext = new CaseAttributeViewModel(_images, userInfo);
            images = _images;
            InitializeComponent();
        }

        void CancelButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // This replaces the whole main page rather than navigating back, and hands over the
            // same collection instance.
            Application.Current.MainPage = new InfoVerification(images, userInfo);
        }
    }
}
