namespace IxdaNia.Validation;

public class IsValidPhoneRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {
        if (value is string et && !string.IsNullOrWhiteSpace(et))
        {
            // Only length is checked, e.g. a masked "555-123-4567" has 12 characters.
            return et.Length == 12;
        }

        return true;
    }
}
