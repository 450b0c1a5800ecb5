/*
 * Root of the view models. The constructor builds LocalizedResources for AppResources in the app's
 * current language culture. It also applies the iOS padding rule to PagePadding, which on iOS 10
 * or earlier becomes a 20-unit top inset. A second change event, VMBPropertyChanged, is raised
 * only through VMBOnPropertyChanged and is separate from ObservableObject's PropertyChanged.
 */
using MvvmHelpers;
using IxdaNia.Localization;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.ViewModels
{
    public class ViewModelBase : ObservableObject, INotifyPropertyChanged
    {
        private LocalizedResources _resources;
        public LocalizedResources Resources
        {
            get
            {
                return _resources;
            }
            // Private, so only this class sets it, in the constructor.
            private set
            {
                if (Equals(_resources, value))
                {
                    return;
                }
                _resources = value;
                OnPropertyChanged("Resources");
            }
        }

        private Thickness padding =  new Thickness(0, 0, 0, 0);

        public Thickness PagePadding
        {
            get
            {
                return padding;
            }
            set
            {
                // The new value is stored, then the platform padding is reapplied over it and the
                // change raised.
                if (padding == value)
                {
                    return;
                }
                padding = value;
                SetPagePadding();
                OnPropertyChanged("PagePadding");
            }
        }

        public event PropertyChangedEventHandler VMBPropertyChanged;

        public ViewModelBase() : base()
        {
            Resources = new LocalizedResources(typeof(Resx.AppResources), App.currentLanguage.languageCulture);
            SetPagePadding();
        }

        public void SetPagePadding()
        {
            //Handle Safe Area padding on iOS
            if(Device.RuntimePlatform == Device.iOS && DeviceInfo.Version.Major <= 10)
            {
                // Writes the field directly, so a call from the constructor raises no change;
                // other platforms keep the current value.
                padding = new Thickness(0, 20, 0, 0);
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        public void VMBOnPropertyChanged([CallerMemberName]string property = null)
        {
            VMBPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
