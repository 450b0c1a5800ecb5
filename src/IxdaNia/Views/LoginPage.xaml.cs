/*
 * Login page whose XAML bindings resolve against the supplied login view model.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class LoginPage : ContentPage
{
    public LoginPage(LoginViewModel loginViewModel)
    {
        BindingContext = loginViewModel;

        InitializeComponent();
    }
}
