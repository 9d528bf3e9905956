/*
 * Fills the list from the store in the constructor, then on first showing asks the server for
 * members, saves them and rebuilds the list. A code given to PreSelectCode is kept, so its row is
 * selected in whichever list is current.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;

namespace WelveFen.UI
{
    /// <summary>
    /// The member list from the store, refreshed from the server when the form opens.
    /// </summary>
    public class frmMembers : Form
    {
        private readonly DatabaseService _db;
        private readonly AppSettingsModel _settings;
        private readonly ApiClient _api = new ApiClient();
        private string? _preselectCode;

        public frmMembers(DatabaseService db, AppSettingsModel settings)
        {
            InitializeComponent();
            _db = db;
            _settings = settings;
            LoadMembers();
            // Shown is used rather than the constructor, so the form appears with its stored rows
            // before the server answers.
            Shown += frmMembers_Shown;
        }

        /// <summary>
        /// Selects the member with this code, case ignored, now and after each reload.
        /// </summary>
        public void PreSelectCode(string code)
        {
            _preselectCode = code;
            ApplyPreselect();
        }

        private async void frmMembers_Shown(object? sender, EventArgs e)
        {
            var response = await _api.GetMembersAsync(_settings.Code, _settings.AuthKey);
            // A failed call keeps the stored list.
            if (response?.members == null || IsDisposed) return;
            // Saving to the store before reloading lets LoadMembers show the server's rows in the
            // store's order.
            _db.SaveMembers(response.members);
            LoadMembers();
        }

        private void LoadMembers()
        {
            lvMembers.BeginUpdate();
            lvMembers.Items.Clear();
            foreach (var m in _db.GetAllMembers())
            {
                // Null fields show as empty cells. The code becomes the item's Text, which
                // ApplyPreselect compares against.
                lvMembers.Items.Add(new ListViewItem(new[] { m.code ?? "", m.name ?? "", m.city ?? "", m.state ?? "" }));
            }
            lvMembers.EndUpdate();
            ApplyPreselect();
        }

        private void ApplyPreselect()
        {
            if (string.IsNullOrWhiteSpace(_preselectCode)) return;
            foreach (ListViewItem item in lvMembers.Items)
            {
                // Every item is assigned, so a row selected earlier is cleared. Stored codes are
                // unique ignoring case, so at most one row matches.
                item.Selected = string.Equals(item.Text, _preselectCode, StringComparison.OrdinalIgnoreCase);
                if (item.Selected)
                {
                    item.Focused = true;
                    item.EnsureVisible();
                }
            }
        }

        #region Designer Region

        private void InitializeComponent()
        {
            lvMembers = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false
            };
            lvMembers.Columns.Add("Code", 100);
            lvMembers.Columns.Add("Name", 260);
            lvMembers.Columns.Add("City", 160);
            lvMembers.Columns.Add("State", 80);

            ClientSize = new Size(640, 480);
            Controls.Add(lvMembers);
            Name = "frmMembers";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Members";
        }

        private ListView lvMembers = null!;

        #endregion
    }
}
