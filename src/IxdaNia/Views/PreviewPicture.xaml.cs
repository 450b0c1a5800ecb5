/*
 * Code-behind for a page that previews a captured image: it loads the XAML, prompts the user to
 * check readability, then binds a view model built from the image, user, gallery and navigation.
 */
using IxdaNia.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreviewPicture : ContentPage
    {
        public PreviewPicture(byte[] orgImage, Guid img, ObservableCollection<Models.GalleryImage> images, Models.UserInfo userinfo)
        {
            InitializeComponent();
            
            // The returned task is not awaited, so binding proceeds while the alert is open.
            DisplayAlert("Title", "Please zoom in and verify that the page is readable." , "OKAY");
            // The top page of the main navigation stack is cast to TakePicture; an empty stack
            // passes null, another page type throws.
            BindingContext = new PreviewPictureViewModel(orgImage, userinfo, img, images, Navigation, (TakePicture)Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault());
                
        }
    }
}
