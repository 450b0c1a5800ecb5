/*
 * Carries the sign-in settings in LoginConfig and passes them into the OidcClient options of
 * LoginClient; the scope cannot be set there and always comes from AppConstants.Scope.
 */
using IdentityModel.OidcClient;
using IxdaNia.Constants;

namespace IxdaNia.Authentication;

public class LoginConfig
{
    /// <summary>
    /// Used as the Authority, so discovery is read below this address.
    /// </summary>
    public string Domain { get; set; }
    public string ClientId { get; set; }
    public string RedirectUri { get; set; }
    public string PostLogoutRedirectUri { get; set; }
    public IdentityModel.OidcClient.Browser.IBrowser Browser { get; set; }
}

/// <summary>The OpenID Connect client of the sign-in service, set up from LoginConfig.</summary>
public class LoginClient(LoginConfig config) : OidcClient(new OidcClientOptions
{
    Authority = config.Domain,
    ClientId = config.ClientId,
    RedirectUri = config.RedirectUri,
    PostLogoutRedirectUri = config.PostLogoutRedirectUri,
    Browser = config.Browser,
    Scope = AppConstants.Scope
})
{
}
