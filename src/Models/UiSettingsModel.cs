using System.Collections.Generic;
using System.Drawing;

namespace WelveFen.Models
{
    /// <summary>
    /// A new instance holds the defaults that "Set Default Settings" restores.
    /// </summary>
    public class UiSettingsModel
    {
        public string FontName { get; set; } = "Segoe UI";
        public float FontSize { get; set; } = 11F;
        public FontStyle FontStyle { get; set; } = FontStyle.Regular;
        public int ForeColorArgb { get; set; } = Color.Black.ToArgb();
        public int BackColorArgb { get; set; } = Color.White.ToArgb();
        public int HeaderForeColorArgb { get; set; } = Color.Navy.ToArgb();
        public int HeaderBackColorArgb { get; set; } = Color.LightSteelBlue.ToArgb();
        public bool SoundEnabled { get; set; } = true;
        public List<string> IgnoredIncomingCodes { get; set; } = new();

        /// <summary>
        /// The last viewed oid for each review mode, keyed by the mode's name.
        /// </summary>
        public Dictionary<string, long> LastViewedOids { get; set; } = new();

        /// <summary>
        /// Each form's bounds as x, y, width and height, keyed by the form's name.
        /// </summary>
        public Dictionary<string, int[]> FormLayouts { get; set; } = new();
    }
}
