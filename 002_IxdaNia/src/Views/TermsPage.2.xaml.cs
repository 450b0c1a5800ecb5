using IxdaNia.ViewModels;
using IxdaNia.Services;
using IxdaNia.Views;

namespace IxdaNia.Views;

/// <summary>
/// Terms acceptance page
/// </summary>
public partial class TermsPage : ContentPage
{
    public TermsPage()
    {
        InitializeComponent();
        // Runs after InitializeComponent, so the Content assigned below replaces any content
        // loaded from XAML.
        BuildLayout();
    }

    private void BuildLayout()
    {
        // The path resolves against the page's BindingContext, so that context must expose
        // FlowDirectionManager; child views inherit the resulting direction.
        this.SetBinding(FlowDirectionProperty, "FlowDirectionManager.FlowDirection");

        var acceptCheckBox = new CheckBox();
        // IsChecked binds two-way by default, so ticking the box writes back to the view model.
        acceptCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(TermsViewModel.IsChecked));

        var checkboxRow = new HorizontalStackLayout
        {
            Children = { acceptCheckBox }
        };
        checkboxRow.SetBinding(IsVisibleProperty, nameof(TermsViewModel.IsCheckboxVisible));

        var continueButton = new Button();
        continueButton.SetBinding(Button.CommandProperty, nameof(TermsViewModel.ContinueCommand));

        var backButton = new Button();
        backButton.SetBinding(Button.CommandProperty, nameof(TermsViewModel.BackToSettingsCommand));

        var buttonRow = new VerticalStackLayout
        {
            Children = { continueButton, backButton }
        };

        var acceptanceFooter = new ContentView();
        // Shares the checkbox row's visibility source, so both show and hide together.
        acceptanceFooter.SetBinding(IsVisibleProperty, nameof(TermsViewModel.IsCheckboxVisible));

        Content = new VerticalStackLayout
        {
            Children = { checkboxRow, buttonRow, acceptanceFooter }
        };
    }
}
