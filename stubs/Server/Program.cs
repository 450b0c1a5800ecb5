// Server stand-in for IxdaNia on 127.0.0.1: a plain stand-in for the sign-in service (OpenID
// discovery, authorize, token, userinfo; one test user, signed in at once) and a replacement of the
// document service (district list, upload, upload history). Settings: appsettings.json or the
// command line, e.g. --urls http://127.0.0.1:5080 --AccessTokenLifetimeSeconds=30 --RefuseUploads=true
// --DenySignIn=true --DistrictsFile=other.json;
// they are read on each request, so a change of the configuration takes effect at once.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Server;

/// <summary>
/// Serves the OpenID endpoints and the document endpoints from one app, with SignIn holding codes
/// and tokens in memory and Documents asking it for the user behind each access_token header.
/// Unlike a real OpenID provider, authorize asks for no login, the token endpoint checks neither a
/// PKCE verifier (though S256 is advertised) nor the client or redirect URI, and the key set at
/// /jwks is empty. All codes and tokens are lost when the process stops.
/// </summary>
public class Program
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        var app = builder.Build();
        var settings = app.Configuration;
        var signIn = new SignIn(settings);
        var documents = new Documents(settings, signIn);

        const string oidc = "/affwebservices/CASSO/oidc";
        app.MapGet(oidc + "/.well-known/openid-configuration", (HttpRequest request) =>
        {
            var issuer = $"{request.Scheme}://{request.Host}{oidc}";
            return Results.Json(new
            {
                issuer,
                authorization_endpoint = issuer + "/authorize",
                token_endpoint = issuer + "/token",
                userinfo_endpoint = issuer + "/userinfo",
                end_session_endpoint = issuer + "/logout",
                jwks_uri = issuer + "/jwks",
                response_types_supported = new[] { "code" },
                subject_types_supported = new[] { "public" },
                id_token_signing_alg_values_supported = new[] { "none" },
                code_challenge_methods_supported = new[] { "S256" }
            });
        });
        app.MapGet(oidc + "/jwks", () => Results.Json(new { keys = Array.Empty<object>() }));
        app.MapGet(oidc + "/authorize", (HttpRequest request) => signIn.Authorize(request));
        app.MapPost(oidc + "/token", async (HttpRequest request) => signIn.Token(await request.ReadFormAsync(), $"{request.Scheme}://{request.Host}{oidc}"));
        app.MapGet(oidc + "/userinfo", (HttpRequest request) =>
            signIn.UserOf(request.Headers.Authorization.ToString().Replace("Bearer ", "")) is { } user ? Results.Json(user) : Results.Unauthorized());

        // The district file is read from disk on every request, so it can be edited or swapped
        // while the server runs.
        app.MapGet("/api/v1/data/alldistrict", () => Results.Text(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, settings.GetValue("DistrictsFile", "districts.json"))), "application/json"));
        app.MapPost("/api/v1/uploadDocument", documents.Upload).DisableAntiforgery();
        app.MapGet("/api/v1/userUploadHistory", documents.History);
        return app;
    }
}

/// <summary>The sign-in stand-in: codes, tokens and their expiry, kept in memory.</summary>
class SignIn(IConfiguration settings)
{
    readonly ConcurrentDictionary<string, string> codes = new();
    readonly ConcurrentDictionary<string, (DateTimeOffset Expiry, Dictionary<string, string> User)> accessTokens = new();
    readonly ConcurrentDictionary<string, bool> refreshTokens = new();

    IConfigurationSection User => settings.GetSection("TestUser");

    /// <summary>Signs the test user in at once and sends the browser back with a code.</summary>
    public IResult Authorize(HttpRequest request)
    {
        var query = request.Query;
        if (settings.GetValue("DenySignIn", false))
            return Results.Redirect($"{query["redirect_uri"]}?error=access_denied&state={Uri.EscapeDataString(query["state"].ToString())}");
        var code = NewId();
        codes[code] = query["nonce"];
        return Results.Redirect($"{query["redirect_uri"]}?code={code}&state={Uri.EscapeDataString(query["state"].ToString())}");
    }

    public IResult Token(IFormCollection form, string issuer)
    {
        string nonce = null;
        var granted = form["grant_type"] == "authorization_code" ? codes.TryRemove(form["code"].ToString(), out nonce)
            : form["grant_type"] == "refresh_token" && refreshTokens.TryRemove(form["refresh_token"].ToString(), out _);
        if (!granted)
            return Results.Json(new { error = "invalid_grant" }, statusCode: 400);

        var now = DateTimeOffset.UtcNow;
        var lifetime = settings.GetValue("AccessTokenLifetimeSeconds", 3600);
        var claims = UserClaims();
        claims["iss"] = issuer;
        claims["aud"] = form["client_id"].ToString();
        claims["iat"] = now.ToUnixTimeSeconds();
        claims["exp"] = now.AddSeconds(lifetime).ToUnixTimeSeconds();
        if (nonce != null)
            claims["nonce"] = nonce;
        var accessToken = Jwt(new JsonObject { ["sub"] = User["Sub"], ["jti"] = NewId(), ["exp"] = now.AddSeconds(lifetime).ToUnixTimeSeconds() });
        accessTokens[accessToken] = (now.AddSeconds(lifetime), UserClaims().ToDictionary(c => c.Key, c => c.Value.ToString()));
        var refreshToken = NewId();
        refreshTokens[refreshToken] = true;
        return Results.Json(new
        {
            id_token = Jwt(claims),
            access_token = accessToken,
            refresh_token = refreshToken,
            token_type = "Bearer",
            expires_in = lifetime
        });
    }

    /// <summary>The claims of the user a token was issued to, while this stand-in's token has not expired.</summary>
    public Dictionary<string, string> UserOf(string accessToken)
        => accessToken != null && accessTokens.TryGetValue(accessToken, out var issued) && issued.Expiry > DateTimeOffset.UtcNow
            ? issued.User
            : null;

    JsonObject UserClaims() => new()
    {
        ["sub"] = User["Sub"],
        ["given_name"] = User["GivenName"],
        ["family_name"] = User["FamilyName"],
        ["name"] = $"{User["GivenName"]} {User["FamilyName"]}"
    };

    /// <summary>An unsigned JWT: the app reads its claims and expiry, no signature is checked.</summary>
    static string Jwt(JsonObject claims)
        => $"{Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}")}.{Base64Url(claims.ToJsonString())}.";

    static string Base64Url(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    static string NewId() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
}

/// <summary>The document service replacement: each upload is kept in a folder of its user's own.</summary>
class Documents(IConfiguration settings, SignIn signIn)
{
    string Folder(string sub) => Path.Combine(Path.GetFullPath(settings.GetValue("UploadFolder", "uploads")), sub);

    public async Task<IResult> Upload(HttpRequest request)
    {
        var user = signIn.UserOf(request.Headers["access_token"]);
        if (user == null)
            return Results.Unauthorized();
        if (settings.GetValue("RefuseUploads", false))
            return Results.StatusCode(503);
        if (!request.HasFormContentType)
            return Results.BadRequest();

        var form = await request.ReadFormAsync();
        if (form.Files.Count == 0)
            return Results.BadRequest(new { error = "no files" });

        var trackingNo = $"IX{DateTime.UtcNow:yyMMdd}{RandomNumberGenerator.GetInt32(100000, 999999)}";
        var folder = Directory.CreateDirectory(Path.Combine(Folder(user["sub"]), trackingNo)).FullName;
        var details = new JsonObject
        {
            ["trackingNo"] = trackingNo,
            ["submissionDate"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(),
            ["initiatedTs"] = request.Headers["X-TX-INITIATED-TS"].ToString()
        };
        foreach (var part in new[] { "userEnteredInfo", "documentInfo", "deviceInfo" })
            details[part] = JsonNode.Parse(form[part].ToString());
        await File.WriteAllTextAsync(Path.Combine(folder, "details.json"), details.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        foreach (var file in form.Files)
        {
            await using var stream = File.Create(Path.Combine(folder, Path.GetFileName(file.FileName)));
            await file.CopyToAsync(stream);
        }
        return Results.Json(new { trackingNo, confirmationDate = DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") });
    }

    public IResult History(HttpRequest request)
    {
        var user = signIn.UserOf(request.Headers["access_token"]);
        if (user == null)
            return Results.Unauthorized();

        var folder = Folder(user["sub"]);
        var uploads = !Directory.Exists(folder) ? [] : Directory.GetDirectories(folder)
            .Select(upload => JsonNode.Parse(File.ReadAllText(Path.Combine(upload, "details.json"))))
            .OrderBy(details => details["submissionDate"].ToString())
            .Select(details => new
            {
                appTrackingNumber = details["trackingNo"].ToString(),
                districtName = details["userEnteredInfo"]["district"]?.ToString(),
                docCategory = details["userEnteredInfo"]["docCategoryCode"]?.ToString(),
                submissionDate = details["submissionDate"].ToString()
            }).ToList();
        return Results.Json(new { data = uploads });
    }
}
