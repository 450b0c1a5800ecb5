using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class TermsPage : ContentPage
{
	public TermsPage(TermsViewModel termsViewModel)
	{
		// Set before InitializeComponent so XAML bindings resolve against this view model.
		BindingContext = termsViewModel;
		this.InitializeComponent();
	}
}
