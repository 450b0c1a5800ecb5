/*
 * Shows a XAML page whose bindings resolve against the caller-supplied view model.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class ProcessPage : ContentPage
{
	public ProcessPage(BaseViewModel baseViewModel)
	{
		BindingContext = baseViewModel;
		InitializeComponent();
	}
}
