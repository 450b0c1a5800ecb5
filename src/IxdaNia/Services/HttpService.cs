using System.Net.Http.Json;
using System.Text.Json;

namespace IxdaNia.Services;

public class HttpService : IHttpService
{
    static readonly JsonSerializerOptions jsonOptions = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// One client for the app's lifetime; the token and headers go on each request, not on the
    /// client.
    /// </summary>
    readonly HttpClient client = new();

    public Task<TResult> GetAsync<TResult>(string uri, string token = "")
        => SendAsync<TResult>(new HttpRequestMessage(HttpMethod.Get, uri), token, null);

    public Task<TResult> PostAsync<TResult>(string uri, HttpContent content, string token = "", Dictionary<string, string> headers = null)
        => SendAsync<TResult>(new HttpRequestMessage(HttpMethod.Post, uri) { Content = content }, token, headers);

    async Task<TResult> SendAsync<TResult>(HttpRequestMessage request, string token, Dictionary<string, string> headers)
    {
        // The document service reads the token from its access_token header.
        if (!string.IsNullOrEmpty(token))
            request.Headers.Add("access_token", token);
        foreach (var header in headers ?? [])
            request.Headers.Add(header.Key, header.Value);

        using var response = await client.SendAsync(request);
        if (!response.IsSuccessStatusCode)
            return default;

        return await response.Content.ReadFromJsonAsync<TResult>(jsonOptions);
    }
}
