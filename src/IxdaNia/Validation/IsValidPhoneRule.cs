/*
 * A blank or non-string value passes; any other value must be exactly 12 characters long.
 */
namespace IxdaNia.Validation;

public class IsValidPhoneRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {
        if (value is string phone && !string.IsNullOrWhiteSpace(phone))
        {
            return phone.Length == 12;
        }

        return true;
    }
}
