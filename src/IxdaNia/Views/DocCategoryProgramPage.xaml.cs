/*
 * Shows a XAML page whose bindings resolve against the view model passed to its constructor.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class DocCategoryProgramPage : ContentPage
{
	public DocCategoryProgramPage(SelectDocCategoryViewModel selectDocCategoryViewModel)
	{
		InitializeComponent();
        BindingContext = selectDocCategoryViewModel;
    }
}
