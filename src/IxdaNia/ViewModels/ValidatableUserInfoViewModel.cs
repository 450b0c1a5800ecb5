/*
 * Holds the user's identity fields, each as a ValidatableObject, so rules can be attached to each
 * field and checked separately.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using IxdaNia.Services;
using IxdaNia.Validation;

namespace IxdaNia.ViewModels;

public partial class ValidatableUserInfoViewModel : BaseViewModel
{
    [ObservableProperty]
    ValidatableObject<string> firstName = new();

    [ObservableProperty]
    ValidatableObject<string> lastName = new();

    [ObservableProperty]
    ValidatableObject<string> caseNumber = new();

    [ObservableProperty]
    ValidatableObject<string> dob = new();

    [ObservableProperty]
    ValidatableObject<string> ssn = new();

    [ObservableProperty]
    ValidatableObject<string> cin = new();

    [ObservableProperty]
    ValidatableObject<string> phone = new();

    public ValidatableUserInfoViewModel(INavigationService navigationService) : base(navigationService)
    {
    }

    /// <summary>
    /// True when any of case number, CIN, SSN or date of birth is non-blank; e.g. only Dob filled
    /// gives true, and all four blank gives false. First name, last name and phone are not
    /// considered.
    /// </summary>
    public bool IsNotNullOrEmpty()
    {
        return !(string.IsNullOrWhiteSpace(CaseNumber.Value)
            && string.IsNullOrWhiteSpace(Cin.Value)
            && string.IsNullOrWhiteSpace(Ssn.Value))
            || !string.IsNullOrWhiteSpace(Dob.Value);
    }
}
