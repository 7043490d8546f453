// Stand-in for the maker's AlbeLix library: an HTTP GET with URL-encoded parameters, empty on failure.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace AlbeLix.Helper
{
    public static class InternetHelper
    {
        public static async Task<string> GetRequest(string url, Dictionary<string, string> parameters, int timeoutMilliseconds)
        {
            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            using (var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds) })
            {
                try
                {
                    return await client.GetStringAsync(url + "?" + query);
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
                {
                    return string.Empty;
                }
            }
        }
    }
}
