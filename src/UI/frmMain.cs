/*
 * Runs the main window, which shows the unread count for this user and opens the review, member,
 * past-due and options dialogs. A timer and the Load handler both call FetchMessagesAsync, which
 * stores new messages, moves LastOID, writes the settings file, and refreshes the inbox line and
 * each review in _openReviews. A review is listed there only while its modal dialog is up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Properties;
using WelveFen.Services;

namespace WelveFen.UI
{
    public class frmMain : Form
    {
        private readonly DatabaseService _db;
        private readonly AppSettingsModel _settings;
        private readonly string _settingsPath;
        private readonly List<frmReview> _openReviews = new();
        private readonly ApiClient _api = new ApiClient();
        /// <summary>
        /// 30000 ms is 30 seconds. This WinForms timer ticks on the UI thread, so the fetch can
        /// touch controls directly.
        /// </summary>
        private readonly System.Windows.Forms.Timer _pollTimer = new() { Interval = 30000 };

        public frmMain(DatabaseService db, AppSettingsModel settings, string settingsPath)
        {
            _db = db;
            _settings = settings;
            _settingsPath = settingsPath;
            InitializeComponent();
            // Shows the stored count before any server call.
            RefreshInboxState();

            Load += frmMain_Load;
            _pollTimer.Tick += async (s, e) => await FetchMessagesAsync();
            _pollTimer.Start();
            FormClosed += (s, e) => _pollTimer.Dispose();
        }

        private async void frmMain_Load(object? sender, EventArgs e)
        {
            // Members are fetched once on start: the review headers and the member list read them.
            var members = await _api.GetMembersAsync(_settings.Code, _settings.AuthKey);
            // A failed call gives null, and the stored members stay as they are.
            if (members?.members != null) _db.SaveMembers(members.members);
            await FetchMessagesAsync();
        }

        /// <summary>
        /// Receives the messages above LastOID and stores them. A failed call changes nothing and
        /// is tried again on the next tick.
        /// </summary>
        private async Task FetchMessagesAsync()
        {
            var response = await _api.GetMessagesAsync(_settings.Code, _settings.AuthKey, _settings.LastOID);
            // The form may close while the request is pending. The reply is then dropped and
            // LastOID stays, so the next start asks for the same messages.
            if (response?.messages == null || IsDisposed) return;

            // Messages are stored before LastOID moves, so if storing throws, the same range is
            // asked for again.
            _db.SaveMessages(response.messages);
            _settings.LastOID = response.max_oid;
            Program.SaveSettings(_settingsPath, _settings);

            // The && means the UI settings file is read only when a message is addressed to this
            // user. Reading it each time lets a sound change take effect at once.
            if (response.messages.Any(m => string.Equals(m.msgto, _settings.Code, StringComparison.OrdinalIgnoreCase))
                && UiSettingsService.Load().SoundEnabled)
            {
                SystemSounds.Asterisk.Play();
            }

            RefreshInboxState();
            foreach (var review in _openReviews) review.RefreshMessages();
        }

        /// <summary>
        /// Shows the full or empty inbox image and the count of unread messages to this user's
        /// code.
        /// </summary>
        public void RefreshInboxState()
        {
            var unread = _db.GetAllMessages(includeFlagged: false, isFlagged: false)
                .Count(m => !m.isread && string.Equals(m.msgto, _settings.Code, StringComparison.OrdinalIgnoreCase));
            picInbox.Image = unread > 0 ? Resources.In_Box : Resources.inboxEmpty;
            lblInbox.Text = $"{unread} unread message(s) for {_settings.Code}";
        }

        /// <summary>
        /// frmReview registers this with frmSend, which calls it after a reply is sent.
        /// </summary>
        public async void OnMessageSentFromSendForm()
        {
            // Fetching at once brings the reply into the open reviews.
            await FetchMessagesAsync();
        }

        private void OpenReview(ReviewMode mode)
        {
            using var review = new frmReview(_db, _settings, mode, this);
            // The review is listed before ShowDialog, which blocks until the dialog closes, so
            // fetches during the dialog refresh it. The finally block removes it even if the
            // dialog throws.
            _openReviews.Add(review);
            try { review.ShowDialog(this); }
            finally { _openReviews.Remove(review); }
            // Recounts after the dialog closes, so the label reflects changes made while it was
            // open.
            RefreshInboxState();
        }

        private void btnMembers_Click(object? sender, EventArgs e)
        {
            using var members = new frmMembers(_db, _settings);
            members.ShowDialog(this);
        }

        private void btnPastDues_Click(object? sender, EventArgs e)
        {
            using var pastDues = new frmPastDues(_settings, _db);
            pastDues.ShowDialog(this);
        }

        private void btnOptions_Click(object? sender, EventArgs e)
        {
            // Read from the file rather than from memory, since FormLayoutHelper.Save also writes
            // it.
            var saved = UiSettingsService.Load();
            using var options = new frmOptionsSetup(saved);
            if (options.ShowDialog(this) != DialogResult.OK) return;

            // The dialog's copy lacks the last-viewed positions and window layouts, so the saved
            // ones are kept.
            var updated = options.UpdatedSettings;
            updated.LastViewedOids = saved.LastViewedOids;
            updated.FormLayouts = saved.FormLayouts;
            UiSettingsService.Save(updated);
        }

        #region Designer Region

        private void InitializeComponent()
        {
            picInbox = new PictureBox { Location = new Point(12, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            lblInbox = new Label { Location = new Point(88, 34), AutoSize = true, Font = new Font("Verdana", 9.75F, FontStyle.Bold) };
            pnlButtons = new FlowLayoutPanel { Location = new Point(12, 88), Size = new Size(968, 126) };

            AddButton("Review", Resources.review, (s, e) => OpenReview(ReviewMode.Review));
            AddButton("Direct", Resources.direct, (s, e) => OpenReview(ReviewMode.Direct));
            AddButton("Inbox (Unread)", Resources.send, (s, e) => OpenReview(ReviewMode.Send));
            AddButton("Flagged", Resources.flaged, (s, e) => OpenReview(ReviewMode.Flagged));
            AddButton("Members", Resources.members, btnMembers_Click);
            AddButton("Past Dues", Resources.past_due_report, btnPastDues_Click);
            AddButton("Options", null, btnOptions_Click);
            AddButton("Exit", Resources.exit, (s, e) => Close());

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(992, 226);
            Controls.Add(picInbox);
            Controls.Add(lblInbox);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WelveFen";
        }

        private void AddButton(string text, Image? image, EventHandler onClick)
        {
            // The name is "btn" plus the first word of the text, so "Inbox (Unread)" becomes
            // btnInbox and "Past Dues" becomes btnPast.
            var button = new Button
            {
                Name = "btn" + text.Split(' ')[0],
                Text = text,
                Image = image,
                Size = new Size(112, 112),
                TextImageRelation = TextImageRelation.ImageAboveText,
                FlatStyle = FlatStyle.Flat
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += onClick;
            // Each 112-pixel button with the default 3-pixel margins takes 118 pixels, so all
            // eight fit one row of the 968-pixel panel: 8 × 118 = 944.
            pnlButtons.Controls.Add(button);
        }

        private PictureBox picInbox = null!;
        private Label lblInbox = null!;
        private FlowLayoutPanel pnlButtons = null!;

        #endregion
    }
}
