/*
 * Looks up localized strings from the AppResources resx in a culture that can change at run time.
 * Sending a CultureChangedMessage through the default WeakReferenceMessenger swaps the culture. It
 * then raises a change for the indexer, so bindings on this[key] fetch their text again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Text;
using CommunityToolkit.Mvvm.Messaging;
using IxdaNia.Resources.Resx;

namespace IxdaNia.Localization
{
    public class LocalizationManager : INotifyPropertyChanged
    {
        /// <summary>
        /// The one instance that the pages and TranslateExtension bind to, made in the language
        /// already chosen.
        /// </summary>
        public static LocalizationManager Manager { get; } = new LocalizationManager(typeof(AppResources), CultureInfo.CurrentUICulture);

        const string DEFAULT_LANGUAGE = "en";
        readonly ResourceManager ResourceManager;
        CultureInfo CurrentCultureInfo;

        /// <summary>
        /// Returns the string for key in the current culture, with ResourceManager falling back
        /// through parent cultures; an unknown key gives null.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return ResourceManager.GetString(key, CurrentCultureInfo);
            }
        }

        /// <summary>
        /// A null language falls back to DEFAULT_LANGUAGE, "en".
        /// </summary>
        public LocalizationManager(Type resource, string language = null)
            : this(resource, new CultureInfo(language ?? DEFAULT_LANGUAGE))
        { }

        public LocalizationManager(Type resource, CultureInfo cultureInfo)
        {

            CurrentCultureInfo = cultureInfo;

            ResourceManager = new ResourceManager(resource);

            // Every CultureChangedMessage sent through the default messenger switches the culture.
            WeakReferenceMessenger.Default.Register<CultureChangedMessage>(this, OnCultureChanged);

        }

        private void OnCultureChanged(object s, CultureChangedMessage ccm)
        {
            CurrentCultureInfo = ccm.NewCultureInfo;
            // Item is the name C# gives an indexer by default, so this one notification refreshes
            // every key bound through it.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, eventArgs);
            }
        }
    }
}
