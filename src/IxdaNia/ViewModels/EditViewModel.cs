/*
 * Lets the user edit a submission's personal details and its district, document category and
 * program before returning to review. The constructor takes the submission from the upload service
 * and fills the text fields and the category and program choices from it. Districts load in the
 * background, and only then are the validation rules attached. Continue waits for that load,
 * checks the fields and writes the edits back into the same submission object. It then saves the
 * district to preferences and navigates to "review", while Cancel goes there without writing
 * anything back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Storage;

using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.Resources.Resx;
using IxdaNia.Validation;
using System.Linq;

namespace IxdaNia.ViewModels
{
    public partial class EditViewModel : ValidatableUserInfoViewModel
    {
        /// <summary>
        /// Continue writes the edits into this same object, not into a new one.
        /// </summary>
        readonly SubmissionInfo submissionInfo;
        readonly IUploadService uploadService;
        readonly IDataService dataService;
        private readonly IAlertDialogService _alertDialogService;
        readonly Task initTask;

        [ObservableProperty]
        private ObservableCollection<CodeItem> districtList;

        [ObservableProperty]
        private ObservableCollection<CodeItem> docCategoryList;

        [ObservableProperty]
        private ObservableCollection<CodeItem> programList;

        [ObservableProperty]
        private CodeItem selectedDistrict;

        [ObservableProperty]
        private CodeItem selectedDocCategory;

        [ObservableProperty]
        private CodeItem selectedProgram;

        public EditViewModel(INavigationService navigationService, IUploadService _uploadService, IAlertDialogService alertDialogService, IDataService _dataService) : base(navigationService)
        {
            uploadService = _uploadService;
            dataService = _dataService;
            _alertDialogService = alertDialogService;

            submissionInfo = uploadService.GetSubmissionInfo();
            ProgramList = new ObservableCollection<CodeItem>(dataService.GetProgramType());

            DocCategoryList = new ObservableCollection<CodeItem>(dataService.GetDocumentCategory());
            // Single throws if no description, or more than one, contains the stored text. Because
            // this runs synchronously, such a failure surfaces from the constructor, unlike the
            // district lookup in InitAsync.
            SelectedDocCategory = DocCategoryList.Single(c => c.Description.Contains(submissionInfo.DocCategory));
            SelectedProgram = ProgramList.Single(c => c.Description.Contains(submissionInfo.ProgramType));
            // Null fields become empty text, so the validators and the name concatenation in
            // Continue never see null.
            FirstName.Value = submissionInfo.Fname ?? "";
            LastName.Value = submissionInfo.LName ?? "";
            Phone.Value = submissionInfo.ContactPhoneNumber ?? "";
            CaseNumber.Value = submissionInfo.CaseNumber ?? "";
            Cin.Value = submissionInfo.Cin ?? "";
            Ssn.Value = submissionInfo.Ssn ?? "";
            Dob.Value = submissionInfo.Dob ?? "";
            // Not awaited, so the constructor returns before districts load and SelectedDistrict
            // stays null until that finishes; Continue waits for it.
            initTask = InitAsync();
        }

        /// <summary>
        /// An exception here, such as Single finding no district or several matching ones, is not
        /// seen by the constructor; Continue meets it when it awaits this task.
        /// </summary>
        private async Task InitAsync()
        {
            List<CodeItem> districts = await dataService.GetDistricts();
            DistrictList = new ObservableCollection<CodeItem>(districts);
            SelectedDistrict = DistrictList.Single(c => c.Description.Contains(submissionInfo.District));
            // Rules are added only after districts load; Continue waits for this, so it never
            // checks fields that have no rules yet.
            AddValidations();
            // The result is discarded; the call only refreshes each field's error state once the
            // rules exist.
            IsValid();
        }

        private void AddValidations()
        {
            FirstName.Validations.Add(new IsValidNameRule<string>());
            LastName.Validations.Add(new IsValidNameRule<string>());
            Phone.Validations.Add(new IsValidPhoneRule<string>());

            Cin.Validations.Add(new IsValidCinRule<string>());
            Ssn.Validations.Add(new IsValidSsnRule<string>());
            Dob.Validations.Add(new IsValidDobRule<string>());
        }

        /// <summary>
        /// All six fields are validated before the results are combined, so every field's error
        /// state refreshes even when an earlier one fails. CaseNumber has no rule and is not
        /// checked here.
        /// </summary>
        private bool IsValid()
        {
            FirstName.Validate();
            LastName.Validate();
            Phone.Validate();
            Cin.Validate();
            Ssn.Validate();
            Dob.Validate();

            return !FirstName.HasError
                && !LastName.HasError
                && !Phone.HasError
                && !Cin.HasError
                && !Ssn.HasError
                && !Dob.HasError
                ;
        }

        [RelayCommand]
        async Task Continue()
        {
            // Awaiting rethrows any exception from InitAsync, such as a failed district lookup.
            await initTask;
            // If this base check passes but IsValid fails, no alert is shown; only the field
            // errors report the problem.
            if (IsNotNullOrEmpty())
            {
                if (IsValid()) {
                    submissionInfo.Fname = FirstName.Value;
                    submissionInfo.LName = LastName.Value;
                    // For example, "Ana" and "Lee" give "Ana Lee"; two empty names would give a
                    // single space.
                    submissionInfo.FullName = FirstName.Value + " " + LastName.Value;
                    submissionInfo.CaseNumber = CaseNumber.Value;
                    submissionInfo.Cin = Cin.Value;
                    submissionInfo.Ssn = Ssn.Value;
                    submissionInfo.Dob = Dob.Value;
                    submissionInfo.ContactPhoneNumber = Phone.Value;
                    submissionInfo.District = SelectedDistrict.Description;
                    submissionInfo.DistrictCode = SelectedDistrict.Code;
                    submissionInfo.DocCategory = SelectedDocCategory.Description;
                    submissionInfo.DocCategoryCode = SelectedDocCategory.Code;
                    submissionInfo.ProgramType = SelectedProgram.Description;
                    submissionInfo.ProgramTypeCode = SelectedProgram.Code;

                    // The chosen district is also kept in app preferences, outside the submission
                    // object.
                    Preferences.Set("SelDistrict", SelectedDistrict.Description);
                    Preferences.Set("SelDistrictCode", SelectedDistrict.Code);
                    await navigationService.VerifyTokenNavigateAsync("review");
                }
                
            } else
            {
                await _alertDialogService.DisplayAlertAsync("", AppResources.CaseAttrsIDInfoDesc2,"OK");
            }
            
        }

        /// <summary>
        /// Navigates to the same route as Continue, but skips validation and leaves the submission
        /// unchanged, so any edits are dropped.
        /// </summary>
        [RelayCommand]
        async Task Cancel()
            => await navigationService.VerifyTokenNavigateAsync("review");
    }
}
