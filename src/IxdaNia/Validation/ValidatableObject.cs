/*
 * Wraps a value with a list of rules; Validate sets HasError when any rule's Check fails, and
 * while no rules are added HasError stays false.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaNia.Validation;

public partial class ValidatableObject<T> : ObservableObject
{
    [ObservableProperty]
    private bool hasError;
    [ObservableProperty]
    private T value;

    public List<IValidationRule<T>> Validations { get; } = [];

    public ValidatableObject()
    {
        this.HasError = false;
    }

    public void Validate()
    {
        this.HasError = Validations.Where(v => !v.Check(Value)).Any();
    }
}
