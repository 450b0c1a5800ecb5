using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides file management services for retrieving user files from the device.
/// </summary>
public interface IFileService
{
	/// <summary>
	/// Returns a task containing the file selected by the user on the device.
	/// </summary>
	Task<UserFile> ChooseFile();

	/// <summary>
	/// Returns a task containing the image selected by the user on the device.
	/// </summary>
	Task<UserFile> ChoosePhoto();

	/// <summary>
	/// Returns a task containing the image captured by the user using the camera.
	/// </summary>
	Task<UserFile> CapturePhoto();

	/// <summary>
	/// Returns all user files stored on the device.
	/// </summary>
	List<UserFile> GetUserFiles();

	/// <summary>
	/// Updates the set of user files stored on the device.
	/// </summary>
	void UpdateUserFiles(List<UserFile> files);
}
