/*
 * Shows a page whose bindings use an injected view model.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class ValuePage : ContentPage
{
	public ValuePage(ValuePageViewModel valuePageViewModel)
	{
		// Assigned first, so XAML bindings find it as they are created.
		BindingContext = valuePageViewModel;
        InitializeComponent();
    }
}
