using IxdaNia.Constants;

namespace IxdaNia.Helpers;

public static class FileSizeCalculator
{
    /// <summary>Converts a byte count to the unit, in steps of 1024: 1048576 bytes is 1 MB.</summary>
    public static double ToSize(long bytes, FileSizeUnits unit) => bytes / Math.Pow(1024, (int)unit);
}
