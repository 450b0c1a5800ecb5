/*
 * Supplies the page's no-argument constructor, which only builds the content declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using IxdaNia.Data;
using IxdaNia.ViewModels;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCaseAttribute : ContentPage
    {
        public EditCaseAttribute()
        {
            // Builds the controls from the XAML, which the XamlCompilation attribute compiles at
            // build time.
            InitializeComponent();
        }

    }
}
