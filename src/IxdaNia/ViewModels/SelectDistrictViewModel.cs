/*
 * Lets the user choose a district for the pending submission, either from a list loaded at
 * construction or by typing a search. Two change handlers keep the selected district and the
 * search text in step, and the canTextFilter and canSelectFilter flags stop each handler from
 * re-triggering the other. Continue writes the chosen district to the upload service and to
 * preferences, then moves to the category route.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaNia.Models;
using IxdaNia.Services;
using System.Collections.ObjectModel;
using System.Linq;

namespace IxdaNia.ViewModels
{
    public partial class SelectDistrictViewModel : BaseViewModel
    {
        private readonly IUploadService uploadService;
        private readonly IDataService dataService;
        private readonly IAlertDialogService alertDialogService;
        /// <summary>
        /// canTextFilter is false only while OnSelectedDistrictChanged writes SearchText.
        /// canSelectFilter turns off after a selection fills the text and turns back on when typed
        /// text stops matching a district.
        /// </summary>
        private bool canTextFilter = true;
        private bool canSelectFilter = true;
        readonly SubmissionInfo submissionInfo;

        [ObservableProperty]
        ObservableCollection<CodeItem> districtList = [];

        [ObservableProperty]
        CodeItem selectedDistrict;

        [ObservableProperty]
        string searchText;

        [ObservableProperty]
        bool isDistrictListVisible;

        public SelectDistrictViewModel(IUploadService _uploadService, IDataService _dataService, INavigationService navigationService,
            ILoginService loginService, IAlertDialogService _alertDialogService) : base(navigationService)
        {
            uploadService = _uploadService;
            dataService = _dataService;
            alertDialogService = _alertDialogService;
            submissionInfo = uploadService.GetSubmissionInfo();
            var userProfile = loginService.GetUserProfile();
            // The profile's names are copied in only when both stored names are empty; if either
            // one is set, both are kept.
            if (string.IsNullOrEmpty(submissionInfo.Fname) && string.IsNullOrEmpty(submissionInfo.LName))
            {
                submissionInfo.Fname = userProfile.FirstName;
                submissionInfo.LName = userProfile.LastName;
            }
            // This is not awaited. The constructor returns before the districts load, so
            // DistrictList stays empty until GetDistricts completes.
            this.InitAsync();
        }

        private async void InitAsync()
        {
            try
            {
                var districts = await this.dataService.GetDistricts();
                this.DistrictList = new ObservableCollection<CodeItem>(districts);
                if (submissionInfo.DistrictCode != null)
                {
                    // Single throws if the saved code matches no district or more than one; the
                    // catch then shows the list and asks for a district.
                    SelectedDistrict = this.DistrictList.Single(c => c.Code.Equals(submissionInfo.DistrictCode));
                    // The assignment to SelectedDistrict above has already filled SearchText and
                    // hidden the list through OnSelectedDistrictChanged, as long as
                    // canSelectFilter was still true.
                    IsDistrictListVisible = false;
                }
                else
                {
                    IsDistrictListVisible = true;
                }
            }
            catch
            {
                // Any load or lookup failure shows the list, with the same alert Continue uses
                // when no district is selected.
                IsDistrictListVisible = true;
                await this.alertDialogService.DisplayAlertAsync("", IxdaNia.Resources.Resx.AppResources.SelectDistrictError, "OK");
            }
        }

        [RelayCommand]
        private async Task Continue()
        {
            if (this.SelectedDistrict == null)
            {
                await this.alertDialogService.DisplayAlertAsync("", IxdaNia.Resources.Resx.AppResources.SelectDistrictError, "OK");
            }
            else
            {
                submissionInfo.District = this.SelectedDistrict.Description;
                submissionInfo.DistrictCode = this.SelectedDistrict.Code;
                this.uploadService.UpdateSubmissionInfo(submissionInfo);
                // The code is also stored in app preferences under "SelDistrictCode", apart from
                // the submission info.
                Preferences.Set("SelDistrictCode", this.SelectedDistrict.Code);
                await this.navigationService.VerifyTokenNavigateAsync("category");
            }
        }

        [RelayCommand]
        private void Search(string districtName)
        {
            // Replaces the list with the filtered result and leaves SelectedDistrict unchanged.
            var filteredDistricts = dataService.FilterDistricts(districtName);
            this.DistrictList = new ObservableCollection<CodeItem>(filteredDistricts);
        }

        partial void OnSelectedDistrictChanged(CodeItem value)
        {
            if (canSelectFilter)
            {
                // Example: picking "North" sets SearchText to "North" while canTextFilter is
                // false, so OnSearchTextChanged skips its check. The list then hides and
                // canSelectFilter stays off until typed text stops matching.
                canTextFilter = false;
                SearchText = value?.Description;
                IsDistrictListVisible = false;
                canSelectFilter = false;
                canTextFilter = true;
            }
        }

        partial void OnSearchTextChanged(string value)
        {
            if (canTextFilter)
            {
                // A case-sensitive comparison against the currently shown, possibly filtered,
                // list. An exact match changes nothing and does not select that district.
                var isExactMatch = DistrictList.Any(c => c.Description.Equals(value));
                if (isExactMatch == false)
                {
                    // This null runs OnSelectedDistrictChanged while canSelectFilter is still
                    // false, so the typed text is not cleared; the flag is turned back on two
                    // lines below.
                    SelectedDistrict = null;
                    IsDistrictListVisible = true;
                    canSelectFilter = true;
                }
            }
        }

        [RelayCommand]
        private async Task Back()
        {
            await this.navigationService.NavigateAsync("home");
        }
    }
}
