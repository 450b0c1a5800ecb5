/*
 * Lets the user review and edit a case's personal details and pick a district, document category
 * and program before verification. The constructor fills the editable fields and the three pick
 * lists from the passed UserInfo and app-wide lists. It then attaches validation rules and
 * validates once, so errors show when the page opens. OnValidationCommand first checks that
 * required input is present, then runs the rules. Only when both pass does it copy every field and
 * selection back into the same UserInfo object and replace the main page with InfoVerification,
 * passing the image collection along untouched.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using IxdaNia.Validation;
using IxdaNia.Models;
using System.Collections.ObjectModel;
using System.Linq;
using IxdaNia.Extensions;
using IxdaNia.Views;


namespace IxdaNia.ViewModels
{
    public class CaseAttributeViewModel : ValidatableUserInfoViewModel
    {

        /// <summary>
        /// Kept from construction and changed in place on a successful submit, so whoever holds
        /// this UserInfo sees the edited values.
        /// </summary>
        UserInfo userInfo;
        /// <summary>
        /// Not read or changed here; it is only passed on to InfoVerification.
        /// </summary>
        ObservableCollection<GalleryImage> images;

        ObservableCollection<DistrictInfo> districtList = new ObservableCollection<DistrictInfo>();
        /// <summary>
        /// Assigned in the constructor; the Equals check skips notification when the same
        /// collection instance is assigned again.
        /// </summary>
        public ObservableCollection<DistrictInfo> DistrictList
        {
            get { return districtList; }
            set
            {
                if (Equals(districtList, value))
                    return;

                districtList = value;
                OnPropertyChanged(nameof(DistrictList));
            }
        }

        ObservableCollection<DocumentCategory> docCategoryList = new ObservableCollection<DocumentCategory>();
        public ObservableCollection<DocumentCategory> DocCategoryList
        {
            get { return docCategoryList; }
            set
            {
                if (Equals(docCategoryList, value))
                    return;

                docCategoryList = value;
                OnPropertyChanged(nameof(DocCategoryList));
            }
        }

        ObservableCollection<ProgramType> programList = new ObservableCollection<ProgramType>();
        public ObservableCollection<ProgramType> ProgramList
        {
            get { return programList; }
            set
            {
                if (Equals(programList, value))
                    return;

                programList = value;
                OnPropertyChanged(nameof(ProgramList));
            }
        }


        DistrictInfo selectedDistrict;
        public DistrictInfo SelectedDistrict
        {
            get { return selectedDistrict; }

            set
            {
                if (Equals(selectedDistrict, value))
                    return;

                selectedDistrict = value;

                // Raises a change for OnValidationCommand as well as for the selection, so
                // bindings on the command re-read it; the command itself stays the same cached
                // instance.
                OnPropertyChanged(nameof(OnValidationCommand));
                OnPropertyChanged(nameof(SelectedDistrict));
            }
        }

        DocumentCategory selectedDocCategory;
        public DocumentCategory SelectedDocCategory
        {
            get { return selectedDocCategory; }

            set
            {
                if (Equals(selectedDocCategory, value))
                    return;

                selectedDocCategory = value;

                OnPropertyChanged(nameof(OnValidationCommand));
                OnPropertyChanged(nameof(SelectedDocCategory));
            }
        }

        ProgramType selectedProgram;
        public ProgramType SelectedProgram
        {
            get { return selectedProgram; }

            set
            {
                if (Equals(selectedProgram, value))
                    return;

                selectedProgram = value;

                OnPropertyChanged(nameof(OnValidationCommand));
                OnPropertyChanged(nameof(SelectedProgram));
            }
        }

        public CaseAttributeViewModel(ObservableCollection<GalleryImage> _images, UserInfo _userInfo)
        {
            userInfo = _userInfo;

            images = _images;

            // All three lists must be loaded before the Single lookups below run against them.
            DistrictList = App.Database.GetDistrictInfo();
            DocCategoryList = App.DocCategoryList;
            ProgramList = App.ProgramList;

            // Single with a substring match throws unless exactly one district name contains the
            // stored value, and a null stored value also throws, so construction fails in either
            // case. The backing field is set directly, bypassing the setter, and the change is
            // raised by hand.
            selectedDistrict = DistrictList.Single(c => c.District.Contains(_userInfo.district));
            OnPropertyChanged(nameof(SelectedDistrict));

            selectedDocCategory = DocCategoryList.Single(c => c.CategoryName.Contains(_userInfo.docCategory));
            OnPropertyChanged(nameof(SelectedDocCategory));

            selectedProgram = ProgramList.Single(c => c.ProgramName.Contains(_userInfo.programType));
            OnPropertyChanged(nameof(SelectedProgram));

            // Rules are attached only after these assignments, so the first check against them is
            // the IsValid call below.
            FirstName.Value = _userInfo.fName;
            LastName.Value = _userInfo.lName;
            Phone.Value = _userInfo.contactPhoneNumber;
            CaseNumber.Value = _userInfo.caseNumber;
            Cin.Value = _userInfo.cin;
            Ssn.Value = _userInfo.ssn;
            Dob.Value = _userInfo.dob;


            // Called so that each field's HasError is set when the page opens; the returned result
            // is not used here.
            AddValidations();
            IsValid();
        }

        /// <summary>
        /// Runs once, from the constructor; CaseNumber gets no rule here.
        /// </summary>
        private void AddValidations()
        {
            FirstName.Validations.Add(new IsValidNameRule<string>());
            LastName.Validations.Add(new IsValidNameRule<string>());
            Phone.Validations.Add(new IsValidPhoneRule<string>());
            Cin.Validations.Add(new IsValidCinRule<string>());
            Ssn.Validations.Add(new IsValidSsnRule<string>());
            Dob.Validations.Add(new IsValidDobRule<string>());
        }

        /// <summary>
        /// Bound error cue: Color.Default when required input is present, a fixed hex color
        /// otherwise.
        /// </summary>
        Color errorColor;
        public Color ErrorColor
        {
            get { return errorColor; }
            set
            {
                if (errorColor == value)
                    return;

                errorColor = value;
                OnPropertyChanged(nameof(ErrorColor));
            }
        }

        private bool IsValid()
        {
            // Validate sets each field's HasError and returns nothing.
            FirstName.Validate();
            LastName.Validate();
            Phone.Validate();
            Cin.Validate();
            Ssn.Validate();
            Dob.Validate();

            // Results are read only after all six Validate calls, so every field's error state is
            // refreshed even when an earlier one fails; the && below only combines stored bools.
            bool isValidFirstName = !FirstName.HasError;
            bool isValidLastName = !LastName.HasError;
            bool isValidPhone = !Phone.HasError;
            bool isValidCin = !Cin.HasError;
            bool isValidSsn = !Ssn.HasError;
            bool isValidDob = !Dob.HasError;

            bool retValue = isValidFirstName && isValidLastName && isValidPhone && isValidCin && isValidSsn && isValidDob;

            return retValue;
        }

        ICommand onValidationCommand;
        public ICommand OnValidationCommand
        {
            get
            {
                // Created on first read and cached, so later reads return the same Command.
                return onValidationCommand ?? (onValidationCommand = new Command(() =>
                {
                    // IsNotNullOrEmpty, from the base class, gates the rule checks. The color is
                    // written to the field and raised by hand, so a change event fires even when
                    // the color is unchanged.
                    if (IsNotNullOrEmpty())
                    {
                        errorColor = Color.Default;
                        OnPropertyChanged(nameof(ErrorColor));

                        if (IsValid())
                        {
                            userInfo.fName = FirstName.Value;
                            userInfo.lName = LastName.Value;
                            // Joined with one space, so first name A and last name B give "A B".
                            userInfo.fullName = FirstName.Value + " " + LastName.Value;
                            userInfo.caseNumber = CaseNumber.Value;
                            userInfo.cin = Cin.Value;
                            userInfo.ssn = Ssn.Value;
                            userInfo.dob = Dob.Value;

                            userInfo.contactPhoneNumber = Phone.Value;
                            // Each selection is dereferenced here, so it must be non-null when the
                            // command runs.
                            userInfo.district = selectedDistrict.District;
                            userInfo.districtCode = selectedDistrict.Code;

                            userInfo.docCategory = selectedDocCategory.CategoryName;
                            userInfo.docCategoryCode = selectedDocCategory.Code;

                            userInfo.programType = selectedProgram.ProgramName;
                            userInfo.programTypeCode = selectedProgram.Code;

                            // Kept in the application property dictionary so the chosen district
                            // and its code can be read outside this view model.
                            App.Current.Properties["SelDistrict"] = selectedDistrict.District;
                            App.Current.Properties["SelDistrictCode"] = selectedDistrict.Code;

                           // Replacing MainPage leaves no back stack to this page.
                           App.Current.MainPage = new InfoVerification(images, userInfo);

                        }
                    }
                    else
                    {
                        // When required input is missing, the rule checks are skipped and userInfo
                        // is left unchanged.
                        errorColor = Color.FromHex("#b52c2c");
                        OnPropertyChanged(nameof(ErrorColor));
                    }

                }));
            }
        }
    }
}
