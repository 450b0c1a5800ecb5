/*
 * Settings detail page; its content comes entirely from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WelcomePageDetail : ContentPage
	{
		public WelcomePageDetail()
		{
			InitializeComponent();
		}
	}
}
