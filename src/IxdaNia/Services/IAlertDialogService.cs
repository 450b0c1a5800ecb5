namespace IxdaNia.Services;

/// <summary>
/// Provides alert, dialog, action sheet and snackbar services for the application.
/// </summary>
public interface IAlertDialogService
{
	Task DisplayAlertAsync(string title, string message, string cancelButtonLabel);

	Task<bool> DisplayDialogAsync(string title, string message, string acceptButtonLabel, string cancelButtonLabel);

	Task<string> DisplayActionSheetAsync(string title, string cancel, string destruction, params string[] options);

	Task DisplayErrorSnackbarAsync(string message);
}
