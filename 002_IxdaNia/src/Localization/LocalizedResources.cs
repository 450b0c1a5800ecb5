using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Text;
using Xamarin.Forms;

namespace IxdaNia.Localization
{
    /// <summary>
    /// Exposes strings through an indexer for bindings. A CultureChangedMessage switches the
    /// culture for every later lookup.
    /// </summary>
    public class LocalizedResources : INotifyPropertyChanged
    {
        const string DEFAULT_LANGUAGE = "en";
        readonly ResourceManager ResourceManager;
        CultureInfo CurrentCultureInfo;

        public string this[string key]
        {
            get
            {
                // Lookup falls back to the neutral resources. A key found nowhere returns null.
                return ResourceManager.GetString(key, CurrentCultureInfo);
            }
        }

        /// <summary>
        /// A null language means "en".
        /// </summary>
        public LocalizedResources(Type resource, string language = null)
            : this(resource, new CultureInfo(language ?? DEFAULT_LANGUAGE))
        { }

        public LocalizedResources(Type resource, CultureInfo cultureInfo)
        {

            CurrentCultureInfo = cultureInfo;

            ResourceManager = new ResourceManager(resource);

            // The message name is string.Empty, so senders must use that same empty name and send
            // with an object sender.
            MessagingCenter.Subscribe<object, CultureChangedMessage>
                (this, string.Empty, OnCultureChanged);

        }

        private void OnCultureChanged(object s, CultureChangedMessage ccm)
        {
            CurrentCultureInfo = ccm.NewCultureInfo;
            // "Item" is the indexer's property name, so this makes bindings on this[key] re-read
            // their strings.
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
