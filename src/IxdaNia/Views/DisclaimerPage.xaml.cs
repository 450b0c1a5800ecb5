/*
 * Builds the disclaimer page, bound to the injected view model.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class DisclaimerPage
{
    public DisclaimerPage(DisclaimerViewModel disclaimerViewModel)
    {
		// Set before InitializeComponent, so XAML bindings start with this view model.
		BindingContext = disclaimerViewModel;
        InitializeComponent();
	}
}
