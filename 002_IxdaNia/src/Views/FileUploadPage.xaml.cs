namespace IxdaNia.Views;

#region Using Statements

using IxdaNia.Constants;
using IxdaNia.ViewModels;

#endregion

public partial class FileUploadPage : ContentPage
{
    #region Constructors

    public FileUploadPage(FileUploadViewModel viewModel)
	{
		InitializeComponent();
        // Hides the Shell back button, as the XAML BackButtonBehavior also does.
        Shell.SetBackButtonBehavior(this, new BackButtonBehavior { IsVisible = false });
        BindingContext = viewModel;
		// The path resolves against the view model, so FlowDirectionManager must exist on it.
		this.SetBinding(VisualElement.FlowDirectionProperty, "FlowDirectionManager.FlowDirection");
    }

    #endregion
}
