/*
 * A content page whose XAML bindings read from the view model passed to its constructor.
 */
using IxdaNia.ViewModels;

namespace IxdaNia.Views;

public partial class PreviewPhotoModal : ContentPage
{
    public PreviewPhotoModal(FileUploadViewModel fileUploadViewModel) {
        // Set before InitializeComponent, so bindings find their source as the XAML loads.
        BindingContext = fileUploadViewModel;
        InitializeComponent();
    }
}
