/*
 * Content page whose bindings use a view model passed into its constructor.
 */
using IxdaNia.ViewModels;


namespace IxdaNia.Views;

public partial class DataEntryCase : ContentPage
{
    public DataEntryCase(DataEntryCaseViewModel dataEntryCaseViewModel)
    {
        // Set before InitializeComponent, so XAML bindings already see the view model.
        BindingContext = dataEntryCaseViewModel;
        InitializeComponent();        
    }
}
