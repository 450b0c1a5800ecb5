/*
 * Loads the user's upload history once, when the view model is built, and exposes it together with
 * loading and empty-state flags; Back navigates to the home route.
 */
using System.Collections.ObjectModel;
using Microsoft.IdentityModel.Tokens;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;

namespace IxdaNia.ViewModels;

public partial class HistoryViewModel : BaseViewModel
{
    private readonly IDataService dataService;

    [ObservableProperty]
    private ObservableCollection<HistoryInfo> subHistoryList;

    [ObservableProperty]
    private bool noHistory;

    [ObservableProperty]
    private bool isLoading;

    public HistoryViewModel(INavigationService navigationService, IDataService _dataService) : base(navigationService)
    {
        dataService = _dataService;
        GetUserUploadHistory();
    }

    /// <summary>
    /// async void lets the constructor start the load without awaiting it. Every exception is
    /// caught here, so a failed load shows the empty state and clears IsLoading.
    /// </summary>
    private async void GetUserUploadHistory()
    {
        try
        {
            IsLoading = true;
            var historyInfo = await dataService.GetHistory();

            if (historyInfo.Count == 0)
            {
                // SubHistoryList stays unset for an empty history; only NoHistory changes.
                NoHistory = true;
            }
            else
            {
                SubHistoryList = new ObservableCollection<HistoryInfo>(historyInfo);
            }

            IsLoading = false;
        }
        catch
        {
            NoHistory = true;
            IsLoading = false;
        }
    }

    [RelayCommand]
    async Task Back()
    {
        await navigationService.VerifyTokenNavigateAsync("home");
    }
}
