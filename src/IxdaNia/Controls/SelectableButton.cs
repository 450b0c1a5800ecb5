/*
 * A button that carries an arbitrary value, shown as its text, and a selected flag that switches
 * its background between two colors; it exposes these through ISelection. Each setter returns
 * early when the value is unchanged and otherwise raises a property-change notification. The color
 * and selection setters then recompute the background.
 */
using IxdaNia.Services;
using System;
using Xamarin.Forms;

namespace IxdaNia.Controls
{
    internal class SelectableButton : Button, ISelection
    {
        private bool _isSelected;
        private object _value;
        private Color _unselectedColor;
        private Color _selectionColor = Color.Accent;
        private bool isDisabled;

        public SelectableButton()
        {
            // Sets the starting background to UnselectedColor, because a new button is not
            // selected.
            UpdateColors();
        }

        /// <summary>
        /// The chained this() call runs first, so the colors are set before the value and border.
        /// </summary>
        public SelectableButton(object value) : this()
        {
            this.Value = value;
            this.BorderWidth = 2;
        }

        public Color UnselectedColor
        {
            get { return _unselectedColor; }
            set
            {
                if (_unselectedColor == value)
                {
                    return;
                }
                _unselectedColor = value;
                OnPropertyChanged(nameof(UnselectedColor));
                UpdateColors();
            }
        }

        public Color SelectedColor
        {
            get { return _selectionColor; }
            set
            {
                if (_selectionColor == value)
                {
                    return;
                }

                _selectionColor = value;
                OnPropertyChanged(nameof(SelectedColor));
                UpdateColors();
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }

            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                UpdateColors();
            }
        }

        /// <summary>
        /// For example, if IsSelected is true, the background becomes SelectedColor (Accent by
        /// default). Changing UnselectedColor while the button is selected calls this method but
        /// leaves the background as it is.
        /// </summary>
        private void UpdateColors()
        {
            if (IsSelected)
            {
                this.BackgroundColor = SelectedColor;
            }
            else
            {
                this.BackgroundColor = UnselectedColor;
            }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                // object.Equals copes with null on either side, so a null-to-null assignment
                // returns early without a notification.
                if (object.Equals(_value, value))
                {
                    return;
                }

                _value = value;
                OnPropertyChanged(nameof(Value));
                // The text mirrors the value, and a null value gives null text.
                this.Text = value?.ToString();
            }
        }

        public bool IsDisabled
        {
            get => isDisabled;
            set
            {
                if (isDisabled == value)
                    return;

                isDisabled = value;
                // Only the flag and its notification change here; IsEnabled and the colors are
                // left untouched.
                OnPropertyChanged(nameof(IsDisabled));
            }
        }

        /// <summary>
        /// The explicit interface event forwards its handlers to Button.Clicked, so a subscriber
        /// holding only an ISelection gets the button's real clicks.
        /// </summary>
        event EventHandler ISelection.Clicked
        {
            add => base.Clicked += value;

            remove => base.Clicked -= value;
        }
    }
}
