/*
 * Drives the page where the user photographs document pages. Each capture is resized and appended
 * to Images as a new GalleryImage, and _imgID is pointed at it. A PreviewPicture modal then opens
 * on that image, sharing the same Images collection. Preview and Select reopen a modal for the
 * current or the tapped image. Continue replaces the main page with DataEntryIdentity once at
 * least one image exists. If a capture throws, the camera and storage permissions decide between a
 * settings prompt on iOS, a permission message elsewhere, and a generic error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using IxdaNia.Resx;
using IxdaNia.Models;
using IxdaNia.Views;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using IxdaNia.Services;

namespace IxdaNia.ViewModels
{
    public class TakePictureViewModel : TokenCheckViewModel
    {
		private readonly UserInfo _uinfo;
		private INavigation _navigation;
        /// <summary>
        /// Id of the current image; PreviewImageCommand and ConfirmPictureInModal pass it on, and
        /// the preview looks it up in Images.
        /// </summary>
        private Guid _imgID;

		private GalleryImage selectedImage;
		/// <summary>
		/// Starts empty, which the first constructor relies on because it never sets Images.
		/// </summary>
		private ObservableCollection<GalleryImage> _images = new ObservableCollection<GalleryImage>();

        private ImageSource _previewImage;
		private int _imageIndex;

		private ICommand _continueCommand;
		private ICommand _previewImageCommand;
		private ICommand _cameraCommand;
		private ICommand _selectCommand;

		/// <summary>
		/// Starts with an empty Images and a new random id.
		/// </summary>
		public TakePictureViewModel(UserInfo userinfo, Guid imgID, INavigation navigation)
        {
           
            _uinfo = userinfo;
            _navigation = navigation;
            _imgID = System.Guid.NewGuid();
        }

		public TakePictureViewModel(UserInfo userinfo, Guid imgID, INavigation navigation, ObservableCollection<GalleryImage> images)
		{
			_uinfo = userinfo;
			_navigation = navigation;
			// Set through the property, so the caller's collection object itself is used; an empty
			// list makes LastOrDefault return null and a new id is used instead.
			Images = images;
			// The last page is the most recently captured one, so the preview shows it until a
			// new photo is taken.
			_imgID = images.LastOrDefault()?.ImageId ?? System.Guid.NewGuid();
		}


		public ObservableCollection<GalleryImage> Images
		{
			get
			{
				return _images;
			}
			set
			{
				if (Equals(_images, value))
				{
					return;
				}
				_images = value;
				OnPropertyChanged("Images");

			}
		}

		public GalleryImage SelectedImage
		{
			get
			{
				return selectedImage;
			}
			set
			{
				if (Equals(selectedImage, value))
				{
					return;
				}
				SetObservableProperty(ref selectedImage, value);
				OnPropertyChanged("SelectedImage");
			}
		}

		public ImageSource PreviewImage
        {
            get
            {
                return _previewImage;
			}
            set
            {
                if (Equals(_previewImage, value))
                {
                    return;
                }
                _previewImage = value;
                OnPropertyChanged("PreviewImage");

            }
		}

		/// <summary>
		/// Set after each capture to the new image's position, for example 2 after the third photo.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set 
			{
				if (_imageIndex == value)
				{
					return;
				}
				_imageIndex = value;
				OnPropertyChanged("ImageIndex");
			}
		}

		public ICommand ContinueCommand
		{
			get
			{
				return _continueCommand ?? (_continueCommand = new Command(async () =>
				{
					// With no pages the user is prompted instead; otherwise MainPage is replaced
					// rather than pushed, so this page is no longer in the navigation stack.
					if (Images.Count < 1)
					{
						await Application.Current.MainPage.DisplayAlert("", AppResources.DocOrganizationPrompt, "OK");
					}
					else
					{
						Application.Current.MainPage = new DataEntryIdentity(Images, _uinfo);
					}
				}));
			}
		}

		public ICommand PreviewImageCommand
		{
			get
			{
				return _previewImageCommand ?? (_previewImageCommand = new Command(async () =>
				{
					// Single throws if no image in Images has _imgID.
					var itemToUpdate = Images.Single(x => x.ImageId == _imgID);
					byte[] orgImage = itemToUpdate.OrgImage;
					var nav = new NavigationPage(new PreviewPicture(orgImage, _imgID, Images, _uinfo));
					await _navigation.PushModalAsync(nav);
				}));
			}
		}

		#region Camera
		public ICommand CameraCommand
		{
			// The second lambda is the command's CanExecute, so the command is enabled only when
			// the device reports a camera and photo-capture support.
			get { return _cameraCommand ?? (_cameraCommand = new Command(async () => await ExecuteCameraCommand(), () => CanExecuteCameraCommand())); }
		}

		public bool CanExecuteCameraCommand()
		{
			if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
			{
				return false;
			}
			return true;
		}

		public async Task ExecuteCameraCommand()
		{
			try
			{
				// Same options as a retake; a null result means the user cancelled, and nothing is
				// added.
				var mediaFile = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
				{
					PhotoSize = Plugin.Media.Abstractions.PhotoSize.Small,
					CompressionQuality = 50,

				});

				if (mediaFile == null)
				{
					return;
				}

				GalleryImage galleryImage = new GalleryImage();
				byte[] imageAsBytes = null;

				using (mediaFile)
				using (var memoryStream = new MemoryStream())
				{
					// _imgID takes the new image's id before the image is added, so the modal
					// opened below and later previews refer to this image.
					_imgID = galleryImage.ImageId;

					using (var stream = mediaFile.GetStream())
						stream.CopyTo(memoryStream);
					imageAsBytes = memoryStream.ToArray();
				}

				var resize = DependencyService.Get<IImageResize>();
				imageAsBytes = resize.ResizeImage(imageAsBytes, 1080, 1080);

				ImageSource imageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));

				galleryImage.OrgImage = imageAsBytes;
				galleryImage.Source = imageSource;

				// Added before the modal opens, so the modal's Delete and Retake can find the
				// image in the shared collection.
				Images.Add(galleryImage);
				await ConfirmPictureInModal(galleryImage.OrgImage);
				ImageIndex = Images.IndexOf(galleryImage);
			}
			catch
			{
				var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
				var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

				if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
				{
					// iOS offers to open the app's settings page through the "app-settings:" URI;
					// other platforms only show a message.
					if (Device.RuntimePlatform == "iOS")
					{
						var shouldGoToSettings = await Application.Current.MainPage.DisplayAlert(AppResources.iOSCameraPermissionTitle,
								AppResources.iOSCameraPermissionText, AppResources.GoToSettingsButton, AppResources.AlertCancelButton);

						if (shouldGoToSettings)
						{
							Device.OpenUri(new Uri("app-settings:"));
						}
					}
					else
					{
						await Application.Current.MainPage.DisplayAlert(AppResources.AndroidCameraPermissionTitle,
								AppResources.AndroidCameraPermissionText, "OK");
					}
				}
				else
				{
					// Both permissions are granted, so the failure had another cause and a generic
					// error is shown.
					await Application.Current.MainPage.DisplayAlert("", AppResources.GenericErrorMessage, "OK");
				}
			}
		}

        public ICommand SelectCommand
        {
            get
            {
                return _selectCommand ?? (_selectCommand = new Command(async () =>
                {
                    // Opens a SelectedPicture modal for the tapped image, sharing the same Images
                    // collection.
                    var nav = new NavigationPage(new SelectedPicture(SelectedImage.OrgImage, selectedImage.ImageId, Images, _uinfo));
                    await _navigation.PushModalAsync(nav);
                }));
            }
        }

        /// <summary>
        /// Relies on _imgID already naming the new image, which ExecuteCameraCommand sets before
        /// calling it.
        /// </summary>
        async Task ConfirmPictureInModal(byte[] orgImage)
		{
			PreviewImage = ImageSource.FromStream(() => new MemoryStream(orgImage));
			var nav = new NavigationPage(new PreviewPicture(orgImage, _imgID, Images, _uinfo));
			await _navigation.PushModalAsync(nav);
		}

		#endregion Camera

		/// <summary>
		/// EqualityComparer&lt;T&gt;.Default handles value and reference types alike, and
		/// CallerMemberName supplies the calling property's name.
		/// </summary>
		protected void SetObservableProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return;
			}
			field = value;
			OnPropertyChanged(propertyName);
		}
	}
}
