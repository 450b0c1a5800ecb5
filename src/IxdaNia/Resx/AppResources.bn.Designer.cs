namespace IxdaNia.Resx {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources_bn {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_bn() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxdaNia.Resx.AppResources.bn", typeof(AppResources_bn).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ProgType1 {
            get {
                return ResourceManager.GetString("ProgType1", resourceCulture);
            }
        }
        
        public static string ProgType2 {
            get {
                return ResourceManager.GetString("ProgType2", resourceCulture);
            }
        }
        
        public static string ProgType3 {
            get {
                return ResourceManager.GetString("ProgType3", resourceCulture);
            }
        }
        
        public static string ProgType4 {
            get {
                return ResourceManager.GetString("ProgType4", resourceCulture);
            }
        }
        
        public static string ProgType5 {
            get {
                return ResourceManager.GetString("ProgType5", resourceCulture);
            }
        }
        
        public static string AgreeButton {
            get {
                return ResourceManager.GetString("AgreeButton", resourceCulture);
            }
        }
        
        public static string AlertCancelButton {
            get {
                return ResourceManager.GetString("AlertCancelButton", resourceCulture);
            }
        }
        
        public static string AndroidCameraPermissionText {
            get {
                return ResourceManager.GetString("AndroidCameraPermissionText", resourceCulture);
            }
        }
        
        public static string AndroidCameraPermissionTitle {
            get {
                return ResourceManager.GetString("AndroidCameraPermissionTitle", resourceCulture);
            }
        }
        
        public static string AppBuildNumTitle {
            get {
                return ResourceManager.GetString("AppBuildNumTitle", resourceCulture);
            }
        }
        
        public static string BackButtonLabel {
            get {
                return ResourceManager.GetString("BackButtonLabel", resourceCulture);
            }
        }
        
        public static string BackButtonLabel2 {
            get {
                return ResourceManager.GetString("BackButtonLabel2", resourceCulture);
            }
        }
        
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        public static string CaptureAnotherDocButton {
            get {
                return ResourceManager.GetString("CaptureAnotherDocButton", resourceCulture);
            }
        }
        
        public static string CaseAttrsCaseInfo {
            get {
                return ResourceManager.GetString("CaseAttrsCaseInfo", resourceCulture);
            }
        }
        
        public static string CaseAttrsCaseNumber {
            get {
                return ResourceManager.GetString("CaseAttrsCaseNumber", resourceCulture);
            }
        }
        
        public static string CaseAttrsCIN {
            get {
                return ResourceManager.GetString("CaseAttrsCIN", resourceCulture);
            }
        }
        
        public static string CaseAttrsCINErr {
            get {
                return ResourceManager.GetString("CaseAttrsCINErr", resourceCulture);
            }
        }
        
        public static string CaseAttrsContactInfo {
            get {
                return ResourceManager.GetString("CaseAttrsContactInfo", resourceCulture);
            }
        }
        
        public static string CaseAttrsContactInfoDesc {
            get {
                return ResourceManager.GetString("CaseAttrsContactInfoDesc", resourceCulture);
            }
        }
        
        public static string CaseAttrsDOB {
            get {
                return ResourceManager.GetString("CaseAttrsDOB", resourceCulture);
            }
        }
        
        public static string CaseAttrsDOBErr {
            get {
                return ResourceManager.GetString("CaseAttrsDOBErr", resourceCulture);
            }
        }
        
        public static string CaseAttrsFirstName {
            get {
                return ResourceManager.GetString("CaseAttrsFirstName", resourceCulture);
            }
        }
        
        public static string CaseAttrsFirstNameErr {
            get {
                return ResourceManager.GetString("CaseAttrsFirstNameErr", resourceCulture);
            }
        }
        
        public static string CaseAttrsHelpCIN {
            get {
                return ResourceManager.GetString("CaseAttrsHelpCIN", resourceCulture);
            }
        }
        
        public static string CaseAttrsHelpSSNDOB {
            get {
                return ResourceManager.GetString("CaseAttrsHelpSSNDOB", resourceCulture);
            }
        }
        
        public static string CaseAttrsIDInfo {
            get {
                return ResourceManager.GetString("CaseAttrsIDInfo", resourceCulture);
            }
        }
        
        public static string CaseAttrsIDInfoDesc {
            get {
                return ResourceManager.GetString("CaseAttrsIDInfoDesc", resourceCulture);
            }
        }
        
        public static string CaseAttrsIDInfoDesc2 {
            get {
                return ResourceManager.GetString("CaseAttrsIDInfoDesc2", resourceCulture);
            }
        }
        
        public static string CaseAttrsIDInfoSmallDesc {
            get {
                return ResourceManager.GetString("CaseAttrsIDInfoSmallDesc", resourceCulture);
            }
        }
        
        public static string CaseAttrsLastName {
            get {
                return ResourceManager.GetString("CaseAttrsLastName", resourceCulture);
            }
        }
        
        public static string CaseAttrsLastNameErr {
            get {
                return ResourceManager.GetString("CaseAttrsLastNameErr", resourceCulture);
            }
        }
        
        public static string CaseAttrsPhoneErr {
            get {
                return ResourceManager.GetString("CaseAttrsPhoneErr", resourceCulture);
            }
        }
        
        public static string CaseAttrsPhoneNumber {
            get {
                return ResourceManager.GetString("CaseAttrsPhoneNumber", resourceCulture);
            }
        }
        
        public static string CaseAttrsSSN {
            get {
                return ResourceManager.GetString("CaseAttrsSSN", resourceCulture);
            }
        }
        
        public static string CaseAttrsSSNErr {
            get {
                return ResourceManager.GetString("CaseAttrsSSNErr", resourceCulture);
            }
        }
        
        public static string ChangeLanguagelabel {
            get {
                return ResourceManager.GetString("ChangeLanguagelabel", resourceCulture);
            }
        }
        
        public static string ConfirmationDetails {
            get {
                return ResourceManager.GetString("ConfirmationDetails", resourceCulture);
            }
        }
        
        public static string ConfirmationPageName {
            get {
                return ResourceManager.GetString("ConfirmationPageName", resourceCulture);
            }
        }
        
        public static string ConfirmationPageProgram {
            get {
                return ResourceManager.GetString("ConfirmationPageProgram", resourceCulture);
            }
        }
        
        public static string ConfirmationPageSubLabel {
            get {
                return ResourceManager.GetString("ConfirmationPageSubLabel", resourceCulture);
            }
        }
        
        public static string ConfirmationPageTitle {
            get {
                return ResourceManager.GetString("ConfirmationPageTitle", resourceCulture);
            }
        }
        
        public static string ConfirmationPageTracking {
            get {
                return ResourceManager.GetString("ConfirmationPageTracking", resourceCulture);
            }
        }
        
        public static string ConfirmationPageUploaded {
            get {
                return ResourceManager.GetString("ConfirmationPageUploaded", resourceCulture);
            }
        }
        
        public static string ContinueButtonLabel {
            get {
                return ResourceManager.GetString("ContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string DeleteButtonLabel {
            get {
                return ResourceManager.GetString("DeleteButtonLabel", resourceCulture);
            }
        }
        
        public static string DisclaimerParagraph1 {
            get {
                return ResourceManager.GetString("DisclaimerParagraph1", resourceCulture);
            }
        }
        
        public static string DisclaimerParagraph2 {
            get {
                return ResourceManager.GetString("DisclaimerParagraph2", resourceCulture);
            }
        }
        
        public static string DisclaimerParagraph3 {
            get {
                return ResourceManager.GetString("DisclaimerParagraph3", resourceCulture);
            }
        }
        
        public static string DisclaimerTitle {
            get {
                return ResourceManager.GetString("DisclaimerTitle", resourceCulture);
            }
        }
        
        public static string DocCategory01 {
            get {
                return ResourceManager.GetString("DocCategory01", resourceCulture);
            }
        }
        
        public static string DocCategory02 {
            get {
                return ResourceManager.GetString("DocCategory02", resourceCulture);
            }
        }
        
        public static string DocCategory03 {
            get {
                return ResourceManager.GetString("DocCategory03", resourceCulture);
            }
        }
        
        public static string DocCategory04 {
            get {
                return ResourceManager.GetString("DocCategory04", resourceCulture);
            }
        }
        
        public static string DocCategory05 {
            get {
                return ResourceManager.GetString("DocCategory05", resourceCulture);
            }
        }
        
        public static string DocCategory06 {
            get {
                return ResourceManager.GetString("DocCategory06", resourceCulture);
            }
        }
        
        public static string DocCategory07 {
            get {
                return ResourceManager.GetString("DocCategory07", resourceCulture);
            }
        }
        
        public static string DocCategory08 {
            get {
                return ResourceManager.GetString("DocCategory08", resourceCulture);
            }
        }
        
        public static string DocCategory09 {
            get {
                return ResourceManager.GetString("DocCategory09", resourceCulture);
            }
        }
        
        public static string DocCategory10 {
            get {
                return ResourceManager.GetString("DocCategory10", resourceCulture);
            }
        }
        
        public static string DocCategorySelected {
            get {
                return ResourceManager.GetString("DocCategorySelected", resourceCulture);
            }
        }
        
        public static string DocCategorySelected2 {
            get {
                return ResourceManager.GetString("DocCategorySelected2", resourceCulture);
            }
        }
        
        public static string DocOrganizationPrompt {
            get {
                return ResourceManager.GetString("DocOrganizationPrompt", resourceCulture);
            }
        }
        
        public static string DoneButton {
            get {
                return ResourceManager.GetString("DoneButton", resourceCulture);
            }
        }
        
        public static string EditButton {
            get {
                return ResourceManager.GetString("EditButton", resourceCulture);
            }
        }
        
        public static string FailedUploadDetails {
            get {
                return ResourceManager.GetString("FailedUploadDetails", resourceCulture);
            }
        }
        
        public static string FailedUploadTitle {
            get {
                return ResourceManager.GetString("FailedUploadTitle", resourceCulture);
            }
        }
        
        public static string FAQAnswer01 {
            get {
                return ResourceManager.GetString("FAQAnswer01", resourceCulture);
            }
        }
        
        public static string FAQAnswer02 {
            get {
                return ResourceManager.GetString("FAQAnswer02", resourceCulture);
            }
        }
        
        public static string FAQAnswer03 {
            get {
                return ResourceManager.GetString("FAQAnswer03", resourceCulture);
            }
        }
        
        public static string FAQAnswer04 {
            get {
                return ResourceManager.GetString("FAQAnswer04", resourceCulture);
            }
        }
        
        public static string FAQAnswer05 {
            get {
                return ResourceManager.GetString("FAQAnswer05", resourceCulture);
            }
        }
        
        public static string FAQAnswer06 {
            get {
                return ResourceManager.GetString("FAQAnswer06", resourceCulture);
            }
        }
        
        public static string FAQAnswer07 {
            get {
                return ResourceManager.GetString("FAQAnswer07", resourceCulture);
            }
        }
        
        public static string FAQAnswer08 {
            get {
                return ResourceManager.GetString("FAQAnswer08", resourceCulture);
            }
        }
        
        public static string FAQAnswer09 {
            get {
                return ResourceManager.GetString("FAQAnswer09", resourceCulture);
            }
        }
        
        public static string FAQAnswer10 {
            get {
                return ResourceManager.GetString("FAQAnswer10", resourceCulture);
            }
        }
        
        public static string FAQAnswer11 {
            get {
                return ResourceManager.GetString("FAQAnswer11", resourceCulture);
            }
        }
        
        public static string FAQAnswer12 {
            get {
                return ResourceManager.GetString("FAQAnswer12", resourceCulture);
            }
        }
        
        public static string FAQAnswer13 {
            get {
                return ResourceManager.GetString("FAQAnswer13", resourceCulture);
            }
        }
        
        public static string FAQAnswer14 {
            get {
                return ResourceManager.GetString("FAQAnswer14", resourceCulture);
            }
        }
        
        public static string FAQAnswer15 {
            get {
                return ResourceManager.GetString("FAQAnswer15", resourceCulture);
            }
        }
        
        public static string FAQAnswer16 {
            get {
                return ResourceManager.GetString("FAQAnswer16", resourceCulture);
            }
        }
        
        public static string FAQAnswer17 {
            get {
                return ResourceManager.GetString("FAQAnswer17", resourceCulture);
            }
        }
        
        public static string FAQQuestion01 {
            get {
                return ResourceManager.GetString("FAQQuestion01", resourceCulture);
            }
        }
        
        public static string FAQQuestion02 {
            get {
                return ResourceManager.GetString("FAQQuestion02", resourceCulture);
            }
        }
        
        public static string FAQQuestion03 {
            get {
                return ResourceManager.GetString("FAQQuestion03", resourceCulture);
            }
        }
        
        public static string FAQQuestion04 {
            get {
                return ResourceManager.GetString("FAQQuestion04", resourceCulture);
            }
        }
        
        public static string FAQQuestion05 {
            get {
                return ResourceManager.GetString("FAQQuestion05", resourceCulture);
            }
        }
        
        public static string FAQQuestion06 {
            get {
                return ResourceManager.GetString("FAQQuestion06", resourceCulture);
            }
        }
        
        public static string FAQQuestion07 {
            get {
                return ResourceManager.GetString("FAQQuestion07", resourceCulture);
            }
        }
        
        public static string FAQQuestion08 {
            get {
                return ResourceManager.GetString("FAQQuestion08", resourceCulture);
            }
        }
        
        public static string FAQQuestion09 {
            get {
                return ResourceManager.GetString("FAQQuestion09", resourceCulture);
            }
        }
        
        public static string FAQQuestion10 {
            get {
                return ResourceManager.GetString("FAQQuestion10", resourceCulture);
            }
        }
        
        public static string FAQQuestion11 {
            get {
                return ResourceManager.GetString("FAQQuestion11", resourceCulture);
            }
        }
        
        public static string FAQQuestion12 {
            get {
                return ResourceManager.GetString("FAQQuestion12", resourceCulture);
            }
        }
        
        public static string FAQQuestion13 {
            get {
                return ResourceManager.GetString("FAQQuestion13", resourceCulture);
            }
        }
        
        public static string FAQQuestion14 {
            get {
                return ResourceManager.GetString("FAQQuestion14", resourceCulture);
            }
        }
        
        public static string FAQQuestion15 {
            get {
                return ResourceManager.GetString("FAQQuestion15", resourceCulture);
            }
        }
        
        public static string FAQQuestion16 {
            get {
                return ResourceManager.GetString("FAQQuestion16", resourceCulture);
            }
        }
        
        public static string FAQQuestion17 {
            get {
                return ResourceManager.GetString("FAQQuestion17", resourceCulture);
            }
        }
        
        public static string FAQTitle {
            get {
                return ResourceManager.GetString("FAQTitle", resourceCulture);
            }
        }
        
        public static string GenericErrorMessage {
            get {
                return ResourceManager.GetString("GenericErrorMessage", resourceCulture);
            }
        }
        
        public static string GetStartedLabel {
            get {
                return ResourceManager.GetString("GetStartedLabel", resourceCulture);
            }
        }
        
        public static string GetStartedLabel2 {
            get {
                return ResourceManager.GetString("GetStartedLabel2", resourceCulture);
            }
        }
        
        public static string GoToSettingsButton {
            get {
                return ResourceManager.GetString("GoToSettingsButton", resourceCulture);
            }
        }
        
        public static string HamburgerMenuTitle {
            get {
                return ResourceManager.GetString("HamburgerMenuTitle", resourceCulture);
            }
        }
        
        public static string HomePageCaptureButton {
            get {
                return ResourceManager.GetString("HomePageCaptureButton", resourceCulture);
            }
        }
        
        public static string HomePageViewHistory {
            get {
                return ResourceManager.GetString("HomePageViewHistory", resourceCulture);
            }
        }
        
        public static string HomePageWelcomeLabel {
            get {
                return ResourceManager.GetString("HomePageWelcomeLabel", resourceCulture);
            }
        }
        
        public static string InfoVerificationCatSelected {
            get {
                return ResourceManager.GetString("InfoVerificationCatSelected", resourceCulture);
            }
        }
        
        public static string InfoVerificationDocument {
            get {
                return ResourceManager.GetString("InfoVerificationDocument", resourceCulture);
            }
        }
        
        public static string InfoVerificationName {
            get {
                return ResourceManager.GetString("InfoVerificationName", resourceCulture);
            }
        }
        
        public static string InfoVerificationNumPages {
            get {
                return ResourceManager.GetString("InfoVerificationNumPages", resourceCulture);
            }
        }
        
        public static string InfoVerificationProgramSelected {
            get {
                return ResourceManager.GetString("InfoVerificationProgramSelected", resourceCulture);
            }
        }
        
        public static string InfoVerificationSubmissionDetails {
            get {
                return ResourceManager.GetString("InfoVerificationSubmissionDetails", resourceCulture);
            }
        }
        
        public static string InfoVerificationSubtitle {
            get {
                return ResourceManager.GetString("InfoVerificationSubtitle", resourceCulture);
            }
        }
        
        public static string InfoVerificationTitle {
            get {
                return ResourceManager.GetString("InfoVerificationTitle", resourceCulture);
            }
        }
        
        public static string InternetChkEnableWIFI {
            get {
                return ResourceManager.GetString("InternetChkEnableWIFI", resourceCulture);
            }
        }
        
        public static string iOSCameraPermissionText {
            get {
                return ResourceManager.GetString("iOSCameraPermissionText", resourceCulture);
            }
        }
        
        public static string iOSCameraPermissionTitle {
            get {
                return ResourceManager.GetString("iOSCameraPermissionTitle", resourceCulture);
            }
        }
        
        public static string LanguageSelectionSubtext {
            get {
                return ResourceManager.GetString("LanguageSelectionSubtext", resourceCulture);
            }
        }
        
        public static string LanguageSelectionTitle {
            get {
                return ResourceManager.GetString("LanguageSelectionTitle", resourceCulture);
            }
        }
        
        public static string LanguageSettingArabic {
            get {
                return ResourceManager.GetString("LanguageSettingArabic", resourceCulture);
            }
        }
        
        public static string LanguageSettingBengali {
            get {
                return ResourceManager.GetString("LanguageSettingBengali", resourceCulture);
            }
        }
        
        public static string LanguageSettingChinese {
            get {
                return ResourceManager.GetString("LanguageSettingChinese", resourceCulture);
            }
        }
        
        public static string LanguageSettingEnglish {
            get {
                return ResourceManager.GetString("LanguageSettingEnglish", resourceCulture);
            }
        }
        
        public static string LanguageSettingKorean {
            get {
                return ResourceManager.GetString("LanguageSettingKorean", resourceCulture);
            }
        }
        
        public static string LanguageSettingRussian {
            get {
                return ResourceManager.GetString("LanguageSettingRussian", resourceCulture);
            }
        }
        
        public static string LanguageSettingSpanish {
            get {
                return ResourceManager.GetString("LanguageSettingSpanish", resourceCulture);
            }
        }
        
        public static string NetworkErrorMessage {
            get {
                return ResourceManager.GetString("NetworkErrorMessage", resourceCulture);
            }
        }
        
        public static string NewVersionLabel {
            get {
                return ResourceManager.GetString("NewVersionLabel", resourceCulture);
            }
        }
        
        public static string NewVersionText {
            get {
                return ResourceManager.GetString("NewVersionText", resourceCulture);
            }
        }
        
        public static string NoButton {
            get {
                return ResourceManager.GetString("NoButton", resourceCulture);
            }
        }
        
        public static string DorreDorCreateButton {
            get {
                return ResourceManager.GetString("DorreDorCreateButton", resourceCulture);
            }
        }
        
        public static string DorreDorCreateLabel {
            get {
                return ResourceManager.GetString("DorreDorCreateLabel", resourceCulture);
            }
        }
        
        public static string DorreDorLoginButton {
            get {
                return ResourceManager.GetString("DorreDorLoginButton", resourceCulture);
            }
        }
        
        public static string DorreDorTermsLabel {
            get {
                return ResourceManager.GetString("DorreDorTermsLabel", resourceCulture);
            }
        }
        
        public static string PhotoVerifyGood {
            get {
                return ResourceManager.GetString("PhotoVerifyGood", resourceCulture);
            }
        }
        
        public static string PhotoVerifyRetake {
            get {
                return ResourceManager.GetString("PhotoVerifyRetake", resourceCulture);
            }
        }
        
        public static string PictureGuidelines1 {
            get {
                return ResourceManager.GetString("PictureGuidelines1", resourceCulture);
            }
        }
        
        public static string PictureGuidelines2 {
            get {
                return ResourceManager.GetString("PictureGuidelines2", resourceCulture);
            }
        }
        
        public static string PictureGuidelinesTitle {
            get {
                return ResourceManager.GetString("PictureGuidelinesTitle", resourceCulture);
            }
        }
        
        public static string PP1Label {
            get {
                return ResourceManager.GetString("PP1Label", resourceCulture);
            }
        }
        
        public static string PP1TitleLabel {
            get {
                return ResourceManager.GetString("PP1TitleLabel", resourceCulture);
            }
        }
        
        public static string PP2Label {
            get {
                return ResourceManager.GetString("PP2Label", resourceCulture);
            }
        }
        
        public static string PP3Label {
            get {
                return ResourceManager.GetString("PP3Label", resourceCulture);
            }
        }
        
        public static string RetryButton {
            get {
                return ResourceManager.GetString("RetryButton", resourceCulture);
            }
        }
        
        public static string SelectDistrictDesc {
            get {
                return ResourceManager.GetString("SelectDistrictDesc", resourceCulture);
            }
        }
        
        public static string SelectDistrictError {
            get {
                return ResourceManager.GetString("SelectDistrictError", resourceCulture);
            }
        }
        
        public static string SelectDistrictSub {
            get {
                return ResourceManager.GetString("SelectDistrictSub", resourceCulture);
            }
        }
        
        public static string SelectDistrictTitle {
            get {
                return ResourceManager.GetString("SelectDistrictTitle", resourceCulture);
            }
        }
        
        public static string SelectDocCategoryDesc {
            get {
                return ResourceManager.GetString("SelectDocCategoryDesc", resourceCulture);
            }
        }
        
        public static string SelectDocCategoryError {
            get {
                return ResourceManager.GetString("SelectDocCategoryError", resourceCulture);
            }
        }
        
        public static string SelectDocCategoryPicker {
            get {
                return ResourceManager.GetString("SelectDocCategoryPicker", resourceCulture);
            }
        }
        
        public static string SelectDocCategorySub {
            get {
                return ResourceManager.GetString("SelectDocCategorySub", resourceCulture);
            }
        }
        
        public static string SelectDocCategoryTitle {
            get {
                return ResourceManager.GetString("SelectDocCategoryTitle", resourceCulture);
            }
        }
        
        public static string SelectProgramTypeDesc {
            get {
                return ResourceManager.GetString("SelectProgramTypeDesc", resourceCulture);
            }
        }
        
        public static string SelectProgramTypeTitle {
            get {
                return ResourceManager.GetString("SelectProgramTypeTitle", resourceCulture);
            }
        }
        
        public static string SessionExpiredAlert {
            get {
                return ResourceManager.GetString("SessionExpiredAlert", resourceCulture);
            }
        }
        
        public static string SessionExpiredMsg {
            get {
                return ResourceManager.GetString("SessionExpiredMsg", resourceCulture);
            }
        }
        
        public static string SettingsPageAbout {
            get {
                return ResourceManager.GetString("SettingsPageAbout", resourceCulture);
            }
        }
        
        public static string SettingsPageFAQ {
            get {
                return ResourceManager.GetString("SettingsPageFAQ", resourceCulture);
            }
        }
        
        public static string SettingsPageFeedback {
            get {
                return ResourceManager.GetString("SettingsPageFeedback", resourceCulture);
            }
        }
        
        public static string SettingsPageHelp {
            get {
                return ResourceManager.GetString("SettingsPageHelp", resourceCulture);
            }
        }
        
        public static string SettingsPageHome {
            get {
                return ResourceManager.GetString("SettingsPageHome", resourceCulture);
            }
        }
        
        public static string SettingsPageLanguage {
            get {
                return ResourceManager.GetString("SettingsPageLanguage", resourceCulture);
            }
        }
        
        public static string SettingsPageTerms {
            get {
                return ResourceManager.GetString("SettingsPageTerms", resourceCulture);
            }
        }
        
        public static string SocialServicesDistrict {
            get {
                return ResourceManager.GetString("SocialServicesDistrict", resourceCulture);
            }
        }
        
        public static string SubmissionHistoryNoHistory {
            get {
                return ResourceManager.GetString("SubmissionHistoryNoHistory", resourceCulture);
            }
        }
        
        public static string SubmissionHistoryPageTitle {
            get {
                return ResourceManager.GetString("SubmissionHistoryPageTitle", resourceCulture);
            }
        }
        
        public static string SubmissionHistoryPageTitle1 {
            get {
                return ResourceManager.GetString("SubmissionHistoryPageTitle1", resourceCulture);
            }
        }
        
        public static string SubmitButton {
            get {
                return ResourceManager.GetString("SubmitButton", resourceCulture);
            }
        }
        
        public static string TakePictureAddPage {
            get {
                return ResourceManager.GetString("TakePictureAddPage", resourceCulture);
            }
        }
        
        public static string TakePictureCapture {
            get {
                return ResourceManager.GetString("TakePictureCapture", resourceCulture);
            }
        }
        
        public static string TakePictureDelLabel {
            get {
                return ResourceManager.GetString("TakePictureDelLabel", resourceCulture);
            }
        }
        
        public static string TakePictureGiveAccess {
            get {
                return ResourceManager.GetString("TakePictureGiveAccess", resourceCulture);
            }
        }
        
        public static string TakePictureNotNow {
            get {
                return ResourceManager.GetString("TakePictureNotNow", resourceCulture);
            }
        }
        
        public static string TakePicturePromptDesc {
            get {
                return ResourceManager.GetString("TakePicturePromptDesc", resourceCulture);
            }
        }
        
        public static string TakePicturePromptTitle {
            get {
                return ResourceManager.GetString("TakePicturePromptTitle", resourceCulture);
            }
        }
        
        public static string TermsPageAgreeLabel {
            get {
                return ResourceManager.GetString("TermsPageAgreeLabel", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphText1 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphText1", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphText2 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphText2", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphText3 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphText3", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphTitle1 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphTitle1", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphTitle2 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphTitle2", resourceCulture);
            }
        }
        
        public static string TermsPageBoldParagraphTitle3 {
            get {
                return ResourceManager.GetString("TermsPageBoldParagraphTitle3", resourceCulture);
            }
        }
        
        public static string TermsPageLastRevised {
            get {
                return ResourceManager.GetString("TermsPageLastRevised", resourceCulture);
            }
        }
        
        public static string TermsPageLastUpdated {
            get {
                return ResourceManager.GetString("TermsPageLastUpdated", resourceCulture);
            }
        }
        
        public static string TermsPageNoSelectionAlertlabel {
            get {
                return ResourceManager.GetString("TermsPageNoSelectionAlertlabel", resourceCulture);
            }
        }
        
        public static string TermsPageNoSelectionAlertText {
            get {
                return ResourceManager.GetString("TermsPageNoSelectionAlertText", resourceCulture);
            }
        }
        
        public static string TermsPageParagraph1 {
            get {
                return ResourceManager.GetString("TermsPageParagraph1", resourceCulture);
            }
        }
        
        public static string TermsPageParagraph2 {
            get {
                return ResourceManager.GetString("TermsPageParagraph2", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphItalic {
            get {
                return ResourceManager.GetString("TermsPageParagraphItalic", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText10 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText10", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText11 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText11", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText12 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText12", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText13 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText13", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText14 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText14", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText15 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText15", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText16 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText16", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText17 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText17", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText18 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText18", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText19 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText19", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText20 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText20", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText21 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText21", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText3 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText3", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText4 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText4", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText5 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText5", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText6 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText6", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText7 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText7", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText8 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText8", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphText9 {
            get {
                return ResourceManager.GetString("TermsPageParagraphText9", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle10 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle10", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle11 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle11", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle12 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle12", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle13 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle13", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle14 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle14", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle15 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle15", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle16 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle16", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle17 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle17", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle18 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle18", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle19 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle19", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle20 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle20", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle21 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle21", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle3 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle3", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle4 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle4", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle5 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle5", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle6 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle6", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle7 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle7", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle8 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle8", resourceCulture);
            }
        }
        
        public static string TermsPageParagraphTitle9 {
            get {
                return ResourceManager.GetString("TermsPageParagraphTitle9", resourceCulture);
            }
        }
        
        public static string TermsPagePleaseRead {
            get {
                return ResourceManager.GetString("TermsPagePleaseRead", resourceCulture);
            }
        }
        
        public static string TermsPageTitleLabel {
            get {
                return ResourceManager.GetString("TermsPageTitleLabel", resourceCulture);
            }
        }
        
        public static string UpdateButton {
            get {
                return ResourceManager.GetString("UpdateButton", resourceCulture);
            }
        }
        
        public static string UploadPageProgresslabel {
            get {
                return ResourceManager.GetString("UploadPageProgresslabel", resourceCulture);
            }
        }
        
        public static string ValuePropBodyLabel {
            get {
                return ResourceManager.GetString("ValuePropBodyLabel", resourceCulture);
            }
        }
        
        public static string ValuePropDistrictLabel {
            get {
                return ResourceManager.GetString("ValuePropDistrictLabel", resourceCulture);
            }
        }
        
        public static string YesButton {
            get {
                return ResourceManager.GetString("YesButton", resourceCulture);
            }
        }
    }
}
