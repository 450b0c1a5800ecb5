using System.Text.Json;
using IdentityModel.OidcClient;
using Microsoft.IdentityModel.Tokens;
using IxdaNia.Authentication;
using IxdaNia.Models;

namespace IxdaNia.Services;

public class LoginService(LoginClient loginClient) : ILoginService
{
    const string AccessTokenKey = "AccessToken";

    UserProfile userProfile = new();

    public Task<LoginResult> LoginAsync(CancellationToken cancellationToken = new())
        => loginClient.LoginAsync(new LoginRequest(), cancellationToken);

    public Task<LogoutResult> LogoutAsync(string idToken, CancellationToken cancellationToken = new())
        => loginClient.LogoutAsync(new LogoutRequest { IdTokenHint = idToken }, cancellationToken);

    public UserProfile GetUserProfile() => userProfile;

    /// <summary>
    /// Builds the profile from the sign-in claims; without a full name claim the given and family
    /// names make it.
    /// </summary>
    public void SaveUserProfile(LoginResult loginResult)
    {
        var firstName = loginResult.User.FindFirst("given_name")?.Value;
        var lastName = loginResult.User.FindFirst("family_name")?.Value;
        userProfile = new UserProfile
        {
            FirstName = firstName,
            LastName = lastName,
            Name = loginResult.User.FindFirst("name")?.Value ?? $"{firstName} {lastName}".Trim()
        };
    }

    public Task<string> GetAccessToken() => SecureStorage.Default.GetAsync(AccessTokenKey);

    /// <summary>
    /// The access token is a JWT; it is valid while its exp claim (seconds since 1970 UTC) lies
    /// ahead. A missing token is not valid.
    /// </summary>
    public async Task<bool> IsAccessTokenValid()
    {
        var token = await GetAccessToken();
        if (string.IsNullOrEmpty(token))
            return false;

        var payload = JsonDocument.Parse(Base64UrlEncoder.Decode(token.Split('.')[1]));
        var expiry = DateTimeOffset.FromUnixTimeSeconds(payload.RootElement.GetProperty("exp").GetInt64());
        return expiry > DateTimeOffset.UtcNow;
    }

    public Task SaveAccessToken(string accessToken) => SecureStorage.Default.SetAsync(AccessTokenKey, accessToken);
}
