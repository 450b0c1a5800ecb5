/*
 * Page that takes its view model through the constructor and binds the XAML UI to it.
 */
using CommunityToolkit.Maui.Behaviors;
using IxdaNia.ViewModels;

using System.ComponentModel.DataAnnotations;

namespace IxdaNia.Views;

public partial class DataEntryIdentity : ContentPage
{
    public DataEntryIdentity(DataEntryIdentityViewModel dataEntryIdentityViewModel)
    {
        // Set before InitializeComponent, so bindings resolve against the view model as elements
        // are built.
        BindingContext = dataEntryIdentityViewModel;

        InitializeComponent();
    }
}
