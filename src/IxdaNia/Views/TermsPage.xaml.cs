using CommunityToolkit.Maui.Converters;
using IxdaNia.Localization;
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class TermsPage : ContentPage
{
	public TermsPage(TermsViewModel termsViewModel)
	{
		// Set before the layout is built, so its bindings resolve against this view model.
		BindingContext = termsViewModel;
		// The layout built in code is the page.
		BuildLayout();
	}

    private void BuildLayout()
    {
        // The path resolves against the page's BindingContext, so that context must expose
        // FlowDirectionManager; child views inherit the resulting direction.
        this.SetBinding(FlowDirectionProperty, "FlowDirectionManager.FlowDirection");

        var acceptCheckBox = new CheckBox();
        var agreeLabel = new Label();
        agreeLabel.SetBinding(Label.TextProperty, Translate("TermsPageAgreeLabel"));
        // IsChecked binds two-way by default, so ticking the box writes back to the view model.
        acceptCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(TermsViewModel.IsChecked));

        var checkboxRow = new HorizontalStackLayout
        {
            Children = { acceptCheckBox, agreeLabel }
        };
        checkboxRow.SetBinding(IsVisibleProperty, nameof(TermsViewModel.IsCheckboxVisible));

        var continueButton = new Button();
        continueButton.SetBinding(Button.TextProperty, Translate("ContinueButtonLabel"));
        continueButton.SetBinding(Button.CommandProperty, nameof(TermsViewModel.ContinueCommand));

        var backButton = new Button();
        backButton.SetBinding(Button.TextProperty, Translate("BackButtonLabel"));
        backButton.SetBinding(Button.CommandProperty, nameof(TermsViewModel.BackToSettingsCommand));
        // Back leads to settings, so it shows only where the page was opened from there.
        backButton.SetBinding(IsVisibleProperty, nameof(TermsViewModel.IsCheckboxVisible), converter: new InvertedBoolConverter());

        var buttonRow = new VerticalStackLayout
        {
            Children = { backButton }
        };

        // The acceptance part: Continue, for the acceptance flow only.
        var acceptanceFooter = new ContentView { Content = continueButton };
        // Shares the checkbox row's visibility source, so both show and hide together.
        acceptanceFooter.SetBinding(IsVisibleProperty, nameof(TermsViewModel.IsCheckboxVisible));

        var titleLabel = new Label();
        titleLabel.SetBinding(Label.TextProperty, Translate("TermsPageTitleLabel"));
        titleLabel.SetDynamicResource(StyleProperty, "Headline");

        // The terms text, shown on both routes; section titles stand out from their text.
        var termsText = new VerticalStackLayout();
        foreach (var key in TermsTextKeys)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, Translate(key));
            if (key.Contains("Title"))
                label.SetDynamicResource(StyleProperty, "SemiBoldLabel");
            termsText.Add(label);
        }

        // The title stays on top, the text scrolls, and the box and buttons stay below it.
        var layout = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }
        };
        layout.Add(titleLabel, 0, 0);
        layout.Add(new ScrollView { Content = termsText }, 0, 1);
        layout.Add(new VerticalStackLayout
        {
            Children = { checkboxRow, buttonRow, acceptanceFooter }
        }, 0, 2);
        Content = layout;
    }

    // The keys of the terms text, in the order of the old version's settings terms page.
    private static readonly string[] TermsTextKeys =
    [
        "TermsPagePleaseRead", "TermsPageParagraph1", "TermsPageParagraph2",
        .. Sections("TermsPageParagraph", 3, 8), "TermsPageParagraphItalic", .. Sections("TermsPageParagraph", 9, 15),
        .. Sections("TermsPageBoldParagraph", 1, 3), .. Sections("TermsPageParagraph", 16, 21)
    ];

    // A title key and a text key for each numbered section from first to last.
    private static IEnumerable<string> Sections(string prefix, int first, int last)
        => Enumerable.Range(first, last - first + 1).SelectMany(number => new[] { $"{prefix}Title{number}", $"{prefix}Text{number}" });

    private static BindingBase Translate(string name)
        => new TranslateExtension { Name = name }.ProvideValue(null);
}
