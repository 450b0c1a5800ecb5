using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using IxdaNia.Models;
using IxdaNia.Services;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace IxdaNia.ViewModels;

/// <summary>
/// Exposes properties and commands for the settings page to use.
/// </summary>
public partial class SettingsViewModel : BaseViewModel
{
    private readonly ILanguageService languageService;

    ///// <summary>
    ///// Gets or sets the collection of languages that the application supports
    ///// </summary>
    [ObservableProperty]
    private ObservableCollection<Language> languages;

    ///// <summary>
    ///// Gets or sets the user profile
    ///// </summary>
    [ObservableProperty]
    private UserProfile userProfile;

    ///// <summary>
    ///// Gets or sets the application version to display on the settings page
    ///// Set in the constructor
    ///// </summary>
    [ObservableProperty]
    private string appVersion;

    [ObservableProperty]
    private bool isResetVisible;

    [ObservableProperty]
    private string env;

    [ObservableProperty]
    private string appBuild;

    /// <summary>
    /// Passes the newly selected application language to the language service
    /// </summary>
    partial void OnSelectedLanguageChanged(Language value)
    {
        languageService.SetCurrentLanguage(value);
    }

    /// <summary>
    /// The generated setter only raises changes for a new value, so reselecting the current
    /// language does nothing.
    /// </summary>
    [ObservableProperty]
    private Language selectedLanguage;



    /// <summary>
    /// Initializes a new instance of the <see cref="SettingsViewModel"/> class.
    /// </summary>
    /// <param name="navigationService">Injected navigation service</param>
    /// <param name="_languageService">Injected language service</param>
    public SettingsViewModel(INavigationService navigationService, ILanguageService _languageService, ILoginService loginService)
        : base(navigationService)
    {
        languageService = _languageService;
        UserProfile = loginService.GetUserProfile();
        // Version and build come from the installed package, not from app settings.
        AppVersion = AppInfo.VersionString;
        AppBuild = AppInfo.BuildString;
        Languages = new ObservableCollection<Language>(_languageService.Languages);
        // Set after Languages is filled, so the picker can find the current language among its
        // items.
        SelectedLanguage = _languageService.GetCurrentLanguage();
        // Hidden until other code sets it.
        IsResetVisible = false;
    }

    ///// <summary>
    ///// Navigate to settings page
    ///// </summary>
    [RelayCommand]
    async Task GoToSettings()
    {
        await navigationService.VerifyTokenNavigateAsync("settings", null);
    }

    /// <summary>
    /// Navigate to home page
    /// </summary>
    [RelayCommand]
    async Task GoToHome()
    {
        await navigationService.VerifyTokenNavigateAsync("home", null);
    }

    /// <summary>
    /// Navigate to eula page
    /// </summary>
    [RelayCommand]
    async Task GoToTerms()
    {
        await navigationService.VerifyTokenNavigateAsync("settings/terms", null);
    }

    /// <summary>
    /// Navigate to disclaimer page
    /// </summary>
    [RelayCommand]
    async Task GoToDisclaimer()
    {
        await navigationService.VerifyTokenNavigateAsync("settings/disclaimer", null);
    }

    /// <summary>
    /// Navigate to FAQ page
    /// </summary>
    [RelayCommand]
    async Task GoToFAQ()
    {
        await navigationService.VerifyTokenNavigateAsync("faq", null);
    }

    [RelayCommand]
    async Task GiveFeedback()
    {
        // Only opens the store page when the launcher reports that the address can be handled;
        // otherwise the command does nothing.
        var canOpenAppStore = await Launcher.Default.CanOpenAsync("https://play.google.com/store/apps/details?id=com.example.docsubmit");
        if (canOpenAppStore)
            await Launcher.Default.OpenAsync("https://play.google.com/store/apps/details?id=com.example.docsubmit");
    }

}
