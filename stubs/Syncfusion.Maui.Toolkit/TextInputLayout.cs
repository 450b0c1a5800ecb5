// Stand-in for the Syncfusion.Maui.Toolkit package, which needs a paid licence and is not used here:
// only the members IxdaNia's XAML sets, written from its callers.
namespace Syncfusion.Maui.Toolkit.Hosting
{
    public static class AppHostBuilderExtensions
    {
        /// <summary>Nothing to set up on a device without platform handlers.</summary>
        public static MauiAppBuilder ConfigureSyncfusionToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace Syncfusion.Maui.Toolkit.TextInputLayout
{
    /// <summary>Frames an input view with an optional trailing view, a help text and an error text
    /// that shows while HasError.</summary>
    [ContentProperty(nameof(Content))]
    public class SfTextInputLayout : VerticalStackLayout
    {
        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false,
            propertyChanged: (bindable, _, _) => ((SfTextInputLayout)bindable).UpdateLabels());

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(SfTextInputLayout), "",
            propertyChanged: (bindable, _, _) => ((SfTextInputLayout)bindable).UpdateLabels());

        public static readonly BindableProperty HelpTextProperty = BindableProperty.Create(nameof(HelpText), typeof(string), typeof(SfTextInputLayout), "",
            propertyChanged: (bindable, _, _) => ((SfTextInputLayout)bindable).UpdateLabels());

        readonly ContentView content = new();
        readonly ContentView trailing = new();
        readonly Label helpLabel = new() { IsVisible = false };
        readonly Label errorLabel = new() { IsVisible = false, TextColor = Colors.Red };

        public SfTextInputLayout()
        {
            Add(content);
            Add(trailing);
            Add(helpLabel);
            Add(errorLabel);
        }

        public View Content { get => content.Content; set => content.Content = value; }

        public View TrailingView { get => trailing.Content; set => trailing.Content = value; }

        public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }

        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }

        public string HelpText { get => (string)GetValue(HelpTextProperty); set => SetValue(HelpTextProperty, value); }

        /// <summary>Keeps the room of the help and error lines even while both are empty.</summary>
        public bool ReserveSpaceForAssistiveLabels { get; set; }

        void UpdateLabels()
        {
            errorLabel.Text = ErrorText;
            errorLabel.IsVisible = HasError;
            helpLabel.Text = HelpText;
            helpLabel.IsVisible = !HasError && !string.IsNullOrEmpty(HelpText);
        }
    }
}
