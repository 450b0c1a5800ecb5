namespace IxdaNia.Services;

/// <summary>
/// Provides navigation services for the application.
/// </summary>
public interface INavigationService
{
	/// <summary>
	/// Gets or sets the current shell navigation state.
	/// </summary>
	ShellNavigationState ShellNavigationState { get; set; }

	/// <summary>
	/// Initializes the navigation state.
	/// </summary>
	Task InitNavigationAsync();

	/// <summary>
	/// Navigates to the specified route using the provided route parameters dictionary.
	/// </summary>
	Task NavigateAsync(string route, IDictionary<string, object> routeParameters = null);

	/// <summary>
	/// Verifies the user token status and navigates to the specified route using the provided route parameters dictionary.
	/// </summary>
	Task VerifyTokenNavigateAsync(string route, IDictionary<string, object> routeParameters = null);

	/// <summary>
	/// Displays a page as a modal.
	/// </summary>
	Task DisplayModalAsync(Microsoft.Maui.Controls.Page page);

	/// <summary>
	/// Pops the modal page from the navigation stack.
	/// </summary>
	Task PopModalAsync();
}
