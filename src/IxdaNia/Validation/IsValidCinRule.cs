/*
 * Accepts a blank or non-string value; any other value must be two letters, five digits and one
 * letter, e.g. AB12345C.
 */
using System.Text.RegularExpressions;

namespace IxdaNia.Validation;

public partial class IsValidCinRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {   
        if (value is string cin && !string.IsNullOrWhiteSpace(cin))
        {
            return CinRegex().IsMatch(cin);
        }

        return true;
    }

    [GeneratedRegex("^[A-Za-z]{2}[0-9]{5}[A-Za-z]{1}$")]
	private static partial Regex CinRegex();

}
