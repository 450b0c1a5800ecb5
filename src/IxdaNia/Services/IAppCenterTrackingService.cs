namespace IxdaNia.Services;

/// <summary>
/// Provides event and error tracking services for the application.
/// </summary>
public interface IAppCenterTrackingService
{
	void TrackEvent(string eventName, Dictionary<string, string> properties = null);

	void TrackError(Exception exception, Dictionary<string, string> errorProperties = null, string attachmentName = "");
}
