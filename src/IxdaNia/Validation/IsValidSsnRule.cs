/*
 * Accepts a blank or non-string value, which becomes null through the as cast; any other value
 * must fit the ddd-dd-dddd form and be absent from a fixed reject list.
 */
using System.Text.RegularExpressions;

namespace IxdaNia.Validation;

public class IsValidSsnRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {
        var ssn = value as string;
        bool result = true;
        // The lookaheads reject an area of 000, 666 or 900-999, a group of 00 and a serial of
        // 0000; e.g. 123-00-4567 fails on its group.
        string validSsnPattern = @"^(?!666|000|9\d{2})\d{3}-(?!00)\d{2}-(?!0{4})\d{4}$";

        if (!string.IsNullOrWhiteSpace(ssn))
        {
            // Values in this list fail even when they match the pattern.
            List<string> invalidSSNs =
                 [
                     "123-45-6789",
                "999-99-9999",
                "000-00-0000",
                "111-11-1111",
                "222-22-2222",
                "333-33-3333",
                "444-44-4444",
                "555-55-5555",
                "666-66-6666",
                "777-77-7777",
                "888-88-8888",
                "987-65-4321"
                 ];


            // Check if the SSN is in the invalid list or does not match the valid pattern
            result = !invalidSSNs.Contains(ssn) && System.Text.RegularExpressions.Regex.IsMatch(ssn, validSsnPattern);


        }

        return result;
    }
}
