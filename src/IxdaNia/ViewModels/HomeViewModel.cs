/*
 * Shows the signed-in user's name and offers three commands, each navigating to another route
 * through the shared navigation service; the history route also requires a connectivity check.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Services;

namespace IxdaNia.ViewModels
{
    public partial class HomeViewModel : BaseViewModel
    {
        private readonly IDeviceService deviceService;

        [ObservableProperty]
        private string name;

        public HomeViewModel(INavigationService navigationService, ILoginService loginService, IDeviceService _deviceService) : base(navigationService)
        {
            deviceService = _deviceService;
            // Read once at construction, so a later change to the saved profile does not update
            // Name.
            Name = loginService.GetUserProfile().Name;
        }

        [RelayCommand]
        private async Task Capture()
        {
            await this.navigationService.VerifyTokenNavigateAsync("district");
        }

        [RelayCommand]
        private async Task ViewHistory()
        {
            var isConnected = await deviceService.IsConnected();
            // When offline the command ends without navigating or showing any message.
            if (isConnected)
            {
                await navigationService.VerifyTokenNavigateAsync("history");
            }
        }

        [RelayCommand]
        private async Task ViewSettings()
        {
             await navigationService.VerifyTokenNavigateAsync("settings");
        }
    }
}
