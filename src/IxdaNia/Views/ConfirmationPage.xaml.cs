/*
 * Page bound to the view model passed into its constructor.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;
using Microsoft.Maui.Controls;

public partial class ConfirmationPage : ContentPage
{
	public ConfirmationPage(ConfirmationViewModel confirmationViewModel)
	{
		// Assigned before the XAML loads, so its bindings resolve against it straight away.
		BindingContext = confirmationViewModel;
		InitializeComponent();
	}
}
