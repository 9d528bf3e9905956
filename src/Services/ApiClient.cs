/*
 * Builds each server request from the member code and key, sends it through ReadAsync and turns
 * the JSON reply into the requested response type. The GET calls carry their values in the query
 * string, while the send call posts them as a form body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using WelveFen.Models;

namespace WelveFen.Services
{
    /// <summary>
    /// The messaging server's client. Its address is the setting WELVEFEN_API_URL, else the local
    /// default. Every call shares one HttpClient, and failures come back as null.
    /// </summary>
    public class ApiClient
    {
        private readonly HttpClient _http;
        /// <summary>
        /// Read once per instance. TrimEnd drops a trailing slash, so ".../api/" still yields
        /// ".../api/messages.php".
        /// </summary>
        private readonly string BaseUrl =
            (Environment.GetEnvironmentVariable("WELVEFEN_API_URL") ?? "http://localhost:5080/api").TrimEnd('/');

        public ApiClient()
        {
            // A reply slower than ten seconds cancels the request, which ReadAsync turns into
            // null.
            _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        }

        public Task<MessageResponse?> GetMessagesAsync(string code, string authKey, long since)
        {
            // Escaping keeps characters such as & or + in the code or key from splitting the
            // query.
            return GetAsync<MessageResponse>($"{BaseUrl}/messages.php?user={Uri.EscapeDataString(code)}&key={Uri.EscapeDataString(authKey)}&since={since}");
        }

        public Task<MembersResponse?> GetMembersAsync(string code, string authKey, string q = "")
        {
            return GetAsync<MembersResponse>($"{BaseUrl}/members.php?user={Uri.EscapeDataString(code)}&key={Uri.EscapeDataString(authKey)}&q={Uri.EscapeDataString(q)}");
        }

        public Task<SendResponse?> SendMessageAsync(string code, string authKey, string to, string body)
        {
            return ReadAsync<SendResponse>(() => _http.PostAsync($"{BaseUrl}/send.php", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["user"] = code,
                ["key"] = authKey,
                ["to"] = to,
                ["msg"] = body
            })));
        }

        private Task<T?> GetAsync<T>(string url) where T : class => ReadAsync<T>(() => _http.GetAsync(url));

        /// <summary>
        /// The request arrives as a factory so it starts inside the try. Connection errors,
        /// timeouts, a non-success status and unparsable JSON all end as null.
        /// </summary>
        private static async Task<T?> ReadAsync<T>(Func<Task<HttpResponseMessage>> request) where T : class
        {
            try
            {
                var response = await request();
                if (!response.IsSuccessStatusCode) return null;
                var json = await response.Content.ReadAsStringAsync();
                return JsonSerializer.Deserialize<T>(json, JsonOptions);
            }
            catch { return null; }
        }

        /// <summary>
        /// Case-insensitive matching lets a JSON key such as "Messages" fill the messages property.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
