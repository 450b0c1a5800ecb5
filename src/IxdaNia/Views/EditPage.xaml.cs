/*
 * Builds the edit form in code, binding every control to a property path on the EditViewModel held
 * as binding context. Validated entries bind to a ".Value" sub-property and turn red on
 * ".HasError"; pickers bind their list and selection; buttons bind commands. Page flow direction
 * tracks the view model's FlowDirectionManager, refreshed each time the page appears.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class EditPage : ContentPage
    {
        public EditPage(EditViewModel editViewModel)
        {
            BindingContext = editViewModel;
            InitializeComponent();
        }

    // Override OnAppearing to update RTL flow direction when the page appears
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext is EditViewModel viewModel)
        {
            viewModel.FlowDirectionManager.UpdateFlowDirection();
        }
    }

    private void InitializeComponent()
    {
        this.SetBinding(FlowDirectionProperty, "FlowDirectionManager.FlowDirection");

        var layout = new VerticalStackLayout
        {
            Padding = new Thickness(20),
            Spacing = 10
        };

        layout.Children.Add(CreateValidatedEntry("FirstName", "First Name"));
        layout.Children.Add(CreateValidatedEntry("LastName", "Last Name"));

        layout.Children.Add(CreatePicker("District", "DistrictList", "SelectedDistrict"));
        layout.Children.Add(CreatePicker("Program", "ProgramList", "SelectedProgram"));
        layout.Children.Add(CreatePicker("Document Category", "DocCategoryList", "SelectedDocCategory"));

        layout.Children.Add(CreateValidatedEntry("Ssn", "SSN"));
        layout.Children.Add(CreateValidatedEntry("Cin", "CIN"));

        var caseNumberEntry = new Entry { Placeholder = "Case Number" };
        caseNumberEntry.SetBinding(Entry.TextProperty, "CaseNumber.Value");
        layout.Children.Add(caseNumberEntry);

        layout.Children.Add(CreateValidatedEntry("Dob", "Date of Birth"));
        layout.Children.Add(CreateValidatedEntry("Phone", "Phone"));

        var cancelButton = new Button { Text = "Cancel" };
        cancelButton.SetBinding(Button.CommandProperty, "CancelCommand");

        var continueButton = new Button { Text = "Continue" };
        continueButton.SetBinding(Button.CommandProperty, "ContinueCommand");

        var buttons = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            ColumnSpacing = 10
        };
        buttons.Add(cancelButton, 0, 0);
        buttons.Add(continueButton, 1, 0);
        layout.Children.Add(buttons);

        Content = new ScrollView { Content = layout };
    }

    private static Entry CreateValidatedEntry(string propertyName, string placeholder)
    {
        var entry = new Entry { Placeholder = placeholder };
        entry.SetBinding(Entry.TextProperty, propertyName + ".Value");

        // The red text applies only while HasError is true; once it turns false, the trigger's
        // setter is undone.
        var errorTrigger = new DataTrigger(typeof(Entry))
        {
            Binding = new Binding(propertyName + ".HasError"),
            Value = true
        };
        errorTrigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Colors.Red });
        entry.Triggers.Add(errorTrigger);

        return entry;
    }

    private static Picker CreatePicker(string title, string itemsPath, string selectedPath)
    {
        var picker = new Picker { Title = title };
        picker.SetBinding(Picker.ItemsSourceProperty, itemsPath);
        picker.SetBinding(Picker.SelectedItemProperty, selectedPath);
        return picker;
    }
}
