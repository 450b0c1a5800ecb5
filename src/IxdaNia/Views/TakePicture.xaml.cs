/*
 * Builds a document photo page whose bindings come from a TakePictureViewModel created with the
 * user info, a fresh Guid and the page's Navigation. The second constructor also passes existing
 * images and switches the layout to gallery mode. Tapping the camera button checks camera
 * permission, asks the user when it is missing, and runs CameraCommand when access is granted or
 * the prompt is accepted.
 */
using IxdaNia.Models;
using IxdaNia.ViewModels;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using IxdaNia.Resx;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TakePicture : ContentPage
    {
        /// <summary>
        /// The default UserInfo is replaced by the constructor argument in both constructors.
        /// </summary>
        UserInfo _userInfo = new UserInfo();

        public TakePicture (UserInfo userinfo)
        {
            InitializeComponent ();
            _userInfo = userinfo;
            BindingContext = new TakePictureViewModel(userinfo, System.Guid.NewGuid(), this.Navigation);
            // The category is appended, so the label's XAML text stays as a prefix.
            docCategory.Text += userinfo.docCategory;
        }

        public TakePicture(UserInfo userinfo, ObservableCollection<GalleryImage> images)
        {
            InitializeComponent();
            _userInfo = userinfo;
            BindingContext = new TakePictureViewModel(userinfo, System.Guid.NewGuid(), this.Navigation, images);
            docCategory.Text += userinfo.docCategory;
            // Only this constructor shows the gallery and hides the camera button.
            ConfigureButtons();
        }

        public void ConfigureButtons()
        {
            // the image gallery must be visible
            PhotoGrid.IsVisible = true;
            PhotoGridButtons.IsVisible = true;
            docCategory.IsVisible = true;
            delPicMsg.IsVisible = true;
            TakePhotoButton.IsVisible = false;  // the camera button
        }

        private async void TakePhotoButton_Clicked(object sender, EventArgs e)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            var vm = BindingContext as TakePictureViewModel;

            if (status != PermissionStatus.Granted)
            {
                // DisplayAlert returns true for the give-access button, and the command then runs
                // without checking the status again.
                var promptResult = await DisplayAlert(AppResources.TakePicturePromptTitle, AppResources.TakePicturePromptDesc, AppResources.TakePictureGiveAccess, AppResources.TakePictureNotNow);
                if (promptResult)
                {
                    vm.CameraCommand.Execute(null);
                }
            }
            else
            {
                vm.CameraCommand.Execute(null);
            }
        }
    }
}
