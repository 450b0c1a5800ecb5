/*
 * The two EST helpers share one path: when the device's zone id is EST they take the local clock
 * as it is, otherwise they convert local time into the EST zone. ConvertDateEST starts instead
 * from UTC milliseconds and uses the America/New_York zone.
 */
namespace IxdaNia.Helpers
{
    /// <summary>
    /// Date helpers of the old version (Views/UploadProgress.xaml.cs, Utils/Util.cs): EST times for
    /// file names and history dates, and epoch milliseconds for capture and upload times.
    /// </summary>
    public static class DateTimeUtils
    {
        public static DateTime DateTimeNowMilliSecondsInEST()
        {
            // Kind is set to Unspecified so that ConvertTime reads the value purely as a time in
            // the source zone passed with it.
            DateTime date = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            TimeZoneInfo localizedTimeZone = TimeZoneInfo.Local;

            if (localizedTimeZone.Id == "EST")
            {
                return DateTime.Now;
            }
            else
            {
                TimeZoneInfo targettimeZone = TimeZoneInfo.FindSystemTimeZoneById("EST");
                date = TimeZoneInfo.ConvertTime(date, localizedTimeZone, targettimeZone);
                return date;
            }
        }

        public static long DateTimeInEpoch()
        {
            // UtcNow minus the epoch, in whole milliseconds: one and a half seconds past 1970 UTC
            // gives 1500.
            var sinceEpoch = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return sinceEpoch;
        }

        public static string DateTimeNowMicroSecondsInEST()
        {
            DateTime date = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            TimeZoneInfo localizedTimeZone = TimeZoneInfo.Local;
            if (localizedTimeZone.Id == "EST")
            {
                // Twenty digits: fourteen for the year through the second, then six for the
                // fraction of the second.
                return DateTime.Now.ToString("yyyyMMddHHmmssffffff");
            }
            else
            {
                TimeZoneInfo targettimeZone = TimeZoneInfo.FindSystemTimeZoneById("EST");
                date = TimeZoneInfo.ConvertTime(date, localizedTimeZone, targettimeZone);

                return date.ToString("yyyyMMddHHmmssffffff");
            }
        }

        //Added 5-7-2020 convert date to EST
        public static string ConvertDateEST(string _date)
        {
            TimeZoneInfo easternZone = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
            // The text is parsed as milliseconds since 1970 UTC; text that is not a number throws,
            // and null reads as 0.
            DateTime estTime = TimeZoneInfo.ConvertTimeFromUtc(DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(_date)).DateTime, easternZone);
            // Twelve-hour clock with AM or PM, and EST appended as fixed text.
            return (estTime.ToString("yyyy-MM-dd hh:mm:ss tt\" EST\""));
        }
    }
}
