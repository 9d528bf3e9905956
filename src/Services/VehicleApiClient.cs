/*
 * Fetches vehicle lookup data over HTTP and turns the JSON into string lists, TrimInfo lists or a
 * VinResult. The endpoint base comes from the WELVEFEN_VEHICLE_API_URL environment variable, or a
 * built-in default when that is unset. Year, make and model lists share one GET helper, while the
 * trims, VIN and parts requests each make their own call. Every public method swallows failures: a
 * non-success status, a network error, a timeout or bad JSON yields an empty list or null, never
 * an exception. One HttpClient with a 10-second timeout serves all calls and is released by
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace WelveFen.Services
{
    public class VehicleApiClient : IDisposable
    {
        private readonly HttpClient _http;
        /// <summary>
        /// Read once per instance when it is constructed, so changing the environment variable
        /// later has no effect on an existing client.
        /// </summary>
        private readonly string BaseUrl = Environment.GetEnvironmentVariable("WELVEFEN_VEHICLE_API_URL") ?? "https://vehicles.example/cars_api/api";

        public VehicleApiClient()
        {
            // A request that runs past ten seconds throws TaskCanceledException, and each method's
            // catch turns that into an empty result.
            _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        }

        /// <summary>
        /// Calls made after Dispose throw ObjectDisposedException inside the try blocks, so they
        /// quietly return empty results.
        /// </summary>
        public void Dispose() => _http.Dispose();

        public async Task<List<string>> GetYearsAsync()
        {
            return await GetListAsync($"{BaseUrl}/years.php");
        }

        public async Task<List<string>> GetMakesAsync(string year)
        {
            // Each query value goes through Uri.EscapeDataString, so a value such as "Land Rover"
            // is sent as "Land%20Rover" and cannot break the query string.
            return await GetListAsync($"{BaseUrl}/makes.php?year={Uri.EscapeDataString(year)}");
        }

        public async Task<List<string>> GetModelsAsync(string year, string make)
        {
            return await GetListAsync($"{BaseUrl}/models.php?year={Uri.EscapeDataString(year)}&make={Uri.EscapeDataString(make)}");
        }

        public async Task<List<TrimInfo>> GetTrimsAsync(string year, string make, string model)
        {
            try
            {
                var url = $"{BaseUrl}/trims.php?year={Uri.EscapeDataString(year)}&make={Uri.EscapeDataString(make)}&model={Uri.EscapeDataString(model)}";
                var response = await _http.GetAsync(url);
                // An error status returns an empty list, so callers cannot tell a failed request
                // from a model that has no trims.
                if (!response.IsSuccessStatusCode) return new();
                var json = await response.Content.ReadAsStringAsync();
                var data = JsonSerializer.Deserialize<TrimsResponse>(json, JsonOptions);
                // This is null when the body is JSON null or has no available_trims; both cases
                // fall back to an empty list.
                return data?.available_trims ?? new();
            }
            catch { return new(); }
        }

        public async Task<VinResult?> LookupVinAsync(string vin)
        {
            try
            {
                var url = $"{BaseUrl}/vin.php?vin={Uri.EscapeDataString(vin)}";
                var response = await _http.GetAsync(url);
                // Null covers an HTTP failure, a network error and unparsable JSON alike. A parsed
                // reply may still report a problem through its own error field.
                if (!response.IsSuccessStatusCode) return null;
                var json = await response.Content.ReadAsStringAsync();
                return JsonSerializer.Deserialize<VinResult>(json, JsonOptions);
            }
            catch { return null; }
        }

        /// <summary>
        /// Shared path for endpoints that return a bare JSON string array. A JSON null body also
        /// gives an empty list.
        /// </summary>
        private async Task<List<string>> GetListAsync(string url)
        {
            try
            {
                var response = await _http.GetAsync(url);
                if (!response.IsSuccessStatusCode) return new();
                var json = await response.Content.ReadAsStringAsync();
                return JsonSerializer.Deserialize<List<string>>(json, JsonOptions) ?? new();
            }
            catch { return new(); }
        }
        /// <summary>
        /// Returns a list of plain part-type strings from parts-list.php.
        /// </summary>
        public async Task<List<string>> GetPartsAsync()
        {
            try
            {
                var url = $"{BaseUrl}/parts-list.php";
                var response = await _http.GetAsync(url);
                if (!response.IsSuccessStatusCode) return new();
                var json = await response.Content.ReadAsStringAsync();
                // support both an array of strings and an object holding an array property
                try
                {
                    // This throws JsonException when the body is an object rather than an array,
                    // which sends control to the fallback below.
                    var simple = JsonSerializer.Deserialize<List<string>>(json, JsonOptions);
                    return simple ?? new();
                }
                catch
                {
                    // Try to parse as a single object with first property being a list
                    using var doc = JsonDocument.Parse(json);
                    // If the root is neither an array nor an object, EnumerateObject throws and
                    // the outer catch returns an empty list.
                    var root = doc.RootElement;
                    // Only the first property that holds an array is used. For example,
                    // {"count":2,"parts":["Brake","Filter"]} yields Brake and Filter. Non-string
                    // items keep their raw JSON text, and blank entries are dropped.
                    foreach (var prop in root.EnumerateObject())
                    {
                        if (prop.Value.ValueKind == JsonValueKind.Array)
                        {
                            var list = new List<string>();
                            foreach (var el in prop.Value.EnumerateArray())
                            {
                                var s = el.ValueKind == JsonValueKind.String ? el.GetString() : el.ToString();
                                if (!string.IsNullOrWhiteSpace(s)) list.Add(s!);
                            }
                            return list;
                        }
                    }
                    return new();
                }
            }
            catch
            {
                return new();
            }
        }

        /// <summary>
        /// Shared by every instance. Case-insensitive matching lets JSON keys bind to properties
        /// even when their casing differs.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };
    }
}
