namespace IxdaNia.Services;

/// <summary>
/// Provides HTTP client services for making GET and POST requests to remote endpoints.
/// </summary>
public interface IHttpService
{
	/// <summary>
	/// Returns a task containing the result of a GET request to the provided URI.
	/// </summary>
	/// <typeparam name="TResult">The expected return type</typeparam>
	/// <param name="uri">The URI of the GET request</param>
	/// <param name="token">The authorization token</param>
	/// <returns>
	/// A task containing the deserialized response content returned from the request. 
	/// If the response is unsuccessful, the task will return default(TResult).
	/// </returns>
	Task<TResult> GetAsync<TResult>(string uri, string token = "");

	/// <summary>
	/// Returns a task containing the result of a POST request to the provided URI.
	/// </summary>
	/// <typeparam name="TResult">The expected return type</typeparam>
	/// <param name="uri">The URI of the POST request</param>
	/// <param name="content">The HTTP request content</param>
	/// <param name="token">The authorization token</param>
	/// <param name="headers">The HTTP headers</param>
	/// <returns>
	/// A task containing the deserialized response content returned from the request. 
	/// If the response is unsuccessful, the task will return default(TResult).
	/// </returns>
	Task<TResult> PostAsync<TResult>(string uri, HttpContent content, string token = "", Dictionary<string, string> headers = null);
}
