/*
 * Builds the upload failure page and binds it to the view model passed to its constructor.
 */
using IxdaNia.Models;
using IxdaNia.Services;
using IxdaNia.ViewModels;
using Plugin.StoreReview;

namespace IxdaNia.Views;

public partial class UploadFailurePage : ContentPage
{
	public UploadFailurePage(UploadFailureViewModel uploadFailureViewModel)
	{
        // Assigned before InitializeComponent, so the page's XAML bindings resolve against this
        // view model.
        BindingContext = uploadFailureViewModel;
        
		InitializeComponent();
	}
}
