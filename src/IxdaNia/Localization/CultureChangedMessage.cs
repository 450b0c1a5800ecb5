/*
 * Message that carries a new UI culture to LocalizationManager; the string constructor builds the
 * CultureInfo from a culture name.
 */
using System.Globalization;

namespace IxdaNia.Localization
{
    public class CultureChangedMessage
    {
        public CultureChangedMessage(string lngName) : this(new CultureInfo(lngName))
        { }

        public CultureChangedMessage(CultureInfo newCultureInfo)
        {
            NewCultureInfo = newCultureInfo;
        }

        public CultureInfo NewCultureInfo { get; private set; }
    }
}
