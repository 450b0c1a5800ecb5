/*
 * Lets the OIDC client sign in through the MAUI web authenticator. It opens the start URL and
 * waits for the redirect to the end URL. It then rebuilds the end URL with the returned properties
 * as query parameters.
 */
using System;
using System.Threading.Tasks;
using IdentityModel.Client;
using IdentityModel.OidcClient.Browser;
using Microsoft.Maui.Authentication;

namespace IxdaNiaMaui.Authentication;

public class BrowserAuthenticator : IdentityModel.OidcClient.Browser.IBrowser
{
    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
      try
      {
        WebAuthenticatorResult authResult = await WebAuthenticator.Default.AuthenticateAsync(new Uri(options.StartUrl), new Uri(options.EndUrl));
        return new BrowserResult()
        {
          Response = new RequestUrl(options.EndUrl).Create(new Parameters(authResult.Properties)),
          ResultType = BrowserResultType.Success
        };
      }
      catch (TaskCanceledException)
      {
        return new BrowserResult()
        {
          ResultType = BrowserResultType.UserCancel
        };
      }
    }
}
