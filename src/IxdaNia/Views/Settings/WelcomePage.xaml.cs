/*
 * Hosts the settings menu beside a detail pane and shows the chosen entry's page there.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WelcomePage : MasterDetailPage
	{
		public WelcomePage()
		{
			InitializeComponent();

			MasterPage.ListView.ItemSelected += ListView_ItemSelected;
		}

		private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = e.SelectedItem as WelcomePageMenuItem;
			if (item == null)
				return;

			// TargetType must be a Page with a public parameterless constructor, or creation or
			// the cast throws.
			var page = (Page)Activator.CreateInstance(item.TargetType);
			page.Title = item.Title;

			Detail = new NavigationPage(page);
			IsPresented = false;

			// Clearing lets the same entry be chosen again.
			MasterPage.ListView.SelectedItem = null;
		}
	}
}
