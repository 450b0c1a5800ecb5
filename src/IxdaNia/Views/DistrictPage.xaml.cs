/*
 * Page whose XAML binds to the view model passed into its constructor.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class DistrictPage : ContentPage
{
    public DistrictPage(SelectDistrictViewModel selectDistrictViewModel)
    {
        // Set before InitializeComponent so bindings see this context as they are created.
        BindingContext = selectDistrictViewModel;
        InitializeComponent();
    }
}
