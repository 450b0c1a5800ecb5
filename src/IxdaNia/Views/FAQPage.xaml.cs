/*
 * Displays the FAQ page, taking its injected view model as its binding context.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;
public partial class FAQPage : ContentPage
{
    public FAQPage(FAQViewModel faqViewModel)
    {
        BindingContext = faqViewModel;
        InitializeComponent();
    }
}
