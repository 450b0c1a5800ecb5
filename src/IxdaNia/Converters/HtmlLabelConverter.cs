/*
 * Walks the tag matches from left to right and emits the text between tags as spans. Each span's
 * style comes from running bold and italic counters, so nested or repeated tags stack up and
 * unwind.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace IxdaNia.Converters
{
    /// <summary>
    /// Turns simple HTML text into formatted text: b and strong are bold, i and em italic, br and
    /// the end of a p or li a line break; other tags are dropped and entities decoded.
    /// </summary>
    public partial class HtmlLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formatted = new FormattedString();
            if (value is not string html)
                return formatted;

            // These are counters, not flags. With b opened, then strong opened, then x, strong
            // closed, y, and b closed, the inner close drops bold from 2 to 1, so y stays bold.
            int bold = 0, italic = 0, position = 0;
            foreach (Match tag in TagRegex().Matches(html))
            {
                AddText(html[position..tag.Index]);
                position = tag.Index + tag.Length;

                var closing = tag.Groups[1].Value == "/";
                switch (tag.Groups[2].Value.ToLowerInvariant())
                {
                    case "b" or "strong":
                        // Clamped at zero, so a stray closing tag cannot leave the count negative
                        // and cancel a later opening tag.
                        bold = Math.Max(0, bold + (closing ? -1 : 1));
                        break;
                    case "i" or "em":
                        italic = Math.Max(0, italic + (closing ? -1 : 1));
                        break;
                    // Matches both the opening and the closing form of br, because closing is not
                    // checked in this case.
                    case "br":
                    case "p" or "li" when closing:
                        formatted.Spans.Add(new Span { Text = Environment.NewLine });
                        break;
                }
            }
            // Adds the text after the last tag, or the whole string when there are no tags.
            AddText(html[position..]);
            return formatted;

            void AddText(string text)
            {
                // Entities are decoded only after the split, so an escaped tag shows as visible
                // text and is never read as a tag.
                if (text.Length > 0)
                    formatted.Spans.Add(new Span
                    {
                        Text = WebUtility.HtmlDecode(text),
                        FontAttributes = (bold > 0 ? FontAttributes.Bold : FontAttributes.None) | (italic > 0 ? FontAttributes.Italic : FontAttributes.None)
                    });
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        [GeneratedRegex(@"<\s*(/?)\s*([a-zA-Z]+)[^>]*>")]
        private static partial Regex TagRegex();
    }
}
