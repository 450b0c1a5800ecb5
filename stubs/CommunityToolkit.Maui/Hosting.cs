// Stand-in for the CommunityToolkit.Maui package, which no registry serves here: only the members
// IxdaNia calls, written from its callers.
using CommunityToolkit.Maui.Alerts;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>Nothing to set up on a device without platform handlers.</summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;

        /// <summary>Registers page and view model as transient and the page under its Shell route.</summary>
        public static IServiceCollection AddTransientWithShellRoute<TPage, TViewModel>(this IServiceCollection services, string route)
            where TPage : NavigableElement where TViewModel : class
        {
            services.AddTransient<TPage>();
            services.AddTransient<TViewModel>();
            Routing.RegisterRoute(route, typeof(TPage));
            return services;
        }
    }
}

namespace CommunityToolkit.Maui.Core
{
    public class SnackbarOptions
    {
        public Color? BackgroundColor { get; set; }
        public Color? TextColor { get; set; }
        public Color? ActionButtonTextColor { get; set; }
        public Microsoft.Maui.Font Font { get; set; }
        public Microsoft.Maui.Font ActionButtonFont { get; set; }
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    /// <summary>A snackbar on a text screen: its message is written out when shown.</summary>
    public class Snackbar
    {
        public string Text { get; private init; } = "";
        public string ActionButtonText { get; private init; } = "";

        public static Snackbar Make(string message, Action? action = null, string actionButtonText = "OK", TimeSpan? duration = null, Core.SnackbarOptions? visualOptions = null)
            => new() { Text = message, ActionButtonText = actionButtonText };

        public Task Show(CancellationToken token = default)
        {
            Console.WriteLine($"snackbar: {Text} | {ActionButtonText}");
            return Task.CompletedTask;
        }
    }
}
