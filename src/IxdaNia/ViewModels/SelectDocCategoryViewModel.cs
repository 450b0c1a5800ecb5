/*
 * Lets the user pick a document category and a program type, writes both choices into the
 * submission info fetched once from the upload service at construction, then moves on to the
 * upload page, while Back returns to the district page. Continue needs a category to be selected,
 * and otherwise only sets IsEmpty.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace IxdaNia.ViewModels;

public partial class SelectDocCategoryViewModel : BaseViewModel
{
    private readonly SubmissionInfo submissionInfo;
    private readonly IUploadService uploadService;
    [ObservableProperty]
    private ObservableCollection<CodeItem> docCategoryList;
    [ObservableProperty]
    private ObservableCollection<CodeItem> programList;
    [ObservableProperty]
    private CodeItem selectedDocCategory;
    [ObservableProperty]
    private CodeItem selectedProgramType;
    [ObservableProperty]
    private bool isEmpty;


    public SelectDocCategoryViewModel(INavigationService navigationService, IUploadService _uploadService,
                               IDataService dataService)
        : base(navigationService)
    {
        uploadService = _uploadService;
        DocCategoryList = new ObservableCollection<CodeItem>(dataService.GetDocumentCategory());
        ProgramList = new ObservableCollection<CodeItem>(dataService.GetProgramType());
        submissionInfo = uploadService.GetSubmissionInfo();
        // Single throws unless exactly one program type has the code "UN", so the list from the
        // data service must contain that code once.
        SelectedProgramType = ProgramList.Single(c => c.Code.Equals("UN"));
    }


    [RelayCommand]
    async Task Continue()
    {
        if(SelectedDocCategory == null)
        {
            IsEmpty = true;
        }
        else
        {
            // Clears the flag left by an earlier attempt made with no category, before the
            // selection is saved.
            IsEmpty = false;
            submissionInfo.DocCategory = SelectedDocCategory.Description;
            submissionInfo.DocCategoryCode = SelectedDocCategory.Code;
            submissionInfo.ProgramType = SelectedProgramType.Description;
            submissionInfo.ProgramTypeCode = SelectedProgramType.Code;
            uploadService.UpdateSubmissionInfo(submissionInfo);
            await navigationService.NavigateAsync("upload", null);
        }
    }

    [RelayCommand]
    async Task Back()
    {
        await navigationService.VerifyTokenNavigateAsync("district", null);
    }
}
