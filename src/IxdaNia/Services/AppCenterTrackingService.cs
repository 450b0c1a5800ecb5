/*
 * Sends analytics events and handled errors to App Center. Before tracking, it switches the
 * Analytics or Crashes module back on if that module is disabled.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace IxdaNia.Services;

public class AppCenterTrackingService : IAppCenterTrackingService
{
    public async void TrackEvent(string eventName, Dictionary<string, string> properties = null)
    {
        if (!Analytics.IsEnabledAsync().Result)
            await Analytics.SetEnabledAsync(true);

        Analytics.TrackEvent(eventName, properties);
    }

    public async void TrackError(Exception exception, Dictionary<string, string> properties = null, string attachmentName = "")
    {
        if (!Crashes.IsEnabledAsync().Result)
            await Crashes.SetEnabledAsync(true);

        // The full exception text, including the stack trace, is attached as a text log under the
        // given attachment name.
        var attachments = new[]
                          {
                              ErrorAttachmentLog.AttachmentWithText(exception.ToString(), attachmentName),
                          };
        Crashes.TrackError(exception, properties, attachments);
    }
}
