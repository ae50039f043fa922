// Stand-in for the platform's web helper, which can't be had: fetches a url with HttpClient.
namespace Elvavex.Helpers;

public static class WebHelper
{
    static readonly HttpClient Client = new();

    /// <summary>Response body of a GET; a status that is not a success throws.</summary>
    public static Stream RecieveStream(string url)
    {
        return Client.Send(new(HttpMethod.Get, url)).EnsureSuccessStatusCode().Content.ReadAsStream();
    }
}
