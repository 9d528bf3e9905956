/*
 * Opens a 1000 by 700 window, centred on its parent, whose WebBrowser starts loading the given
 * address under the given title as soon as the form is constructed.
 */
using System.Drawing;
using System.Windows.Forms;
using WelveFen.Data;

namespace WelveFen.UI
{
    /// <summary>
    /// Shows a link's page in WinForms' WebBrowser.
    /// </summary>
    public class frmWebView : Form
    {
        private readonly WebBrowser _browser = new() { Dock = DockStyle.Fill };

        public frmWebView(string url, string title, DatabaseService db)
        {
            ClientSize = new Size(1000, 700);
            Controls.Add(_browser);
            Name = "frmWebView";
            StartPosition = FormStartPosition.CenterParent;
            Text = title;
            _browser.Navigate(url);
        }
    }
}
