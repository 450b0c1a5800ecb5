using System.Globalization;
using IxdaNia.Constants;
using IxdaNia.Helpers;

namespace IxdaNia.Converters
{
    /// <summary>An image's own picture; a PDF, which has none, gets the PDF file icon.</summary>
    public class PDFThumbnailConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value as ImageSource ?? new FontImageSource { FontFamily = "FontAwesome", Glyph = "\uf1c1", Size = 100, Color = Colors.Red };

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A byte count in megabytes with two decimals: 1572864 gives 1.5.</summary>
    public class BytesToMBConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Math.Round(FileSizeCalculator.ToSize(System.Convert.ToInt64(value), FileSizeUnits.MB), 2);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
