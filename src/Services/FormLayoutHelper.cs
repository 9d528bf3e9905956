using System.Windows.Forms;
using WelveFen.Models;

namespace WelveFen.Services
{
    /// <summary>
    /// Keeps a form's position and size in the UI settings, under the form's name.
    /// </summary>
    public static class FormLayoutHelper
    {
        public static void Restore(Form form, UiSettingsModel settings)
        {
            if (!settings.FormLayouts.TryGetValue(form.Name, out var b) || b.Length != 4) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new System.Drawing.Rectangle(b[0], b[1], b[2], b[3]);
        }

        public static void Save(Form form, UiSettingsModel settings)
        {
            // A minimised or maximised form keeps the bounds it had in the normal state.
            var b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            settings.FormLayouts[form.Name] = new[] { b.X, b.Y, b.Width, b.Height };
            UiSettingsService.Save(settings);
        }
    }
}
