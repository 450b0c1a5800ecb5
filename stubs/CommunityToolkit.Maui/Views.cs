// Stand-in for CommunityToolkit.Maui's Expander and MaskedBehavior.
using System.Text;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Views
{
    /// <summary>A header that shows or hides its content when tapped, then runs Command.</summary>
    [ContentProperty(nameof(Content))]
    public class Expander : VerticalStackLayout
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (bindable, _, newValue) => ((Expander)bindable).body.IsVisible = (bool)newValue);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Expander));

        readonly ContentView header = new();
        readonly ContentView body = new() { IsVisible = false };

        public Expander()
        {
            header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnHeaderTapped) });
            Add(header);
            Add(body);
        }

        public View Header { get => header.Content; set => header.Content = value; }

        public View Content { get => body.Content; set => body.Content = value; }

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        void OnHeaderTapped()
        {
            IsExpanded = !IsExpanded;
            // The command gets null here. The toolkit's Expander passes its CommandParameter,
            // which this stub lacks.
            if (Command?.CanExecute(null) == true)
                Command.Execute(null);
        }
    }
}

namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>Places the Mask's literal characters while typing; each X takes one typed character.</summary>
    public class MaskedBehavior : Behavior<InputView>
    {
        public string Mask { get; set; } = "";

        protected override void OnAttachedTo(InputView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(InputView bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnTextChanged;
        }

        void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue) || string.IsNullOrEmpty(Mask))
                return;

            var typed = new Queue<char>(e.NewTextValue.Where(c => c == 'X' || !Mask.Contains(c)));
            var masked = new StringBuilder();
            foreach (var maskChar in Mask)
            {
                if (typed.Count == 0)
                    break;
                masked.Append(maskChar == 'X' ? typed.Dequeue() : maskChar);
            }

            if (masked.ToString() != e.NewTextValue)
                ((InputView)sender!).Text = masked.ToString();
        }
    }
}
