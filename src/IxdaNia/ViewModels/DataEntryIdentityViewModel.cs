/*
 * Backs the identity entry step: it prefills first name, last name and phone from the stored
 * submission info and checks names and phone against their rules. On continue it saves them back
 * through the upload service and moves to the case step.
 */
namespace IxdaNia.ViewModels;

using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.Validation;

public partial class DataEntryIdentityViewModel : ValidatableUserInfoViewModel
{
    public SubmissionInfo submissionInfo;
    private readonly IUploadService uploadService;

    public DataEntryIdentityViewModel(INavigationService navigationService, IUploadService _uploadService)
        : base(navigationService)
    {
        uploadService = _uploadService;

        submissionInfo = uploadService.GetSubmissionInfo();

        FirstName.Value = submissionInfo.Fname ?? string.Empty;
        LastName.Value = submissionInfo.LName ?? string.Empty;
        Phone.Value = submissionInfo.ContactPhoneNumber ?? string.Empty;

        // The rules must be in place before the Validate calls that follow, so the prefilled
        // values are checked against them.
        AddValidations();

        if (FirstName.Value != null)
        {
            FirstName.Validate();
        }

        if (LastName.Value != null)
        {
            LastName.Validate();
        }

        if (Phone.Value != null)
        {
            Phone.Validate();
        }
    }

    void AddValidations()
    {
        FirstName.Validations.Add(new IsValidNameRule<string>());
        LastName.Validations.Add(new IsValidNameRule<string>());
        Phone.Validations.Add(new IsValidPhoneRule<string>());
    }

    bool IsValid()
    {
        FirstName.Validate();
        LastName.Validate();
        Phone.Validate();
        return !FirstName.HasError && !LastName.HasError && !Phone.HasError;
    }


    [RelayCommand]
    async Task Back()
    {
        await navigationService.VerifyTokenNavigateAsync("upload");
    }

    [RelayCommand]
    async Task ValidateAndContinue()
    {
        // Unlike the case step, there is no separate empty check or alert here; an invalid form
        // simply leaves the command without navigating.
        if (IsValid())
        {
            submissionInfo.Fname = FirstName.Value;
            submissionInfo.LName = LastName.Value;
            // FullName joins the two parts with one space, so first name "A" and last name "B"
            // give "A B".
            submissionInfo.FullName = FirstName.Value + " " + LastName.Value;
            submissionInfo.ContactPhoneNumber = Phone.Value;
            uploadService.UpdateSubmissionInfo(submissionInfo);
            await navigationService.VerifyTokenNavigateAsync("case");
        }
    }
}
