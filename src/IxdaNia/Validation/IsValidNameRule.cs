/*
 * Rejects null, blank or non-string values; any other value may hold only ASCII letters, spaces,
 * hyphens and straight or curly apostrophes.
 */
using System.Text.RegularExpressions;

namespace IxdaNia.Validation;

public partial class IsValidNameRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {
        if (value is string name && !string.IsNullOrWhiteSpace(name))
        {
            return NameRegex().IsMatch(name);
        }

        return false;
    }

    [GeneratedRegex(@"^[- '’a-zA-Z]*$")]
    private static partial Regex NameRegex();
}
