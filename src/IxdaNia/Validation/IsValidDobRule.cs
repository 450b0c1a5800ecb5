namespace IxdaNia.Validation;

public class IsValidDobRule<T> : IValidationRule<T>
{
    public bool Check(T value)
    {
        var dt = value as string;
        bool result = true;

        // A blank value is accepted; only a filled date is checked for format, future date and
        // age.
        if (!string.IsNullOrWhiteSpace(dt))
        {
            //min length is 10
            if (dt.Length < 10)
                result = false;
            else
            {
                //first parse using the MM/dd/yyyy format
                if (!DateTime.TryParseExact(dt, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out _))
                    result = false;
                else
                {
                    //parse date so we can get correct format for parsing later, and compare logical validation
                    DateTime dtOut = DateTime.ParseExact(dt, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Reformats to ISO text, e.g. "02/29/2000" becomes "2000-02-29", before
                    // parsing again.
                    dt = dtOut.ToString("yyyy-MM-dd");
                    var dtFrom = DateTime.ParseExact(dt, "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture);

                    //logical validation
                    if (dtFrom >= DateTime.Now)
                        result = false;
                    else
                    {
                        //inject limitations
                        var age = DateTime.Now.Year - dtFrom.Year;
                        // Compares calendar years only, so a 1905 birth date checked in 2025 gives
                        // 120 and passes, whatever the month.
                        if (age > 120)
                            result = false;
                    }
                }
            }

        }

        return result;
    }
}
