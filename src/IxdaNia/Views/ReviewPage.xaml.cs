/*
 * Shows the review page, binding its XAML to the view model passed in.
 */
namespace IxdaNia.Views;

using IxdaNia.ViewModels;

public partial class ReviewPage : ContentPage
{
    public ReviewPage(ReviewViewModel reviewViewModel)
    {
        // Set before InitializeComponent so the XAML bindings resolve against it as they are
        // created.
        this.BindingContext = reviewViewModel;
        InitializeComponent();
	}
}
