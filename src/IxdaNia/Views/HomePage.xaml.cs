/*
 * Page whose XAML bindings resolve against an injected HomeViewModel.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class HomePage : ContentPage
{
	public HomePage(HomeViewModel homeViewModel)
	{
		// Set before InitializeComponent so XAML elements inherit it when created.
		BindingContext = homeViewModel;
		InitializeComponent();
	}
}
