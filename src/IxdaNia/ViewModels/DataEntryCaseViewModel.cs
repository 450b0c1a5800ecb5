/*
 * Backs the case-details entry step: it prefills case number, CIN, SSN and date of birth from the
 * stored submission info, and attaches a rule to each of these fields except the case number. On
 * continue it writes the values back through the upload service before moving to review.
 */
namespace IxdaNia.ViewModels;

using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Resources.Resx;
using IxdaNia.Services;
using IxdaNia.Validation;

public partial class DataEntryCaseViewModel : ValidatableUserInfoViewModel
{
    private readonly SubmissionInfo submissionInfo;
    private readonly IUploadService uploadService;

    private readonly IAlertDialogService alertDialogService;

    public DataEntryCaseViewModel(INavigationService navigationService, IUploadService _uploadService, IAlertDialogService _alertDialogService)
        : base(navigationService)
    {
        uploadService = _uploadService;
        alertDialogService = _alertDialogService;

        submissionInfo = _uploadService.GetSubmissionInfo();

        CaseNumber.Value = submissionInfo.CaseNumber ?? string.Empty;
        Cin.Value = submissionInfo.Cin ?? string.Empty;
        Ssn.Value = submissionInfo.Ssn ?? string.Empty;
        Dob.Value = submissionInfo.Dob ?? string.Empty;

        // Rules are attached first so the Validate calls below check the prefilled values against
        // them.
        AddValidations();

        if(Ssn.Value != null)
        {
            Ssn.Validate();
        }

        if(Cin.Value != null)
        {
            Cin.Validate();
        }

        if(Dob.Value != null)
        {
            Dob.Validate();
        }

    }

    void AddValidations()
    {
        Cin.Validations.Add(new IsValidCinRule<string>());
        Ssn.Validations.Add(new IsValidSsnRule<string>());
        Dob.Validations.Add(new IsValidDobRule<string>());
    }

    bool IsValid()
    {
        Cin.Validate();
        Ssn.Validate();
        Dob.Validate();
        // All three Validate calls run before the result is combined, so every field's error state
        // is refreshed, not just the first failing one.
        return !Cin.HasError && !Ssn.HasError && !Dob.HasError;
    }

    [RelayCommand]
    async Task Back()
    {
        await navigationService.VerifyTokenNavigateAsync("identity");
    }

    [RelayCommand]
    async Task ValidateAndContinue()
    {
        // When this check fails, an alert is shown; when it passes but IsValid fails, the command
        // returns without saving or navigating.
        if (IsNotNullOrEmpty())
        {
            if (IsValid())
            {
                submissionInfo.CaseNumber = CaseNumber.Value;
                submissionInfo.Cin = Cin.Value;
                submissionInfo.Ssn = Ssn.Value;
                submissionInfo.Dob = Dob.Value;
                uploadService.UpdateSubmissionInfo(submissionInfo);
                await navigationService.VerifyTokenNavigateAsync("review");
            }
        }
        else
        {
            await alertDialogService.DisplayAlertAsync(String.Empty, AppResources.CaseAttrsIDInfoDesc2, "OK");
        }
    }
}
