/*
 * Shows the pending submission and the number of user files for review, then uploads on Submit.
 * Submit first checks connectivity, then token validity. An invalid token is removed from secure
 * storage and the user is sent to login, while a valid one is passed to the upload service.
 * Success leads to the confirmation route and any exception to the upload-failed route.
 */
using Microsoft.Maui.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.ViewModels
{
    public partial class ReviewViewModel : BaseViewModel
    {
        private readonly IUploadService uploadService;
        private readonly ILoginService loginService;
        private readonly IAlertDialogService alertDialogService;
        private readonly IDeviceService deviceService;
        private readonly IFileService fileService;

        [ObservableProperty]
        SubmissionInfo submissionInfo;

        [ObservableProperty]
        int imageCount;

        [ObservableProperty]
        bool isSubmitting;

        public ReviewViewModel(INavigationService navigationService, IUploadService _uploadService, ILoginService _loginService, 
            IAlertDialogService _alertDialogService, IDeviceService _deviceService, IFileService _fileService) : base(navigationService)
        {
            uploadService = _uploadService;
            loginService = _loginService;
            alertDialogService = _alertDialogService;
            deviceService = _deviceService;
            // The submission info and the file count are captured once here and are not refreshed
            // while the page is shown.
            SubmissionInfo = _uploadService.GetSubmissionInfo();
            fileService = _fileService;
            ImageCount = fileService.GetUserFiles().Count;
            IsSubmitting = false;
        }

        [RelayCommand]
        private async Task Submit()
        {
            var isConnected = await deviceService.IsConnected();
            if (isConnected)
            {
                // The token is read before the validity check, and this same value is later passed
                // to Upload.
                var token = await loginService.GetAccessToken();
                var isTokenStillValid = await loginService.IsAccessTokenValid();
                if (!isTokenStillValid)
                {
                    // Removes the secure-storage entry keyed "AccessToken" before the alert and
                    // the move to login.
                    SecureStorage.Remove("AccessToken");
                    await alertDialogService.DisplayAlertAsync(Resources.Resx.AppResources.SessionExpiredAlert, Resources.Resx.AppResources.SessionExpiredMsg, "OK");
                    await this.navigationService.NavigateAsync("login");
                }
                else
                {
                    try
                    {
                        // Set before the upload starts so the view can reflect the busy state.
                        IsSubmitting = true;
                        await uploadService.Upload(token);
                        await this.navigationService.VerifyTokenNavigateAsync("confirmation");
                    }
                    catch
                    {
                        // The bare catch also covers a failure of the confirmation navigation, not
                        // only of Upload.
                        await this.navigationService.VerifyTokenNavigateAsync("uploadFailed");
                    }
                }
            }
        }

        [RelayCommand]
        private async Task Edit()
        {
            await this.navigationService.NavigateAsync("edit");
        }
    }
}
