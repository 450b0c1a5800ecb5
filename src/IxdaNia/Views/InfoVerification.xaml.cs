/*
 * Displays a read-only summary of a user's case details and the number of collected pages. It then
 * hands the same image collection and user record to either an upload page or an edit page by
 * replacing the application's main page. Submit normalizes several fields in place before handing
 * them on, while Edit passes them unchanged.
 */
using IxdaNia.Models;
using IxdaNia.Utils;
using IxdaNia.ViewModels;
using System;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls.Xaml;

namespace IxdaNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoVerification : ContentPage
    {
        UserInfo userInfo;
        ObservableCollection<GalleryImage> images;
        Util util = new Util();

        public InfoVerification(ObservableCollection<GalleryImage> _images, UserInfo _userInfo)
        {
            BindingContext = new TokenCheckViewModel();
            InitializeComponent();

            lblName.Text = _userInfo.fullName;

            // A blank SSN leaves the label at whatever the XAML defines.
            if (!String.IsNullOrWhiteSpace(_userInfo.ssn))
            {
                lblSSN.Text = _userInfo.ssn;
            }
            
            lblCNum.Text = _userInfo.caseNumber;
            lblDOB.Text = _userInfo.dob;
            lblCIN.Text = _userInfo.cin;
            lblProgram.Text = _userInfo.programType;
            lblCategory.Text = _userInfo.docCategory;
            lblDistrict.Text = _userInfo.district;
            lblPages.Text = _images.Count.ToString();
            lblPhone.Text = _userInfo.contactPhoneNumber;
            // Kept in fields because both button handlers forward these same instances.
            userInfo = _userInfo;
            images = _images;
        }

        void Submit_Clicked(object sender, System.EventArgs e)
        {
            // Disabled to block repeated taps; it is re-enabled only on the offline path, since
            // the success path navigates away.
            btnSubmit.IsEnabled = false;
            Util util = new Util();
            if(!util.IsConnected())
            {
                util.IsInternetEnabled();
                btnSubmit.IsEnabled = true;
                return;
            }
            
            if (!String.IsNullOrWhiteSpace(userInfo.docCategory))
            {
                // Keeps the text after the first colon, so "12:Income" becomes "Income"; with no
                // colon IndexOf gives -1 and the whole string is kept.
                userInfo.docCategory = userInfo.docCategory.Substring(userInfo.docCategory.IndexOf(":") + 1);
            }

            if (!String.IsNullOrWhiteSpace(userInfo.district))
            {
                userInfo.district = userInfo.district.Substring(userInfo.district.IndexOf(":") + 1);
            }

            userInfo.appLanguage = App.currentLanguage.languageName;
            // Swaps a typographic apostrophe for a plain one.
            userInfo.lName = userInfo.lName.Replace("’", "'");

            if (!String.IsNullOrWhiteSpace(userInfo.ssn))
            {
                // Strips dashes, so "123-45-6789" becomes "123456789".
                userInfo.ssn = userInfo.ssn.Replace("-", string.Empty);
            }

            if (!String.IsNullOrWhiteSpace(userInfo.contactPhoneNumber))
            {
                userInfo.contactPhoneNumber = userInfo.contactPhoneNumber.Replace("-", string.Empty);
            }

            // Replacing MainPage instead of pushing leaves no back navigation to this page.
            Application.Current.MainPage = new UploadProgress(images, userInfo);
        }

        void Edit_Clicked(object sender, System.EventArgs e)
        {
            Application.Current.MainPage = new EditCaseAttribute(images, userInfo);
        }
    }
}
