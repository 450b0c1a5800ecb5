/*
 * Builds the MAUI app. It registers the App class, named fonts and two UI toolkits, then adds
 * authentication, shared services and Shell-routed pages to the container. It applies a
 * form-control handler change, starts App Center analytics and crash reporting, and builds the
 * app, whose container later supplies App's constructor arguments.
 */
using CommunityToolkit.Maui;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.LifecycleEvents;
using IxdaNia.Authentication;
using IxdaNia.Constants;
using IxdaNia.Data;
using IxdaNia.Helpers;
using IxdaNia.Services;
using IxdaNia.ViewModels;
using IxdaNia.Views;
using IxdaNiaMaui.Authentication;
using Syncfusion.Maui.Toolkit.Hosting;

namespace IxdaNia;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                // Each font file is registered under the alias given as the second argument, and
                // styles select the font by that alias.
                fonts.AddFont("DSari_Bold.otf", "DSari");
                fonts.AddFont("ProximaNova_Bold.otf", "ProximaNovaBold");
                fonts.AddFont("ProximaNova_Reg.otf", "ProximaNova");
                fonts.AddFont("ProximaNova_RegIt.otf", "ProximaNovaRegIt");
                fonts.AddFont("ProximaNova_Sbold.otf", "ProximaNovaSBold");
                fonts.AddFont("fa-solid-900.ttf", "FontAwesome");
            })
            .UseMauiCommunityToolkit()
            .ConfigureSyncfusionToolkit();

        // These only add registrations; nothing is resolved until Build, so their order among
        // themselves does not matter.
        builder.AddAuthentication();
        builder.AddServices();
        builder.AddViews();

        FormControlHandler.AddDone();

        AppCenter.LogLevel = LogLevel.Verbose;

        // The Android and iOS constants are joined into one string and passed to App Center as a
        // single secret.
        var appSecret = AppConstants.AndroidAppSecret + AppConstants.IOSAppSecret;

        // Enables the Analytics and Crashes modules before the app is built.
        AppCenter.Start(appSecret, typeof(Analytics), typeof(Crashes));


        return builder.Build();
    }

    /// <summary>
    /// Every service is a singleton, so all pages and view models share one instance of each for
    /// the app's lifetime.
    /// </summary>
    static void AddServices(this MauiAppBuilder builder)
    {
        builder.Services.AddSingleton<LocalDatabase>();
        builder.Services.AddSingleton<IHttpService, HttpService>();
        builder.Services.AddSingleton<IAlertDialogService, AlertDialogService>();
        builder.Services.AddSingleton<IAppCenterTrackingService, AppCenterTrackingService>();
        builder.Services.AddSingleton<IPreferencesService, PreferencesService>();
        builder.Services.AddSingleton<ILoginService, LoginService>();
        builder.Services.AddSingleton<INavigationService, NavigationService>();
        builder.Services.AddSingleton<IDistrictService, DistrictService>();
        builder.Services.AddSingleton<IDataService, DataService>();
        builder.Services.AddSingleton<ILanguageService, LanguageService>();
        builder.Services.AddSingleton<IFileService, FileService>();
        builder.Services.AddSingleton<IDeviceService, DeviceService>();
        builder.Services.AddSingleton<IUploadService, UploadService>();

    }


    /// <summary>
    /// Creates one LoginClient from app constants, with BrowserAuthenticator handling the browser
    /// step of sign-in and sign-out redirects.
    /// </summary>
    static void AddAuthentication(this MauiAppBuilder builder)

    {
        var config = new LoginConfig
        {
            Domain = AppConstants.DomainUrl,
            ClientId = AppConstants.ClientID,
            RedirectUri = AppConstants.RedirectUri,
            PostLogoutRedirectUri = AppConstants.LogOutUrl,
            Browser = new BrowserAuthenticator()
        };

        // The instance is built here at registration time, so configuration errors surface during
        // startup rather than on first use.
        builder.Services.AddSingleton<LoginClient>(new LoginClient(config));


    }


    /// <summary>
    /// Each call registers a page and its view model as transient and maps the page to a Shell
    /// route, so every navigation gets fresh instances.
    /// </summary>
    static void AddViews(this MauiAppBuilder builder)
    {
        builder.Services.AddTransientWithShellRoute<LanguagePage, LanguageViewModel>("language");
        builder.Services.AddTransientWithShellRoute<ValuePage, ValuePageViewModel>("value");
        builder.Services.AddTransientWithShellRoute<TermsPage, TermsViewModel>("terms");
        builder.Services.AddTransientWithShellRoute<DisclaimerPage, DisclaimerViewModel>("disclaimer");
        // ProcessPage is paired with the base view model itself rather than a dedicated subclass.
        builder.Services.AddTransientWithShellRoute<ProcessPage, BaseViewModel>("process");
        builder.Services.AddTransientWithShellRoute<LoginPage, LoginViewModel>("login");
        builder.Services.AddTransientWithShellRoute<HomePage, HomeViewModel>("home");
        builder.Services.AddTransientWithShellRoute<DistrictPage, SelectDistrictViewModel>("district");
        builder.Services.AddTransientWithShellRoute<HistoryPage, HistoryViewModel>("history");
        builder.Services.AddTransientWithShellRoute<SettingsPage, SettingsViewModel>("settings");
        builder.Services.AddTransientWithShellRoute<DocCategoryProgramPage, SelectDocCategoryViewModel>("category");
        builder.Services.AddTransientWithShellRoute<FileUploadPage, FileUploadViewModel>("upload");
        builder.Services.AddTransientWithShellRoute<DataEntryIdentity, DataEntryIdentityViewModel>("identity");
        builder.Services.AddTransientWithShellRoute<DataEntryCase, DataEntryCaseViewModel>("case");
        builder.Services.AddTransientWithShellRoute<ReviewPage, ReviewViewModel>("review");
        builder.Services.AddTransientWithShellRoute<EditPage, EditViewModel>("edit");
        // Disclaimer and terms pages are also registered under "settings/" routes, so the same
        // pages are reachable from two paths.
        builder.Services.AddTransientWithShellRoute<DisclaimerPage, DisclaimerViewModel>("settings/disclaimer");
        builder.Services.AddTransientWithShellRoute<FAQPage, FAQViewModel>("faq");
        builder.Services.AddTransientWithShellRoute<TermsPage, TermsViewModel>("settings/terms");
        builder.Services.AddTransientWithShellRoute<ConfirmationPage, ConfirmationViewModel>("confirmation");
        builder.Services.AddTransientWithShellRoute<UploadFailurePage, UploadFailureViewModel>("uploadFailed");
    }
}
