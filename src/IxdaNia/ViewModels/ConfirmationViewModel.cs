/*
 * Backs the confirmation screen shown after an upload: it loads confirmation info from the upload
 * service once, when constructed, and its two finishing commands clear the user's file list before
 * navigating through the token-checking route.
 */
namespace IxdaNia.ViewModels;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;
using IxdaNia.Services;
using Plugin.StoreReview;

public partial class ConfirmationViewModel : BaseViewModel
{
    private readonly IUploadService uploadService;
    private readonly IFileService fileService;

    [ObservableProperty]
    private ConfirmationInfo confirmationInfo;

    [ObservableProperty]
    private bool isExpanded;

    [ObservableProperty]
    private string expanderImageSource;

    public ConfirmationViewModel(INavigationService navigationService, IUploadService _uploadService, IFileService _fileService)
        : base(navigationService)
    {
        uploadService = _uploadService;
        ConfirmationInfo = _uploadService.GetConfirmationInfo();
        fileService = _fileService;
        // Starting collapsed and then calling SetExpanded makes the glyph match the collapsed
        // state from the first render.
        IsExpanded = false;
        SetExpanded();
    }

    [RelayCommand]
    async Task Done()
    {
        fileService.UpdateUserFiles([]);
        await CrossStoreReview.Current.RequestReview(false);
        await navigationService.VerifyTokenNavigateAsync("home");
    }

    [RelayCommand]
    async Task CaptureAnotherDoc()
    {
        fileService.UpdateUserFiles([]);
        await navigationService.VerifyTokenNavigateAsync("district");
    }

    [RelayCommand]
    void SetExpanded()
    {
        // Only reads IsExpanded, so the flag must already hold its new value when this runs.
        ExpanderImageSource = IsExpanded ? "\uF078" : "\uF054";
    }
}
