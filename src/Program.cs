using System;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.UI;

namespace WelveFen
{
    internal static class Program
    {
        /// <summary>
        /// The program's data folder: the store, the settings file and the UI settings.
        /// </summary>
        public static readonly string DataFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelveFen");

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Directory.CreateDirectory(DataFolder);
            var db = new DatabaseService(Path.Combine(DataFolder, "welvefen.db"));
            var settingsPath = Path.Combine(DataFolder, "settings.json");
            // The first start writes an empty settings file, for the member code and key.
            if (!File.Exists(settingsPath)) SaveSettings(settingsPath, new AppSettingsModel());
            var settings = JsonSerializer.Deserialize<AppSettingsModel>(File.ReadAllText(settingsPath)) ?? new AppSettingsModel();

            Application.Run(new frmMain(db, settings, settingsPath));
        }

        public static void SaveSettings(string path, AppSettingsModel settings)
        {
            File.WriteAllText(path, JsonSerializer.Serialize(settings, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
