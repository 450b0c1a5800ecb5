/*
 * Loads the district list for the start page and navigates to the terms page when the user gets
 * started.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;
using System.Collections.ObjectModel;

namespace IxdaNia.ViewModels;

public partial class ValuePageViewModel : BaseViewModel
{
    [ObservableProperty]
    ObservableCollection<CodeItem> districtList;


    private readonly IDataService dataService;
    public ValuePageViewModel(INavigationService navigationService, IDataService _dataService)
        : base(navigationService)
    {
        this.dataService = _dataService;
        // InitAsync is started without being awaited, so DistrictList stays null until
        // GetDistricts completes and the property change is raised.
        this.InitAsync();
    }

    public async void InitAsync()
    {
        List<CodeItem> districts = await dataService.GetDistricts();

        this.DistrictList = new ObservableCollection<CodeItem>(districts);
    }

    [RelayCommand]
    async Task GetStarted()
    {
        await navigationService.NavigateAsync("terms");
    }
}
