/*
 * Lets the user pick a document, pick a photo or take a photo, then turns the chosen file into a
 * UserFile holding its bytes and metadata. Picked files have their content type normalized, or are
 * rejected, by ValidateFile. Every path then goes through ProcessFile, which copies the file into
 * app storage and reads it back. The three entry methods catch their own errors, show an alert and
 * return null instead of throwing. The files list is static, so every FileService instance shares
 * the list set through UpdateUserFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;

using IxdaNia.Constants;
using IxdaNia.Exceptions;
using IxdaNia.Helpers;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;

namespace IxdaNia.Services
{
    public class FileService : IFileService
    {
        IAppCenterTrackingService appCenterTrackingService { get; }
        IAlertDialogService alertDialogService { get; }

        /// <summary>
        /// Because this is static, the list is shared by all instances. UpdateUserFiles swaps the
        /// reference instead of copying, so later changes to the caller's list also show up here.
        /// </summary>
        private static List<UserFile> files { get; set; } = new List<UserFile>();


        public FileService(IAppCenterTrackingService appCenterTrackingService, IAlertDialogService alertDialogService)
        {
            this.appCenterTrackingService = appCenterTrackingService;
            this.alertDialogService = alertDialogService;
        }

        public List<UserFile> GetUserFiles() => files;

        public void UpdateUserFiles(List<UserFile> _files)
        {
            files = _files;
        }


        /// <summary>
        /// Overwrites the picker's content type with one of four MIME types, chosen by substring
        /// match in the order checked. For example "image/jpeg" does not contain "jpg", so it
        /// reaches the jpeg branch and stays "image/jpeg", while "image/gif" throws
        /// InvalidFileException. A null content type throws NullReferenceException, which the
        /// callers handle as a generic error.
        /// </summary>
        private static void ValidateFile(FileResult pickedFile)
        {
            //Check file type is valid
            if (pickedFile.ContentType.ToLower().Contains("pdf"))
            {
                pickedFile.ContentType = "application/pdf";
            }
            else if (pickedFile.ContentType.ToLower().Contains("jpg"))
            {
                pickedFile.ContentType = "image/jpg";
            }
            else if (pickedFile.ContentType.ToLower().Contains("jpeg"))
            {
                pickedFile.ContentType = "image/jpeg";
            }
            else if (pickedFile.ContentType.ToLower().Contains("png"))
            {
                pickedFile.ContentType = "image/png";
            }
            else
            {
                throw new InvalidFileException();
            }
        }


        public async Task<UserFile> ChooseFile()
        {
            // Limits the picker to JPEG, PNG and PDF, using Uniform Type Identifiers on iOS and
            // MIME types on Android. No other platform has an entry in this map.
            var customFileType = new FilePickerFileType(
                new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.iOS, new[] { "public.jpeg", "public.png", "com.adobe.pdf" } },
                    { DevicePlatform.Android, new[] { "image/jpeg", "image/png", "application/pdf" } },
                });


            UserFile file = null;
            try
            {
                var pickedFile = await FilePicker.Default.PickAsync(new PickOptions { FileTypes = customFileType });
                if (pickedFile != null)
                {
                    ValidateFile(pickedFile);

                    // After ValidateFile the content type is lowercase, so this case-sensitive
                    // check reliably separates PDFs from images.
                    FileType type = pickedFile.ContentType.Contains("pdf") ? FileType.PDF : FileType.Image;
                    file = await ProcessFile(pickedFile, type);
                }

            }
            catch (InvalidFileException)
            {
                await alertDialogService.DisplayAlertAsync(AppResources.InvalidFileExceptionTitle, AppResources.InvalidFileExceptionText, "OK");
            }
            catch (EmptyFileException)
            {
                await alertDialogService.DisplayAlertAsync(AppResources.EmptyFileExceptionTitle, AppResources.EmptyFileExceptionText, "OK");
            }
            catch (Exception ex)
            {
                var errorProperties = new Dictionary<string, string> { { "FilePicker", "TakePicture" } };
                appCenterTrackingService.TrackError(ex, errorProperties, "TakePicture_FilePicker_error.txt");
                await alertDialogService.DisplayAlertAsync("", AppResources.GenericErrorMessage, "OK");
            }

            // Null when the user cancels or any error occurred, so callers must check for it.
            return file;
        }

        public async Task<UserFile> ChoosePhoto()
        {
            UserFile photo = null;

            try
            {
                var pickedPhoto = await MediaPicker.Default.PickPhotoAsync();
                if (pickedPhoto != null)
                {
                    // Normalizing here matters because ProcessFile copies the content type into
                    // the UserFile's MimeType.
                    ValidateFile(pickedPhoto);

                    photo = await ProcessFile(pickedPhoto, FileType.Image);
                }
            }
            catch (InvalidFileException)
            {
                await alertDialogService.DisplayAlertAsync(AppResources.InvalidFileExceptionTitle, AppResources.InvalidFileExceptionText, "OK");
            }
            catch (EmptyFileException)
            {
                await alertDialogService.DisplayAlertAsync(AppResources.EmptyFileExceptionTitle, AppResources.EmptyFileExceptionText, "OK");
            }
            catch (Exception ex)
            {
                var errorProperties = new Dictionary<string, string> { { "MediaPicker_PickPhoto", "TakePicture" } };
                appCenterTrackingService.TrackError(ex, errorProperties, "TakePicture_MediaPicker_PickPhoto_error.txt");
                await alertDialogService.DisplayAlertAsync("", AppResources.GenericErrorMessage, "OK");
            }

            return photo;
        }

        public async Task<UserFile> CapturePhoto()
        {
            UserFile photo = null;

            try
            {
                var capturedPhoto = await MediaPicker.Default.CapturePhotoAsync();
                if (capturedPhoto != null)
                {
                    capturedPhoto.ContentType = "image/jpeg"; //setting it manually since the photos are always saved as jpegs.

                    photo = await ProcessFile(capturedPhoto, FileType.Image);
                }
            }
            catch (Exception ex)
            {
                var errorProperties = new Dictionary<string, string> { { "MediaPicker_CapturePhoto", "TakePicture" } };
                appCenterTrackingService.TrackError(ex, errorProperties, "TakePicture_MediaPicker_CapturePhoto_error.txt");
                // Any capture failure, not just a denied permission, leads to the camera
                // permission dialog. Choosing the settings button opens the app's settings page.
                bool goToAppSettings = await alertDialogService.DisplayDialogAsync(AppResources.CameraPermissionTitle,AppResources.CameraPermissionText, AppResources.GoToSettingsButton, AppResources.CancelButton);                
                if (goToAppSettings)
                {
                    AppInfo.Current.ShowSettingsUI();
                }
            }

            return photo;
        }

        /// <summary>
        /// Copies the stream into AppDataDirectory under the picked file's own name, replacing any
        /// existing file with that name. It then reads the saved copy back in full, so the length
        /// check and the returned bytes reflect what was actually written.
        /// </summary>
        private static async Task<UserFile> ProcessFile(FileResult fileResult, FileType type)
        {
            //filepath to where file will be stored
            var localFilePath = Path.Combine(FileSystem.AppDataDirectory, fileResult.FileName);

            //open the picked file as a stream
            using var stream = await fileResult.OpenReadAsync();

            //Now copy the file to local file path location
            using (var fileStream = File.Create(localFilePath))
            {
                await stream.CopyToAsync(fileStream);
            }


            byte[] fileAsBytes = File.ReadAllBytes(localFilePath);
            // A zero-byte result raises EmptyFileException. ChooseFile and ChoosePhoto turn it
            // into a dedicated alert, while CapturePhoto treats it like any other failure and
            // shows the camera permission dialog.
            if (fileAsBytes.Length == 0)
            {
                throw new EmptyFileException("File is Empty");
            }

            //Create a file object
            UserFile userFile = new UserFile
            {
                FileName = type == FileType.PDF ? fileResult.FileName : DateTimeUtils.DateTimeNowMicroSecondsInEST(),
                FileSizeInBytes = fileAsBytes.Length,
                FileCaptureTS = DateTimeUtils.DateTimeInEpoch(),
                MimeType = fileResult.ContentType,
                Source = type == FileType.Image ? ImageSource.FromStream(() => new MemoryStream(fileAsBytes)) : null,
                FileAsBytes = fileAsBytes,
                Type = type
            };

            // PDFs keep their picked file name, while images are named with a timestamp string
            // from DateTimeUtils. Only images get an ImageSource, whose factory wraps the same
            // byte array in a fresh MemoryStream each time it is read, so the image can be loaded
            // more than once.
            return userFile;
        }
    }
}
