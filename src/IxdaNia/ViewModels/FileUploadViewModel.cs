/*
 * Keeps the list of files a user is about to upload and lets them add, preview and remove entries.
 * Files can come from the photo library, the camera or file storage through one action sheet.
 * Every addition goes through SaveUserFile, which keeps all files one type, keeps their total size
 * to 100 MB and raises a flag at 20 files. Removals reset that flag and the expander state. The
 * Options, IsExpanded and IsMaxFileCountReached properties track the list as it changes. Continue
 * hands the list back to the file service and moves on only when it has at least one file.
 */
using System.Collections.ObjectModel;
using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Constants;
using IxdaNia.Exceptions;
using IxdaNia.Helpers;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;
using IxdaNia.Services;
using IxdaNia.Views;

namespace IxdaNia.ViewModels;

public partial class FileUploadViewModel : BaseViewModel
{
    private readonly IAlertDialogService alertDialogService;

    private readonly IUploadService uploadService;

    private readonly IFileService fileService;

    /// <summary>
    /// Filled once in the constructor from the upload service's submission info.
    /// </summary>
    [ObservableProperty] private string docCategory;

    /// <summary>
    /// Image shown by the preview modal; set before PreviewPhotoModal opens and cleared by Back or
    /// by a confirmed removal from the modal.
    /// </summary>
    [ObservableProperty]
    private UserFile currentUserFile;
    
    /// <summary>
    /// Choices offered by AddFile's action sheet; switched by the type of the file last added and
    /// reset to the general set when RemoveUserFile empties the list.
    /// </summary>
    [ObservableProperty]
    private string[] options;
    
    [ObservableProperty]
    private bool isExpanded;

    [ObservableProperty]
    private string expanderImageSource;

    /// <summary>
    /// Set true when the list reaches exactly 20 files, at construction or after an addition;
    /// removals set it false again once below 20.
    /// </summary>
    [ObservableProperty] private bool isMaxFileCountReached;

    public FileUploadViewModel(INavigationService navigationService, IAlertDialogService _alertDialogService,
        IFileService _fileService, IUploadService _uploadService) : base(navigationService)
    {
        uploadService = _uploadService;
        alertDialogService = _alertDialogService;
        fileService = _fileService;
        // Assigned to the field rather than the property, so no change notification fires during
        // construction.
        docCategory = uploadService.GetSubmissionInfo().DocCategory;
        UserFiles = new ObservableCollection<UserFile>(fileService.GetUserFiles());
        Options = UserFileAddOptions.GetOptions();
        // An empty list starts expanded; SetExpanded runs last so ExpanderImageSource matches this
        // state.
        IsExpanded = UserFiles.Count == 0;
        IsMaxFileCountReached = UserFiles.Count == 20;
        SetExpanded();
    }

    public ObservableCollection<UserFile> UserFiles { get; set; }

    [RelayCommand]
    async Task AddFile()
    {
        // The returned string is matched against the UserFileAddOptions constants; cancelling or
        // any other choice falls through the switch with no effect.
        var action = await alertDialogService.DisplayActionSheetAsync(
            AppResources.ChooseUploadLocation, AppResources.CancelButton, null, Options.ToArray());
        
        switch (action)
        {
            case UserFileAddOptions.PhotoLibrary:
                
                var pickedPhoto = await fileService.ChoosePhoto();
                if (pickedPhoto is null)
                    break;

                await SaveUserFile(pickedPhoto, pickedPhoto.Type);
                break;
            
            case UserFileAddOptions.TakePhoto:
                
                // Capture returns null when permission is refused, so null here means there is
                // nothing to save.
                var capturedPhoto = await Capture();
                if (capturedPhoto is null)
                    break;

                await SaveUserFile(capturedPhoto, capturedPhoto.Type);
                break;

            case UserFileAddOptions.FileStorage:
                
                var file = await fileService.ChooseFile();
                
                if (file != null)
                {
                    await SaveUserFile(file, file.Type);
                }
                break;
        }
    }
    
    [RelayCommand(CanExecute = nameof(CanExecuteCapture))]
    async Task<UserFile> Capture()
    {
        // Only the status is checked; when it is not granted the user is first asked through an
        // app dialog, and agreeing goes straight to CapturePhoto.
        var cameraStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
        
        if (cameraStatus == PermissionStatus.Granted) 
        {
            return await fileService.CapturePhoto();
        }
        
        var result = await alertDialogService.DisplayDialogAsync(
            AppResources.TakePicturePromptTitle,
            AppResources.TakePicturePromptDesc, AppResources.TakePictureGiveAccess, AppResources.TakePictureNotNow);
            
        if (result)
        {
            return await fileService.CapturePhoto();
        }
        // After a refusal the user may be sent to the system settings page; either way no photo is
        // returned.
        var goToAppSettings = await alertDialogService.DisplayDialogAsync(
            AppResources.CameraPermissionTitle,
            AppResources.CameraPermissionText,  AppResources.GoToSettingsButton, AppResources.CancelButton);
        if (goToAppSettings)
        {
            AppInfo.Current.ShowSettingsUI();
        }

        return null;
    }

    /// <summary>
    /// Gates the Capture command on whether the device supports media capture.
    /// </summary>
    static bool CanExecuteCapture()
    {
        return MediaPicker.IsCaptureSupported;
    }

    [RelayCommand]
    async Task Back()
    {
        // Cleared before the modal is popped, leaving no file selected for preview.
        CurrentUserFile = null;
        await  navigationService.PopModalAsync();
    } 
    
    [RelayCommand]
    async Task RemoveUserFileFromModal(UserFile userFile)
    {
        var confirmDelete = await alertDialogService.DisplayDialogAsync(AppResources.DocumentRemovalTitle,
            AppResources.DocumentRemovalPrompt, AppResources.RemoveButton, AppResources.CancelButton);
        
        // Same confirmation as RemoveUserFile, but a confirmed removal also closes the preview
        // modal and clears CurrentUserFile; Options is left unchanged.
        if (confirmDelete)
        {
            UserFiles.Remove(userFile);
            if (UserFiles.Count < 1)
                IsExpanded = true;
        
            await navigationService.PopModalAsync();
            CurrentUserFile = null;
        }
        
        // Runs whether or not the removal was confirmed; with fewer than 20 files the flag is
        // simply false.
        if (UserFiles.Count < 20)
        {
            IsMaxFileCountReached = false;
        }
    }
   
    [RelayCommand]
    async Task DisplayFileActions(UserFile userFile)
    {
        // Images and other files get different option sets; PreviewUserFile acts only on images.
        string[] options = userFile.Type == FileType.Image
                        ? UserFileDeleteOptions.GetOptions()
                        : UserFileDeleteOptions.GetPDFOptions();

        var action = await alertDialogService.DisplayActionSheetAsync(AppResources.SelectOption, AppResources.CancelButton, null, options.ToArray());
        
        switch (action)
        {
            case UserFileDeleteOptions.PreviewFile:
                await PreviewUserFile(userFile);
                break;
            
            case UserFileDeleteOptions.RemoveFile:
                await RemoveUserFile(userFile);
                break;
        }
    }

    [RelayCommand]
    async Task RemoveUserFile(UserFile userFile)
    {
        var confirmDelete = await alertDialogService.DisplayDialogAsync(AppResources.DocumentRemovalTitle,
            AppResources.DocumentRemovalPrompt, AppResources.RemoveButton, AppResources.CancelButton);
        
        if (confirmDelete)
        {
            UserFiles.Remove(userFile);
            if (UserFiles.Count < 1)
            {
                IsExpanded = true;
                // With no files left, Options goes back to the general set used at construction.
                Options = UserFileAddOptions.GetOptions();
            }
            
            if (UserFiles.Count < 20)
            {
                IsMaxFileCountReached = false;
            }
        }
    }

    [RelayCommand]
    async Task PreviewUserFile(UserFile userFile)
    {
        // Other file types are ignored; CurrentUserFile is set first, and the modal is given this
        // view model.
        if (userFile.Type == FileType.Image)
        {
            CurrentUserFile = userFile;
            await navigationService.DisplayModalAsync(new PreviewPhotoModal(this)); 
        }
    }
    
    [RelayCommand]
    async Task Continue()
    {
        if (UserFiles.Count < 1)
        {
            await alertDialogService.DisplayAlertAsync("", AppResources.DocOrganizationPrompt, "OK");
        }
        else
        {
            // A copy of the collection is handed to the file service before navigating to the
            // identity route.
            fileService.UpdateUserFiles(UserFiles.ToList());
            await navigationService.VerifyTokenNavigateAsync("identity");
        }
    }
    
    [RelayCommand]
    void SetExpanded() => ExpanderImageSource = IsExpanded ? "\uf078" : "\uf054";
    
    async Task SaveUserFile(UserFile file, FileType type)
    {
        try
        { 
            // Rejects mixing types: if any listed file differs from the new file's type, nothing
            // is added. For example, with one PDF listed, adding an image throws and shows the
            // format alert.
            var isNotValid = UserFiles.Any(d => d.Type != type);
            if(UserFiles.Count > 0 & isNotValid)
            {
                throw new FileFormatException("Incorrect upload");
            }
            
            // The limit counts the whole list plus the new file. With 90 MB already listed, a 15
            // MB file gives 105 MB, which is above 100, so it is rejected and the size alert is
            // shown.
            var totalDocSize = UserFiles.Sum(d => d.FileSizeInBytes) + file.FileSizeInBytes;

            if (FileSizeCalculator.ToSize(totalDocSize, Constants.FileSizeUnits.MB) > 100d)
            {
                throw new FileSizeLimitException("File Size Limit Exceeded");
            }
            
            UserFiles.Add(file);
            if (UserFiles.Count == 20)
            {
                IsMaxFileCountReached = true;
            }

            Options = file.Type == FileType.PDF
                    ? UserFileAddOptions.GetPDFOptions()
                    : UserFileAddOptions.GetOptions();
            // A successful addition collapses the expander.
            IsExpanded = false;
        }
        catch (FileFormatException)
        {
            // Both exceptions come only from the checks above, so a rejected file ends as an alert
            // and the list stays unchanged.
            await alertDialogService.DisplayAlertAsync(AppResources.FileFormatExceptionTitle, AppResources.FileFormatExceptionText, "OK");
        }
        catch (FileSizeLimitException)
        {
            await alertDialogService.DisplayAlertAsync(AppResources.FileSizeExceptionTitle, AppResources.FileSizeExceptionText, "OK");
        }
    }
}
