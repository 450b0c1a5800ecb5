/*
 * A page that shows a view model built from the given user info, and whose back button swaps the
 * app's main page for the district selection page, passing the same user info along.
 */
using IxdaNia.Controls;
using IxdaNia.Models;
using IxdaNia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDocCategory : ContentPage
    {
        private UserInfo UserInfo { get; set; } = new UserInfo();

        public SelectDocCategory(UserInfo userInfo)
        {
            InitializeComponent();
            // This stored reference is what the back button hands to the district page.
            UserInfo = userInfo;
            BindingContext = new SelectDocCategoryViewModel(userInfo);
        }

        void BackButton_Clicked(object sender, EventArgs e)
        {
            // Assigning MainPage replaces the whole root page instead of popping a navigation
            // stack.
            Application.Current.MainPage = new SelectDistrict(UserInfo);
        }
    }
}
