/*
 * Exposes the district list loaded from the local database when the view model is constructed,
 * raising a change notification only when a different list is assigned.
 */
using System.Collections.ObjectModel;
using IxdaNia.Models;
using IxdaNia.ViewModels;

namespace IxdaNia.Views
{
    public class ValuePageViewModel : ViewModelBase
    {
        private ObservableCollection<DistrictInfo> districtList;
        public ObservableCollection<DistrictInfo> DistrictList
        {
            get { return districtList; }
            set
            {
                // ObservableCollection uses reference equality here, so assigning the same
                // instance again raises nothing.
                if (Equals(districtList, value))
                    return;
                districtList = value;
                OnPropertyChanged("DistrictList");
            }
        }

        public ValuePageViewModel()
        {
            DistrictList = App.Database.GetDistrictInfo();
        }
    }
}
