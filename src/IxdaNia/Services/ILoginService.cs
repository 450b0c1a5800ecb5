using IdentityModel.OidcClient;
using IxdaNia.Models;

namespace IxdaNia.Services;

/// <summary>
/// Provides authentication and user profile management services for the application.
/// </summary>
public interface ILoginService
{
	/// <summary>
	/// Returns a task containing the LoginResult returned by the authentication client.
	/// </summary>
	Task<LoginResult> LoginAsync(CancellationToken cancellationToken = new());

	/// <summary>
	/// Returns a task containing the LogoutResult returned by the authentication client.
	/// </summary>
	Task<LogoutResult> LogoutAsync(string idToken, CancellationToken cancellationToken = new());

	/// <summary>
	/// Returns the user profile.
	/// </summary>
	UserProfile GetUserProfile();

	/// <summary>
	/// Saves the user profile from the LoginResult provided by the authentication client.
	/// </summary>
	void SaveUserProfile(LoginResult loginResult);

	/// <summary>
	/// Returns the access token.
	/// </summary>
	Task<string> GetAccessToken();

	/// <summary>
	/// Returns true if the access token is valid; returns false otherwise.
	/// </summary>
	Task<bool> IsAccessTokenValid();

	/// <summary>
	/// Saves the access token.
	/// </summary>
	Task SaveAccessToken(string accessToken);
}
