/*
 * Backs the upload failure screen, letting the user give up or try again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.ViewModels;

public partial class UploadFailureViewModel : BaseViewModel
{
    [ObservableProperty]
    ConfirmationInfo confirmationInfo;

    private readonly IFileService fileService;
    public UploadFailureViewModel(INavigationService _navigationService, IFileService _fileService)
        : base(_navigationService)
    {
        this.fileService = _fileService;
    }

    [RelayCommand]
    private async Task Done()
    {
        // The empty collection discards the pending files before the return to home, while Retry
        // keeps them and goes back to review.
        this.fileService.UpdateUserFiles([]);
        await navigationService.VerifyTokenNavigateAsync("home");
    }

    [RelayCommand]
    private async Task Retry()
    {
        await navigationService.VerifyTokenNavigateAsync("review");
    }
}
