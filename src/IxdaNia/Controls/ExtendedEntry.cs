/*
 * Extends the Xamarin.Forms Entry with three bindable properties: an error-border flag, the colour
 * for that border, and a command. Each CLR wrapper reads through GetValue. When code sets a
 * different value, the wrapper writes through SetValue and then raises a change notification; an
 * equal value returns early.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace IxdaNia.Controls
{
    public class ExtendedEntry : Entry
    {
        /// <summary>
        /// Defaults to false with a one-way binding, so the error border starts hidden and the
        /// bound source drives it.
        /// </summary>
        public static readonly BindableProperty IsBorderErrorVisibleProperty = BindableProperty.Create("IsBorderErrorVisible", typeof(bool), typeof(ExtendedEntry), false, BindingMode.OneWay);

        public bool IsBorderErrorVisible
        {
            get => (bool)GetValue(IsBorderErrorVisibleProperty);
            set
            {
                if (IsBorderErrorVisible == value)
                    return;

                SetValue(IsBorderErrorVisibleProperty, value);
                OnPropertyChanged(nameof(IsBorderErrorVisible));
            }
        }

        /// <summary>
        /// Defaults to Transparent, so nothing shows until a colour is given.
        /// </summary>
        public static readonly BindableProperty BorderErrorColorProperty = BindableProperty.Create("BorderErrorColor", typeof(Color), typeof(ExtendedEntry), Color.Transparent, BindingMode.OneWay);

        public Color BorderErrorColor
        {
            get => (Color)GetValue(BorderErrorColorProperty);
            set
            {
                if (BorderErrorColor == value)
                    return;

                SetValue(BorderErrorColorProperty, value);
                OnPropertyChanged(nameof(BorderErrorColor));
            }
        }

        /// <summary>
        /// Two-way with a null default, so a command assigned on the control can also flow back to
        /// the bound source.
        /// </summary>
        public static readonly BindableProperty TextChangedCommandProperty =
            BindableProperty.Create("TextChangedCommand", typeof(ICommand), typeof(ExtendedEntry), null, BindingMode.TwoWay);

        public ICommand TextChangedCommand
        {
            get => (ICommand)GetValue(TextChangedCommandProperty);
            set
            {
                if (Equals(TextChangedCommand, value))
                    return;

                SetValue(TextChangedCommandProperty, value);
                OnPropertyChanged(nameof(TextChangedCommand));
            }
        }
    }
}
