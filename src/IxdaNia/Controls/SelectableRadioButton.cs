/*
 * Adapts a radio button to ISelection by mapping IsSelected onto IsChecked. The value constructor
 * also sets the label from the value's text.
 */
using IxdaNia.Services;
using Xamarin.Forms;

namespace IxdaNia.Controls
{
    internal class SelectableRadioButton : RadioButton, ISelection
    {
        public SelectableRadioButton() { }

        public SelectableRadioButton(object value)
        {
            this.Value = value;
            this.Text = value?.ToString();
        }

        public bool IsSelected
        {
            get { return IsChecked; }

            set
            {
                if (IsSelected == value)
                {
                    return;
                }

                IsChecked = value;
                // Setting IsChecked raises its own notification, and this line also raises one for
                // IsSelected so that bindings to either property refresh.
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }
}
