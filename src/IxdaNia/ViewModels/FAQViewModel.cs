/*
 * Shows the FAQ list, read once from the data service when the view model is built, and offers a
 * command that navigates to settings.
 */
using System;
namespace IxdaNia.ViewModels
{
    using CommunityToolkit.Mvvm.ComponentModel;
    using CommunityToolkit.Mvvm.Input;
    using IxdaNia.Models;
    using IxdaNia.Services;
    using System.Threading.Tasks;
    using IxdaNia.Resources.Resx;
    using System.Collections.Generic;

    public partial class FAQViewModel : BaseViewModel
    {
        [ObservableProperty]
        private List<FAQ> faqs;

        public FAQViewModel(INavigationService navigationService, IDataService dataService) : base(navigationService)
        {
            // Loaded only here, so the list does not refresh during the view model's lifetime.
            Faqs = dataService.GetFAQs();
        }

        [RelayCommand]
        async Task GoToSettings()
            => await navigationService.VerifyTokenNavigateAsync("settings");
    }
}
