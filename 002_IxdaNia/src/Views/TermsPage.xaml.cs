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

        Content = new VerticalStackLayout
        {
            Children = { checkboxRow, buttonRow, acceptanceFooter }
        };
    }

    private static BindingBase Translate(string name)
        => ((IMarkupExtension<BindingBase>)new TranslateExtension { Name = name }).ProvideValue(null);
}
