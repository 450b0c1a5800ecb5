/*
 * Backs a modal preview of one captured page. The constructor shows the given bytes as
 * PreviewImage and keeps the image id, the Images collection, navigation and the parent page.
 * Confirm asks the parent page to reconfigure its buttons and closes the modal. Delete removes the
 * matching GalleryImage and closes. Retake captures a new photo, resizes it, writes it into the
 * matching GalleryImage and refreshes the preview while the modal stays open. Edits go to the
 * collection object passed in, so a caller holding that same collection sees them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using IxdaNia.Models;
using Plugin.Media.Abstractions;
using Plugin.Media;
using IxdaNia.Services;
using Xamarin.Forms;
using IxdaNia.Views;

namespace IxdaNia.ViewModels
{
	public class PreviewPictureViewModel : TokenCheckViewModel
	{
		private readonly UserInfo _userinfo;
		/// <summary>
		/// Id of the GalleryImage this preview belongs to; Delete and Retake find it in Images with
		/// Single.
		/// </summary>
		private readonly Guid _imgID;
		private TakePicture _parentPage;
        private ImageSource _previewImage;
        private INavigation _navigation;
		private ICommand _confirmCommand;
		private ICommand _deleteCommand;
		private ICommand _retakeCommand;
		private ObservableCollection<GalleryImage> _images;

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

        public PreviewPictureViewModel(byte[] orgImage, UserInfo userinfo, Guid img, ObservableCollection<GalleryImage> images, INavigation navigation, TakePicture parentPage)
        {
            // FromStream takes a factory, so each load of the source opens a fresh stream over
            // orgImage.
            PreviewImage = ImageSource.FromStream(() => new MemoryStream(orgImage));
            _userinfo = userinfo;
            _navigation = navigation;
            _imgID = img;
            Images = images;
            _parentPage = parentPage;
		}

		public ICommand ConfirmCommand
        {
            get
            {
                // Each command is built on first read and cached in its field, so bindings reuse
                // one instance.
                return _confirmCommand ?? (_confirmCommand = new Command(async () =>
                {
                    // The parent page is updated before the modal is popped, so its buttons are
                    // already set when it shows again.
                    _parentPage.ConfigureButtons();
                    await _navigation.PopModalAsync();
                }));
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new Command(async () =>
                {
                    try
                    {
                        // Single throws when zero or several images have this id; the empty catch
                        // then leaves Images unchanged, and the modal is still closed below.
                        var deleteImage = Images.Single(x => x.ImageId == _imgID);
                        Images.Remove(deleteImage);
                    }
                    catch
                    {

                    }

                    await _navigation.PopModalAsync();
                }));
            }
        }

        public ICommand RetakeCommand
        {
            get
            {
                return _retakeCommand ?? (_retakeCommand = new Command(async () =>
                {
                    try
                    {
                        // Small size at quality 50; TakePhotoAsync returns null when the user
                        // cancels, and then nothing changes and the modal stays open.
                        var mediaFile = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                        {
                            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Small,
                            CompressionQuality = 50,
                        });

                        if (mediaFile == null)
                        {
                            return;
                        }

                        GalleryImage galleryImage = null;

                        try
                        {
                            galleryImage = Images.Single(x => x.ImageId == _imgID);
                        }
                        catch
                        {

                        }

                        byte[] imageAsBytes = null;
                        // The media file and the streams are disposed once their bytes are copied
                        // into imageAsBytes.
                        using (mediaFile)
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var stream = mediaFile.GetStream())
                                stream.CopyTo(memoryStream);
                            imageAsBytes = memoryStream.ToArray();
                        }

                        var resize = DependencyService.Get<IImageResize>();
                        // Resized through the platform's IImageResize service to bounds of 1080 by
                        // 1080, the same as a first capture in TakePictureViewModel.
                        imageAsBytes = resize.ResizeImage(imageAsBytes, 1080, 1080);

                        ImageSource imageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));

                        // The existing GalleryImage is updated in place, so it keeps its object
                        // identity and its position in Images.
                        galleryImage.OrgImage = imageAsBytes;
                        galleryImage.Source = imageSource;

                        ConfirmPictureInModal(galleryImage.OrgImage);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }));
            }
        }

		/// <summary>
		/// Only swaps PreviewImage to the new bytes; unlike the method of the same name in
		/// TakePictureViewModel, it pushes no page.
		/// </summary>
		void ConfirmPictureInModal(byte[] orgImage)
		{
			try
			{
				PreviewImage = ImageSource.FromStream(() => new MemoryStream(orgImage));				
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
