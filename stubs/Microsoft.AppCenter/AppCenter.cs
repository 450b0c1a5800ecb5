// Stand-in for the Microsoft.AppCenter SDK (Analytics, Crashes), which is retired and not served
// here: it records each event and error in memory and writes it to the standard error stream, so a
// run shows what the app tracked.
namespace Microsoft.AppCenter
{
    public enum LogLevel { Verbose, Debug, Info, Warn, Error, Assert, None }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Log($"appcenter: started {string.Join(", ", services.Select(s => s.Name))}");
        }

        internal static void Log(string line)
        {
            if (LogLevel <= LogLevel.Info)
                Console.Error.WriteLine(line);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static bool enabled = true;

        public static List<(string Name, IDictionary<string, string>? Properties)> Events { get; } = [];

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enable)
        {
            enabled = enable;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string>? properties = null)
        {
            if (!enabled)
                return;
            lock (Events)
                Events.Add((name, properties));
            AppCenter.Log($"event: {name}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorAttachmentLog
    {
        public string FileName { get; private init; } = "";
        public string Text { get; private init; } = "";

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) => new() { Text = text, FileName = fileName };
    }

    public static class Crashes
    {
        static bool enabled = true;

        public static List<(Exception Exception, IDictionary<string, string>? Properties, ErrorAttachmentLog[] Attachments)> Errors { get; } = [];

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enable)
        {
            enabled = enable;
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string>? properties = null, params ErrorAttachmentLog[] attachments)
        {
            if (!enabled)
                return;
            lock (Errors)
                Errors.Add((exception, properties, attachments));
            AppCenter.Log($"error: {exception.GetType().Name}: {exception.Message}");
        }
    }
}
