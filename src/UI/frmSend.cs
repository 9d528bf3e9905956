/*
 * Sends a reply to the sender of the given message and shows the result in the form. After a
 * successful send it calls each registered handler in registration order, then closes with OK. A
 * failed send leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;

namespace WelveFen.UI
{
    /// <summary>
    /// The reply form: To is filled with the sender of the message being answered.
    /// </summary>
    public class frmSend : Form
    {
        private readonly AppSettingsModel _settings;
        private readonly DatabaseService _db;
        private readonly ApiClient _api = new ApiClient();
        /// <summary>
        /// Filled through RegisterOnMessageSentHandler, and run only after the server accepts a
        /// message.
        /// </summary>
        private readonly List<Action> _onMessageSent = new();

        public frmSend(AppSettingsModel settings, DatabaseService db, MessageModel message)
        {
            InitializeComponent();
            _settings = settings;
            _db = db;
            txtTo.Text = (message.msgfrom ?? string.Empty).Trim();
            lblToMember.Text = BuildMemberLine(txtTo.Text);
        }

        public void RegisterOnMessageSentHandler(Action handler) => _onMessageSent.Add(handler);

        private string BuildMemberLine(string code)
        {
            var member = _db.GetAllMembers().FirstOrDefault(m =>
                string.Equals(m.code, code, StringComparison.OrdinalIgnoreCase));
            // Empty when the code isn't stored. Null fields leave gaps: a member with name Alpha
            // alone gives "Alpha ,  , ".
            return member == null ? string.Empty : $"{member.name} , {member.city} , {member.state}";
        }

        private async void btnSend_Click(object? sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            // Disabled so a second click can't post the same text again while the request is
            // pending.
            btnSend.Enabled = false;
            try
            {
                // The recipient is trimmed, but the body is sent as typed.
                var result = await _api.SendMessageAsync(_settings.Code, _settings.AuthKey, txtTo.Text.Trim(), txtBody.Text);
                // A refusal or a failure is shown and the form stays, with the text kept for a retry.
                if (result == null || !result.ok)
                {
                    lblError.Text = result?.error ?? "Failed to send the message.";
                    return;
                }

                foreach (var handler in _onMessageSent) handler();
                DialogResult = DialogResult.OK;
                Close();
            }
            finally
            {
                // Re-enabled on every path, so a failed send can be retried.
                btnSend.Enabled = true;
            }
        }

        #region Designer Region

        private void InitializeComponent()
        {
            var lblTo = new Label { Text = "To:", Location = new Point(12, 15), AutoSize = true };
            txtTo = new TextBox { Location = new Point(60, 12), Size = new Size(120, 23), CharacterCasing = CharacterCasing.Upper };
            lblToMember = new Label { Location = new Point(190, 15), AutoSize = true };
            txtBody = new TextBox { Location = new Point(12, 45), Size = new Size(560, 250), Multiline = true, ScrollBars = ScrollBars.Vertical };
            lblError = new Label { Location = new Point(12, 305), Size = new Size(360, 40), ForeColor = Color.Red };
            btnSend = new Button { Text = "Send", Location = new Point(386, 305), Size = new Size(90, 30) };
            btnCancel = new Button { Text = "Cancel", Location = new Point(482, 305), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnSend.Click += btnSend_Click;

            ClientSize = new Size(584, 347);
            Controls.AddRange(new Control[] { lblTo, txtTo, lblToMember, txtBody, lblError, btnSend, btnCancel });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSend";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Reply";
        }

        private TextBox txtTo = null!;
        private Label lblToMember = null!;
        private TextBox txtBody = null!;
        private Label lblError = null!;
        private Button btnSend = null!;
        private Button btnCancel = null!;

        #endregion
    }
}
