/*
 * Lets the user edit a private copy of the UI settings and see the result at once in a preview
 * panel. The constructor clones the settings it is given, and UpdatedSettings hands back another
 * clone, so the caller's object is never touched by the dialog. Each picker handler writes its
 * fields, then calls UpdateDisplay and ApplyPreview in that order to refresh the labels and the
 * preview. Save copies the sound checkbox into the working copy and closes with OK; Close returns
 * Cancel.
 */
using WelveFen.Models;

namespace WelveFen.UI;

public partial class frmOptionsSetup : Form
{
    private UiSettingsModel _workingSettings;

    /// <summary>
    /// Each read builds a new clone, so the caller cannot reach the working copy, and two reads
    /// give two independent objects.
    /// </summary>
    public UiSettingsModel UpdatedSettings => CloneSettings(_workingSettings);

    public frmOptionsSetup(UiSettingsModel settings)
    {
        InitializeComponent();
        // Cloning here keeps edits private, so a Cancel leaves the caller's settings exactly as
        // passed in.
        _workingSettings = CloneSettings(settings);
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnChooseFontFore_Click(object sender, EventArgs e)
    {
        // Starts the font dialog on the current name, size and style; only those plain values are
        // copied out later, so disposing these fonts at method end is harmless.
        using var initialFont = new Font(_workingSettings.FontName, _workingSettings.FontSize, _workingSettings.FontStyle);
        using var fontDialog = new FontDialog
        {
            Font = initialFont
        };

        if (fontDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        // The colour dialog opens only after the font dialog returns OK, and no field is written
        // until both return OK, so cancelling either keeps the previous font and colour.
        using var colorDialog = new ColorDialog
        {
            Color = Color.FromArgb(_workingSettings.ForeColorArgb)
        };

        if (colorDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        _workingSettings.FontName = fontDialog.Font.Name;
        _workingSettings.FontSize = fontDialog.Font.Size;
        _workingSettings.FontStyle = fontDialog.Font.Style;
        _workingSettings.ForeColorArgb = colorDialog.Color.ToArgb();
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnChooseBackColor_Click(object sender, EventArgs e)
    {
        using var colorDialog = new ColorDialog
        {
            Color = Color.FromArgb(_workingSettings.BackColorArgb)
        };

        if (colorDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        _workingSettings.BackColorArgb = colorDialog.Color.ToArgb();
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnChooseHeaderFore_Click(object sender, EventArgs e)
    {
        using var colorDialog = new ColorDialog
        {
            Color = Color.FromArgb(_workingSettings.HeaderForeColorArgb)
        };

        if (colorDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        _workingSettings.HeaderForeColorArgb = colorDialog.Color.ToArgb();
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnChooseHeaderBack_Click(object sender, EventArgs e)
    {
        using var colorDialog = new ColorDialog
        {
            Color = Color.FromArgb(_workingSettings.HeaderBackColorArgb)
        };

        if (colorDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        _workingSettings.HeaderBackColorArgb = colorDialog.Color.ToArgb();
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // The checkbox is copied into the working copy only here, just before the OK result is
        // set.
        _workingSettings.SoundEnabled = chkSoundEnabled.Checked;

        DialogResult = DialogResult.OK;
        Close();
    }

    private void btnDefaults_Click(object sender, EventArgs e)
    {
        // Replaces the whole working copy with a new model, so every value takes the model's
        // defaults; nothing reaches the caller until Save.
        _workingSettings = new UiSettingsModel();
        UpdateDisplay();
        ApplyPreview();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void UpdateDisplay()
    {
        lblFontNameValue.Text = _workingSettings.FontName;
        // The format drops trailing zeros: 9.0 shows as "9" and 10.5 as "10.5".
        lblFontSizeValue.Text = _workingSettings.FontSize.ToString("0.##");
        lblFontStyleValue.Text = _workingSettings.FontStyle.ToString();
        lblFontColorValue.Text = GetColorLabel(Color.FromArgb(_workingSettings.ForeColorArgb));
        chkSoundEnabled.Checked = _workingSettings.SoundEnabled;
    }

    private void ApplyPreview()
    {
        var bodyFont = new Font(_workingSettings.FontName, _workingSettings.FontSize, _workingSettings.FontStyle);
        // The header always uses bold at the body's name and size, whatever style was chosen.
        var headerFont = new Font(_workingSettings.FontName, _workingSettings.FontSize, FontStyle.Bold);
        var bodyColor = Color.FromArgb(_workingSettings.ForeColorArgb);
        var backColor = Color.FromArgb(_workingSettings.BackColorArgb);
        var headerForeColor = Color.FromArgb(_workingSettings.HeaderForeColorArgb);
        var headerBackColor = Color.FromArgb(_workingSettings.HeaderBackColorArgb);

        // The current fonts are captured before the labels switch so they can be released
        // afterwards.
        var oldHeaderFont = lblPreviewHeader.Font;
        var oldBodyFont = lblPreviewBody.Font;

        pnlPreview.BackColor = backColor;
        lblPreviewHeader.Font = headerFont;
        lblPreviewHeader.ForeColor = headerForeColor;
        lblPreviewHeader.BackColor = headerBackColor;
        lblPreviewBody.Font = bodyFont;
        lblPreviewBody.ForeColor = bodyColor;
        lblPreviewBody.BackColor = backColor;
        // The replaced fonts are released, except the form's own font, which the labels start on.
        if (oldHeaderFont != Font) oldHeaderFont.Dispose();
        if (oldBodyFont != Font) oldBodyFont.Dispose();
    }

    private static string GetColorLabel(Color color)
    {
        if (color.IsKnownColor)
        {
            return color.Name;
        }

        // Shows the colour as hex RGB without alpha: R=255, G=128, B=0 gives "#FF8000".
        return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
    }

    private static UiSettingsModel CloneSettings(UiSettingsModel settings)
    {
        // The ignored-codes list is copied so the two models never share one list; the other
        // fields are values or strings.
        return new UiSettingsModel
        {
            FontName = settings.FontName,
            FontSize = settings.FontSize,
            FontStyle = settings.FontStyle,
            ForeColorArgb = settings.ForeColorArgb,
            BackColorArgb = settings.BackColorArgb,
            HeaderForeColorArgb = settings.HeaderForeColorArgb,
            HeaderBackColorArgb = settings.HeaderBackColorArgb,
            SoundEnabled = settings.SoundEnabled,
            IgnoredIncomingCodes = new List<string>(settings.IgnoredIncomingCodes)
        };
    }
}
