using System.IO;
using System.Text.Json;
using WelveFen.Models;

namespace WelveFen.Services
{
    /// <summary>
    /// Keeps the UI settings as JSON in the program's data folder. A missing file gives the
    /// defaults.
    /// </summary>
    public static class UiSettingsService
    {
        public static string FilePath { get; set; } = Path.Combine(Program.DataFolder, "uisettings.json");

        private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };

        public static UiSettingsModel Load()
        {
            if (!File.Exists(FilePath)) return new UiSettingsModel();
            return JsonSerializer.Deserialize<UiSettingsModel>(File.ReadAllText(FilePath), JsonOptions) ?? new UiSettingsModel();
        }

        public static void Save(UiSettingsModel settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(settings, JsonOptions));
        }
    }
}
