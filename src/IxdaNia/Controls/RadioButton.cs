/*
 * Builds a Xamarin.Forms radio button as a one-row grid, with an empty and a filled circle image
 * stacked in an auto-width column and a label in a star column. The checked state lives only in
 * the filled image's visibility, and most public properties read and write a child view's property
 * directly. Each bindable property's change callback writes back through the matching CLR setter,
 * whose equality guard stops repeat work. A tap toggles the state unless the button is disabled,
 * then raises Clicked and runs ClickCommand. Tapping a checked button unchecks it, and nothing in
 * this class unchecks other buttons.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace IxdaNia.Controls
{
    public class RadioButton : Grid
    {
        public event System.EventHandler Clicked;

        /// <summary>
        /// A binding that sets true runs this callback, which calls the IsChecked setter; that
        /// setter's SetValue then passes the same value, so the callback does not fire a second
        /// time.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create("IsChecked", typeof(bool), typeof(RadioButton), default(bool), BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).IsChecked = (bool)nv);

        /// <summary>
        /// Of all the setters, only IsChecked writes back to its bindable property; the others
        /// change only the child view and raise a change notification.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(RadioButton), "", BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).Text = (string)nv);

        /// <summary>
        /// The 20.0 defaults here and below are what GetValue reports, but a default does not run
        /// the change callback, so the label and images keep their own sizes until a different
        /// value is set.
        /// </summary>
        public static readonly BindableProperty TextFontSizeProperty =
            BindableProperty.Create("TextFontSize", typeof(double), typeof(RadioButton), 20.0, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).TextFontSize = (double)nv);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create("TextColor", typeof(Color), typeof(RadioButton), Color.Default, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).TextColor = (Color)nv);

        public static readonly BindableProperty ImgEmptyHeightRequestProperty =
            BindableProperty.Create("ImgEmptyHeightRequest", typeof(double), typeof(RadioButton), 20.0, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).ImgEmptyHeightRequest = (double)nv);

        public static readonly BindableProperty ImgEmptyWidthRequestProperty =
            BindableProperty.Create("ImgEmptyWidthRequest", typeof(double), typeof(RadioButton), 20.0, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).ImgEmptyWidthRequest = (double)nv);

        public static readonly BindableProperty ImgFilledHeightRequestProperty =
            BindableProperty.Create("ImgFilledHeightRequest", typeof(double), typeof(RadioButton), 20.0, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).ImgFilledHeightRequest = (double)nv);

        public static readonly BindableProperty ImgFilledWidthRequestProperty =
            BindableProperty.Create("ImgFilledWidthRequest", typeof(double), typeof(RadioButton), 20.0, BindingMode.TwoWay, propertyChanged: (bo, ov, nv) => (bo as RadioButton).ImgFilledWidthRequest = (double)nv);
        
        private Image imgEmpty;

        private Image imgFilled;

        private Label lblText;

        /// <summary>
        /// A plain field rather than a bindable property, so it can be set from code but not bound.
        /// </summary>
        private bool _isDisabled;

        private ICommand _clickCommand;

        private object _commandParameter;

        /// <summary>
        /// Passed to ClickCommand when CommandParameter is null, and set from the constructor
        /// arguments.
        /// </summary>
        private object _value;

        public static readonly BindableProperty ClickCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(ClickCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(RadioButton),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bo, ov, nv) => (bo as RadioButton).ClickCommand = (ICommand)nv);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                propertyName: nameof(CommandParameter),
                returnType: typeof(object),
                declaringType: typeof(RadioButton),
                defaultValue: default(object),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bo, ov, nv) => (bo as RadioButton).CommandParameter = nv);

        public RadioButton()
        {
            var imgEmptyOption = new Image()
            {
                Source = "radiobuttonunchecked.png",
            };
            // Both images get the same margin and alignment so they overlap exactly in their
            // shared cell; the 15-unit bottom margin spaces stacked buttons apart.
            imgEmptyOption.Margin = new Thickness(0, 0, 2, 15);
            imgEmptyOption.VerticalOptions = LayoutOptions.StartAndExpand;
            imgEmpty = imgEmptyOption;

            // The filled image starts hidden, so an unchecked button shows the empty circle and
            // IsChecked reads false until it is set.
            var imgCheckedOption = new Image()
            {
                Source = "radiobuttonchecked.png",
                IsVisible = false,
            };
            imgCheckedOption.Margin = new Thickness(0, 0, 2, 15);
            imgCheckedOption.VerticalOptions = LayoutOptions.StartAndExpand;
            imgFilled = imgCheckedOption;

            Label label = new Label();
            label.Margin = new Thickness(0, 0, 0, 15);
            label.HorizontalOptions = LayoutOptions.StartAndExpand;
            label.HorizontalTextAlignment = TextAlignment.Start;
            lblText = label;

            // The auto column sizes to the circle image and the star column gives the label the
            // remaining width.
            RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto});
            ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });

            Children.Add(imgEmpty, 0, 0);
            // Added after the empty image in the same cell, so when visible the filled circle
            // draws over the empty one.
            Children.Add(imgFilled, 0, 0);
            Children.Add(lblText, 1, 0);

            // Attached to the whole grid, so tapping the label toggles the button as well as
            // tapping the circle.
            GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(Tapped) });
        }

        /// <summary>
        /// The display text is read by reflection: for a value whose Name property is "Red" and
        /// displayMember "Name", the label shows "Red".
        /// </summary>
        public RadioButton(object value, string displayMember, bool isChecked = false) : this()
        {
            Value = value;
            IsChecked = isChecked;

            string text = !string.IsNullOrEmpty(displayMember) ? value.GetType().GetProperty(displayMember)?.GetValue(value)?.ToString() : value.ToString();
            // A missing property or a null property value gives null text, which falls back to a
            // single space.
            lblText.Text = text ?? " ";
        }

        /// <summary>
        /// The text doubles as Value, so a command with no CommandParameter receives this string.
        /// </summary>
        public RadioButton(string text, bool isChecked=false) : this()
        {
            Value = text;
            lblText.Text = text;
            IsChecked = isChecked;
        }

        public ICommand ClickCommand
        {
            get => _clickCommand;
            set
            {
                // Skipping equal values avoids raising a change notification when a two-way
                // binding echoes the same command back.
                if (Equals(_clickCommand, value)) 
                    return;

                _clickCommand = value;
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => _commandParameter;
            set
            {
                if (Equals(_commandParameter, value))
                    return;

                _commandParameter = value;
                OnPropertyChanged();
            }
        }

        public object Value
        {
            get => _value;
            set
            {
                if (Equals(_value, value)) 
                    return;

                _value = value;
                OnPropertyChanged();
            }
        }

        public bool IsChecked
        {
            // Reading visibility keeps the state and the shown image from ever disagreeing.
            get => imgFilled.IsVisible;
            set
            {
                if (IsChecked == value) 
                    return;

                imgFilled.IsVisible = value;
                // Pushes tap-driven changes into the bindable property so a two-way binding on
                // IsChecked sees them.
                SetValue(IsCheckedProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsDisabled
        {
            get => _isDisabled;
            set
            {
                if (_isDisabled == value) 
                    return;

                _isDisabled = value;
                OnPropertyChanged();
                // Disabling only dims the control to 60 percent opacity and blocks taps in Tapped;
                // IsChecked can still be set from code or a binding.
                Opacity = value ? 0.6 : 1.0;
            }
        }

        public string Text
        {
            get => lblText.Text;
            set
            {
                // Ordinal comparison treats two nulls as equal and differs on case, so "yes"
                // replacing "Yes" still updates the label.
                if (string.Equals(Text, value, System.StringComparison.Ordinal)) 
                    return;

                lblText.Text = value;
                OnPropertyChanged();
            }
        }

        public double TextFontSize
        {
            get => lblText.FontSize;
            set
            {
                // Exact double comparison, so only an identical size skips the update.
                if (TextFontSize == value) 
                    return;

                lblText.FontSize = value;
                OnPropertyChanged();
            }
        }

        public Color TextColor
        {
            get => lblText.TextColor;
            set
            {
                if (TextColor == value) 
                    return;

                lblText.TextColor = value;
                OnPropertyChanged();
            }
        }

        public double ImgEmptyHeightRequest
        {
            get => imgEmpty.HeightRequest;
            set
            {
                if (ImgEmptyHeightRequest == value) 
                    return;

                imgEmpty.HeightRequest = value;
                OnPropertyChanged();
            }
        }

        public double ImgEmptyWidthRequest
        {
            get => imgEmpty.WidthRequest;
            set
            {
                if (ImgEmptyWidthRequest == value) 
                    return;

                imgEmpty.WidthRequest = value;
                OnPropertyChanged();
            }
        }

        public double ImgFilledHeightRequest
        {
            get => imgFilled.HeightRequest;
            set
            {
                if (ImgFilledHeightRequest == value) 
                    return;

                imgFilled.HeightRequest = value;
                OnPropertyChanged();
            }
        }

        public double ImgFilledWidthRequest
        {
            get => imgFilled.WidthRequest;
            set
            {
                if (ImgFilledWidthRequest == value) 
                    return;

                imgFilled.WidthRequest = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Toggles first, so Clicked handlers and the command already see the new IsChecked value.
        /// </summary>
        void Tapped()
        {
            if (IsDisabled)
                return;

            IsChecked = !IsChecked;

            Clicked?.Invoke(this, new System.EventArgs());
            // With CommandParameter null and Value "Yes", Execute receives "Yes"; CanExecute is
            // not called before it runs.
            ClickCommand?.Execute(CommandParameter ?? Value);
        }
    }
}
