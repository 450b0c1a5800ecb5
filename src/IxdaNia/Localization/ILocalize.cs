/*
 * Platform hook that reads and sets the app's current culture.
 */
using System.Globalization;

namespace IxdaNia.Localization
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
