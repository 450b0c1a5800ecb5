using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides document upload services for the application.
/// </summary>
public interface IUploadService
{
	/// <summary>
	/// Returns the current submission information.
	/// </summary>
	SubmissionInfo GetSubmissionInfo();

	/// <summary>
	/// Updates the submission information.
	/// </summary>
	void UpdateSubmissionInfo(SubmissionInfo _submissionInfo);

	/// <summary>
	/// Returns the confirmation information for the upload.
	/// </summary>
	ConfirmationInfo GetConfirmationInfo();

	/// <summary>
	/// Uploads the submission using the provided token.
	/// </summary>
	Task Upload(string token);
}
