/*
 * Two controls that open a bindable Url with the platform launcher: one runs it as a button
 * command, the other on a tap of underlined text.
 */
namespace IxdaNia.Controls
{
    /// <summary>A button that opens its Url in the browser.</summary>
    public class LinkButton : Button
    {
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(nameof(Url), typeof(string), typeof(LinkButton));

        public LinkButton()
        {
            // The lambda reads Url when tapped, not when built, so a Url that is bound or changed
            // later is the one opened.
            Command = new Command(async () => await Launcher.Default.OpenAsync(Url));
        }

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }

    /// <summary>A text that opens its Url in the browser when tapped.</summary>
    public class LinkLabel : Label
    {
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(nameof(Url), typeof(string), typeof(LinkLabel));

        public LinkLabel()
        {
            TextDecorations = TextDecorations.Underline;
            // Reads Url at tap time, as LinkButton does; the underline above marks the text as
            // tappable.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await Launcher.Default.OpenAsync(Url)) });
        }

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }
}
