using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class EditPage : ContentPage
    {
        public EditPage(EditViewModel caseAttributeViewModel)
        {
            // BindingContext is set before InitializeComponent, so XAML bindings resolve against
            // this view model.
            BindingContext = caseAttributeViewModel;   //設定BindingContext to caseAttributeViewModel
            InitializeComponent();
        }
    }
