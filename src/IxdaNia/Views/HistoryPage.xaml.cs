/*
 * Page code-behind that binds its XAML to an injected history view model.
 */
using IxdaNia.ViewModels;
namespace IxdaNia.Views;
public partial class HistoryPage : ContentPage
{
    public HistoryPage(HistoryViewModel historyViewModel)
    {
        BindingContext = historyViewModel;
        InitializeComponent();
    }
}
