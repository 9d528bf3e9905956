/*
 * Shows one stored message at a time in a read-only rich text box, chosen from a list that depends
 * on the review mode, with navigation, search, flagging, reply, member lookup and printing.
 * LoadMessages builds the mode's list in _messages, and _filtered narrows it by the search text;
 * _currentIndex always points into _filtered, and every action works on that entry. Moving to a
 * message renders it, saves its oid per mode in the UI settings, and may mark it read in the
 * database and tell the main form to refresh. RefreshMessages rebuilds both lists and keeps the
 * same message shown where it can.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Text;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;

namespace WelveFen.UI
{
    public partial class frmReview : Form
    {
        /// <summary>
        /// These four fields are fixed at construction; _mode picks both the filter used when
        /// loading and which messages count as the user's own for read marking.
        /// </summary>
        private readonly DatabaseService _db;
        private readonly AppSettingsModel _settings;
        private readonly ReviewMode _mode;
        private readonly bool _onlyFlagged;

        /// <summary>
        /// All messages that pass the mode filter and the ignored-sender filter, ordered by oid for
        /// every named mode; the count shown as "Messages: N" comes from here.
        /// </summary>
        private List<MessageModel> _messages = new();
        /// <summary>
        /// The subset of _messages matching the search text, or all of them when no search is
        /// active; navigation indexes and _currentIndex refer to this list.
        /// </summary>
        private List<MessageModel> _filtered = new();
        /// <summary>
        /// Null until the first member lookup, then reused for the life of the form, so members
        /// added later are not seen until the form is reopened.
        /// </summary>
        private List<MemberModel>? _cachedMembers;

        /// <summary>
        /// Index into _filtered of the message on screen, or -1 when _filtered is empty; each
        /// handler checks the range before indexing.
        /// </summary>
        private int _currentIndex = -1;
        /// <summary>
        /// Only one document is used; its PrintPage handler reads _currentIndex at print time, so
        /// it prints whatever message is current when the preview renders.
        /// </summary>
        private readonly PrintDocument _printDocument = new();
        private readonly frmMain? _mainForm;

        private UiSettingsModel _uiSettings = new();

        /// <summary>
        /// mainForm is optional; when it is null, replies are not linked back and no inbox refresh
        /// is requested after reading or closing.
        /// </summary>
        public frmReview(DatabaseService db, AppSettingsModel settings, ReviewMode mode, frmMain? mainForm = null)
        {
            // Must run first, since every control used below is created here.
            InitializeComponent();
            _db = db;
            _settings = settings;
            _mode = mode;
            _onlyFlagged = false;
            _mainForm = mainForm;

            // Lets the form see key presses before the focused child control, so the arrow-key
            // shortcuts in frmReview_KeyDown work even when the text box has focus.
            KeyPreview = true;

            // The Members and Exit buttons are wired in InitializeComponent; the remaining buttons
            // and the search box get their handlers here.
            if (btnFirst != null) btnFirst.Click += btnFirst_Click;
            if (btnPrev != null) btnPrev.Click += btnPrev_Click;
            if (btnNext != null) btnNext.Click += btnNext_Click;
            if (btnLast != null) btnLast.Click += btnLast_Click;
            if (btnSearch != null) btnSearch.Click += btnSearch_Click;
            if (txtSearch != null) txtSearch.TextChanged += txtSearch_TextChanged;
            if (btnFlagged != null) btnFlagged.Click += btnFlagged_Click;
            if (btnReply != null) btnReply.Click += btnReply_Click;
            if (btnPrint != null) btnPrint.Click += btnPrint_Click;

            // Settings must be loaded before LoadMessages, which reads the ignored-sender codes
            // and the last viewed oid from _uiSettings.
            _uiSettings = UiSettingsService.Load();
            ApplyUiSettings(_uiSettings);
            // Window position and size are restored here and saved again on FormClosing, both
            // through the same _uiSettings instance.
            FormLayoutHelper.Restore(this, _uiSettings);

            if (rtbMessages != null)
            {
                // Link clicks are routed to NormalizeUrl and then opened in frmWebView rather than
                // an outside browser.
                rtbMessages.DetectUrls = true;
                rtbMessages.LinkClicked += rtbMessages_LinkClicked;
            }

            KeyDown += frmReview_KeyDown;
            FormClosing += frmReview_FormClosing;
            _printDocument.PrintPage += PrintDocumentOnPrintPage;

            // Runs last, after settings and handlers are in place, so the first message is shown
            // and marked read as soon as the form exists.
            LoadMessages();
        }

        private void frmReview_FormClosing(object? sender, FormClosingEventArgs e)
        {
            FormLayoutHelper.Save(this, _uiSettings);
        }

        private void ApplyUiSettings(UiSettingsModel settings)
        {
            if (rtbMessages == null) return;
            // The font and colors here style the whole box; AppendFormattedMessage later applies
            // its own per-selection formatting on top of these.
            rtbMessages.Font = new Font(settings.FontName, settings.FontSize, settings.FontStyle);
            rtbMessages.ForeColor = Color.FromArgb(settings.ForeColorArgb);
            rtbMessages.BackColor = Color.FromArgb(settings.BackColorArgb);
        }

        private void rtbMessages_LinkClicked(object? sender, LinkClickedEventArgs e)
        {
            // A missing link text becomes an empty string, which NormalizeUrl either rewrites with
            // a scheme or rejects.
            var url = NormalizeUrl(e.LinkText ?? string.Empty);
            if (string.IsNullOrWhiteSpace(url))
            {
                MessageBox.Show(this, "Invalid link.", "Link", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using var dlg = new frmWebView(url, "Link", _db);
            dlg.ShowDialog(this);
        }

        private static string? NormalizeUrl(string linkText)
        {
            if (Uri.TryCreate(linkText, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri.ToString();
            }

            if (Uri.TryCreate("https://" + linkText, UriKind.Absolute, out var uri2))
            {
                return uri2.ToString();
            }

            return null;
        }

        private void btnMembers_Click(object sender, EventArgs e)
        {
            // The same range guard appears in every handler that reads the current message,
            // because _currentIndex is -1 whenever the list is empty.
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
            {
                MessageBox.Show(this, "No message selected.", "Members", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The sender code of the current message is handed to the members dialog to preselect,
            // after trimming; a blank sender opens the dialog with nothing preselected.
            var preselect = _filtered[_currentIndex].msgfrom?.Trim();
            using var members = new frmMembers(_db, _settings);
            members.StartPosition = FormStartPosition.CenterParent;
            if (!string.IsNullOrWhiteSpace(preselect))
            {
                members.PreSelectCode(preselect);
            }
            members.ShowDialog(this);
        }

        private void frmReview_KeyDown(object? sender, KeyEventArgs e)
        {
            // Modified keys are passed through, and so is any key while the search box is visible
            // and focused, so that typing a search term does not move between messages.
            if (e.Alt || e.Control) return;
            if (txtSearch.Visible && txtSearch.Focused) return;

            switch (e.KeyCode)
            {
                // Left and Right jump to the first and last message, Up and Down step one back or
                // forward; the button handlers are called directly, so the same bounds checks
                // apply.
                case Keys.Left:
                    btnFirst_Click(btnFirst, EventArgs.Empty);
                    e.Handled = true;
                    // SuppressKeyPress stops the key from also reaching the rich text box, where
                    // arrows would otherwise move the caret.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    btnPrev_Click(btnPrev, EventArgs.Empty);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Down:
                    btnNext_Click(btnNext, EventArgs.Empty);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Right:
                    btnLast_Click(btnLast, EventArgs.Empty);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.R:
                    btnReply_Click(btnReply, EventArgs.Empty);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    Close();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void btnReply_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
                return;

            var msg = _filtered[_currentIndex];

            // The reply form receives the current message; when a main form exists, its
            // sent-message handler is registered so the main form learns of the new message.
            using var sendForm = new frmSend(_settings, _db, msg);
            if (_mainForm != null)
            {
                sendForm.RegisterOnMessageSentHandler(_mainForm.OnMessageSentFromSendForm);
            }
            sendForm.ShowDialog(this);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
            {
                MessageBox.Show(this, "No message selected to print.", "Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The preview dialog drives the PrintPage event of _printDocument; printing from the
            // preview goes through the same handler.
            using var preview = new PrintPreviewDialog
            {
                Document = _printDocument,
                Width = 800,
                Height = 600,
                Text = "Print Message"
            };

            try
            {
                // Failures from the print subsystem, such as when no printer is installed, surface
                // here and are shown as a message instead of ending the form.
                preview.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, $"Unable to print: {ex.Message}", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a plain-text summary of the current message and draws it into the page margins as
        /// a single page.
        /// </summary>
        private void PrintDocumentOnPrintPage(object? sender, PrintPageEventArgs e)
        {
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
                return;

            var msg = _filtered[_currentIndex];

            var sb = new StringBuilder();
            sb.AppendLine("Message");
            sb.AppendLine("------------------------------");
            sb.AppendLine($"From : {msg.msgfrom}");
            sb.AppendLine($"To   : {msg.msgto}");
            sb.AppendLine($"OID  : {msg.oid}");
            // A date that does not parse is shown as the current time, which matches the fallback
            // in BuildTopInfo.
            if (!DateTime.TryParse(msg.dt, out var dt)) dt = DateTime.Now;
            sb.AppendLine($"Date : {dt:MM-dd-yyyy HH:mm:ss}");
            sb.AppendLine();
            sb.AppendLine("Body:");
            sb.AppendLine(msg.msg ?? string.Empty);

            using var font = new Font("Segoe UI", 10F);
            var rect = new RectangleF(
                e.MarginBounds.Left,
                e.MarginBounds.Top,
                e.MarginBounds.Width,
                e.MarginBounds.Height);

            // DrawString wraps the text inside the margin rectangle; since HasMorePages is false,
            // text that does not fit is not carried onto a second page.
            e.Graphics.DrawString(sb.ToString(), font, Brushes.Black, rect);
            e.HasMorePages = false;
        }

        // ================= load / filter =================

        private void LoadMessages()
        {
            // Loads every message and then narrows the list in memory by mode.
            _messages = _db.GetAllMessages(includeFlagged: false, isFlagged: false);

            var myCode = _settings.Code ?? string.Empty;

            // Each named mode sorts by oid ascending, so the last index holds the highest oid. Any
            // other mode keeps the database order and leaves the title unchanged.
            switch (_mode)
            {
                case ReviewMode.Review:
                    Text = "Review - All Messages";
                    _messages = _messages.OrderBy(m => m.oid).ToList();
                    break;

                // Direct keeps messages where the user's code is the sender or the recipient,
                // leaving out any message with SYS on either side. Codes are compared ignoring
                // case.
                case ReviewMode.Direct:
                    Text = "Review - Direct Messages";
                    _messages = _messages
                        .Where(m =>
                            !string.Equals(m.msgfrom, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(m.msgto, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            (string.Equals(m.msgfrom, myCode, StringComparison.OrdinalIgnoreCase) ||
                             string.Equals(m.msgto, myCode, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;

                // Send mode shows unread messages addressed to the user; messages marked read
                // while the form is open stay listed until the list is reloaded.
                case ReviewMode.Send:
                    Text = "Review - Inbox (Unread To Me)";
                    _messages = _messages
                        .Where(m =>
                            !string.Equals(m.msgfrom, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(m.msgto, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(m.msgto, myCode, StringComparison.OrdinalIgnoreCase) &&
                            !m.isread)
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;

                case ReviewMode.Flagged:
                    Text = "Review - Flagged Messages";
                    _messages = _messages
                        .Where(m => m.isflag)
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;

                default:
                    break;
            }

            // Messages from ignored sender codes are removed after the mode filter, so they never
            // count toward the totals.
            _messages = _messages
                .Where(m => !IsIgnoredIncoming(m))
                .ToList();

            _filtered = new List<MessageModel>(_messages);

            // Resumes at the message last viewed in this mode if it is still in the list.
            // Otherwise it starts at the newest one: with 12 messages and no saved oid,
            // _currentIndex becomes 11.
            var lastOid = GetLastViewedOid();
            var lastIndex = lastOid > 0
                ? _filtered.FindIndex(m => m.oid == lastOid)
                : -1;

            if (_filtered.Count > 0)
            {
                _currentIndex = lastIndex >= 0 ? lastIndex : _filtered.Count - 1;
                // Opening the form counts as viewing, so the starting message is marked read and
                // its oid is saved.
                ShowMessageAndMarkRead(_filtered[_currentIndex]);
            }
            else
            {
                _currentIndex = -1;
                rtbMessages.Clear();
            }

            UpdateSearchInfo();
        }

        /// <summary>
        /// May be called from a non-UI thread; it re-posts itself through BeginInvoke and returns,
        /// so the body only ever runs on the form's thread.
        /// </summary>
        public void RefreshMessages()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshMessages));
                return;
            }

            // The oid is captured before the lists are rebuilt, because the index will not mean
            // the same thing once they change.
            var currentOid = _filtered.Count > 0 && _currentIndex >= 0 && _currentIndex < _filtered.Count
                ? _filtered[_currentIndex].oid
                : 0;

            _messages = _db.GetAllMessages(includeFlagged: false, isFlagged: false);

            var myCode = _settings.Code ?? string.Empty;

            // Uses the same mode filters as LoadMessages but does not reset the window title.
            switch (_mode)
            {
                case ReviewMode.Review:
                    _messages = _messages.OrderBy(m => m.oid).ToList();
                    break;

                case ReviewMode.Direct:
                    _messages = _messages
                        .Where(m =>
                            !string.Equals(m.msgfrom, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(m.msgto, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            (string.Equals(m.msgfrom, myCode, StringComparison.OrdinalIgnoreCase) ||
                             string.Equals(m.msgto, myCode, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;

                case ReviewMode.Send:
                    _messages = _messages
                        .Where(m =>
                            !string.Equals(m.msgfrom, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            !string.Equals(m.msgto, "SYS", StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(m.msgto, myCode, StringComparison.OrdinalIgnoreCase) &&
                            !m.isread)
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;

                case ReviewMode.Flagged:
                    _messages = _messages
                        .Where(m => m.isflag)
                        .OrderBy(m => m.oid)
                        .ToList();
                    break;
            }

            _messages = _messages
                .Where(m => !IsIgnoredIncoming(m))
                .ToList();

            // An active search is re-applied so the refreshed list keeps the user's current
            // filter.
            if (txtSearch.Visible && !string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                var lower = txtSearch.Text.Trim().ToLowerInvariant();
                _filtered = _messages.Where(m =>
                    (m.msgfrom ?? string.Empty).ToLowerInvariant().Contains(lower) ||
                    (m.msgto ?? string.Empty).ToLowerInvariant().Contains(lower) ||
                    (m.msg ?? string.Empty).ToLowerInvariant().Contains(lower)
                ).ToList();
            }
            else
            {
                _filtered = new List<MessageModel>(_messages);
            }

            _filtered = _filtered
                .Where(m => !IsIgnoredIncoming(m))
                .ToList();

            // Keeps the same message on screen if it survived the rebuild. If not, for example a
            // Send-mode message that is now read, it falls back to the newest entry.
            var oldIndex = currentOid > 0 ? _filtered.FindIndex(m => m.oid == currentOid) : -1;
            if (_filtered.Count > 0)
            {
                _currentIndex = oldIndex >= 0 ? oldIndex : _filtered.Count - 1;
                // Shown without marking read, so a background refresh does not change any
                // message's read state.
                ShowMessage(_filtered[_currentIndex]);
            }
            else
            {
                _currentIndex = -1;
                rtbMessages.Clear();
            }

            UpdateSearchInfo();
        }

        private long GetLastViewedOid()
        {
            // The key is the mode's name, so each mode keeps its own resume position in the saved
            // settings.
            var key = _mode.ToString();
            return _uiSettings.LastViewedOids.TryGetValue(key, out var oid) ? oid : 0L;
        }

        private void SaveLastViewedOid()
        {
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
                return;

            var key = _mode.ToString();
            var oid = _filtered[_currentIndex].oid;
            _uiSettings.LastViewedOids[key] = oid;
            // The settings are written on every navigation step, not only when the form closes, so
            // the position survives even if the form is not closed normally.
            UiSettingsService.Save(_uiSettings);
        }

        /// <summary>
        /// The match is case-insensitive and looks for the term inside sender, recipient or body. A
        /// blank or whitespace term restores the full list.
        /// </summary>
        private void ApplySearch(string? term)
        {
            term = term?.Trim();

            if (string.IsNullOrEmpty(term))
            {
                _filtered = new List<MessageModel>(_messages);
            }
            else
            {
                var lower = term!.ToLowerInvariant();
                _filtered = _messages.Where(m =>
                    (m.msgfrom ?? string.Empty).ToLowerInvariant().Contains(lower) ||
                    (m.msgto ?? string.Empty).ToLowerInvariant().Contains(lower) ||
                    (m.msg ?? string.Empty).ToLowerInvariant().Contains(lower)
                ).ToList();
            }

            _filtered = _filtered
                .Where(m => !IsIgnoredIncoming(m))
                .ToList();

            if (_filtered.Count > 0)
            {
                // Any new search result starts at its first match and marks it read, unlike a
                // refresh, which keeps the current position.
                _currentIndex = 0;
                ShowMessageAndMarkRead(_filtered[_currentIndex]);
            }
            else
            {
                _currentIndex = -1;
                rtbMessages.Clear();
            }

            UpdateSearchInfo();
        }

        /// <summary>
        /// Looks up the user's own member record by code, falls back to the member coded GTX1, and
        /// if neither exists uses the configured code with empty name, city and state.
        /// </summary>
        private string BuildHeaderLine()
        {
            var members = _db.GetAllMembers();

            var system = members.FirstOrDefault(m =>
                     string.Equals(m.code, _settings.Code, StringComparison.OrdinalIgnoreCase))
                 ?? members.FirstOrDefault(m =>
                     string.Equals(m.code, "GTX1", StringComparison.OrdinalIgnoreCase));

            var code = system?.code ?? _settings.Code;
            var name = system?.name ?? string.Empty;
            var city = system?.city ?? string.Empty;
            var state = system?.state ?? string.Empty;

            return $"{code} , {name} , {city} , {state}";
        }

        private List<MemberModel> GetMembers()
        {
            // The member table is read from the database only on the first call.
            _cachedMembers ??= _db.GetAllMembers();
            return _cachedMembers;
        }

        /// <summary>
        /// Returns an empty string when the code is blank or unknown; BuildTopInfo then shows the
        /// raw sender code in its place.
        /// </summary>
        private string BuildMemberLine(string? code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return string.Empty;

            var member = GetMembers().FirstOrDefault(m =>
                string.Equals(m.code, code, StringComparison.OrdinalIgnoreCase));

            if (member == null)
                return string.Empty;

            var name = member.name ?? string.Empty;
            var city = member.city ?? string.Empty;
            var state = member.state ?? string.Empty;

            return $"{code} , {name} , {city} , {state}";
        }

        /// <summary>
        /// Produces four lines: the sender's member details, then the recipient, the message id and
        /// the date, each indented under the first.
        /// </summary>
        private string BuildTopInfo(MessageModel m)
        {
            var fromLine = BuildMemberLine(m.msgfrom);
            var toLine = "     TO:   " + m.msgto;
            var msgId = $"     MSGID: {m.oid}";

            if (!DateTime.TryParse(m.dt, out var dt))
                dt = DateTime.Now;

            // A 12-hour format with an AM/PM marker, unlike the 24-hour format used for printing.
            var dateLine = $"     DATE: {dt:MMM-dd-yyyy hh:mm:ss tt}";

            var first = string.IsNullOrEmpty(fromLine) ? (m.msgfrom ?? string.Empty) : fromLine;

            return $"{first}{Environment.NewLine}{toLine}{Environment.NewLine}{msgId}{Environment.NewLine}{dateLine}";
        }

        private void AppendFormattedMessage(MessageModel m)
        {
            var meta = BuildTopInfo(m);
            var metaBack = Color.FromArgb(_uiSettings.HeaderBackColorArgb);
            var metaFore = Color.FromArgb(_uiSettings.HeaderForeColorArgb);
            var msgFore = Color.FromArgb(_uiSettings.ForeColorArgb);
            var msgFont = new Font(_uiSettings.FontName, _uiSettings.FontSize, _uiSettings.FontStyle);
            var metaFont = new Font(_uiSettings.FontName, _uiSettings.FontSize, FontStyle.Bold);

            // Putting the caret at the end with no selection makes the Selection* settings below
            // apply to the text appended next. The header is styled first, and then the style is
            // switched back before the body is added.
            rtbMessages.SelectionStart = rtbMessages.TextLength;
            rtbMessages.SelectionLength = 0;

            rtbMessages.SelectionBackColor = metaBack;
            rtbMessages.SelectionColor = metaFore;
            rtbMessages.SelectionFont = metaFont;
            rtbMessages.AppendText("       " + meta + Environment.NewLine + Environment.NewLine);

            // Resets the highlight to the box's own background so the header band color does not
            // run into the body text.
            rtbMessages.SelectionBackColor = rtbMessages.BackColor;
            rtbMessages.SelectionColor = msgFore;
            rtbMessages.SelectionFont = msgFont;

            // Both CRLF and bare LF line endings are accepted; each body line is indented eight
            // spaces.
            var lines = (m.msg ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            foreach (var line in lines)
            {
                rtbMessages.AppendText("        " + line + "\r\n");
            }

            rtbMessages.AppendText("\r\n");
            rtbMessages.AppendText("      \r\n\r\n");
        }

        private void btnFlagged_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0 || _currentIndex < 0 || _currentIndex >= _filtered.Count)
                return;

            // The flag is toggled in memory and in the database, then the message is redrawn. In
            // Flagged mode an unflagged message stays listed until the next reload.
            var current = _filtered[_currentIndex];
            current.isflag = !current.isflag;
            _db.MarkMessageFlag(current.oid, current.isflag);

            var inMaster = _messages.FirstOrDefault(m => m.oid == current.oid);
            if (inMaster != null)
                inMaster.isflag = current.isflag;

            ShowMessage(current);
        }

        /// <summary>
        /// Every navigation path ends here: render, save the resume position, then maybe mark read.
        /// </summary>
        private void ShowMessageAndMarkRead(MessageModel message)
        {
            ShowMessage(message);
            SaveLastViewedOid();

            // Review mode marks any viewed message read, whoever it was sent to; the other three
            // modes mark it read only when it is addressed to the user's code.
            var isInbox =
                _mode == ReviewMode.Review ||
                (_mode == ReviewMode.Direct &&
                 string.Equals(message.msgto, _settings.Code, StringComparison.OrdinalIgnoreCase)) ||
                (_mode == ReviewMode.Send &&
                 string.Equals(message.msgto, _settings.Code, StringComparison.OrdinalIgnoreCase)) ||
                (_mode == ReviewMode.Flagged &&
                 string.Equals(message.msgto, _settings.Code, StringComparison.OrdinalIgnoreCase));

            if (!isInbox || message.isread)
                return;

            message.isread = true;
            // The database update happens only when the message was unread, so going back to an
            // already read message does no write.
            _db.MarkMessageRead(message.oid);

            // The matching entry in _messages is updated too, so both lists agree on the read
            // state.
            var inMaster = _messages.FirstOrDefault(m => m.oid == message.oid);
            if (inMaster != null)
                inMaster.isread = true;

            if (_mainForm != null)
            {
                // Posted through BeginInvoke so the main form refreshes its inbox state after this
                // handler returns, not in the middle of it.
                _mainForm.BeginInvoke(new Action(_mainForm.RefreshInboxState));
            }
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0)
                return;
            _currentIndex = 0;
            ShowMessageAndMarkRead(_filtered[_currentIndex]);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Does nothing at the first message; there is no wrap-around in either direction.
            if (_filtered.Count == 0 || _currentIndex <= 0)
                return;
            _currentIndex--;
            ShowMessageAndMarkRead(_filtered[_currentIndex]);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0 || _currentIndex >= _filtered.Count - 1)
                return;
            _currentIndex++;
            ShowMessageAndMarkRead(_filtered[_currentIndex]);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (_filtered.Count == 0)
                return;
            _currentIndex = _filtered.Count - 1;
            ShowMessageAndMarkRead(_filtered[_currentIndex]);
        }

        // ================= search =================

        private void UpdateSearchInfo()
        {
            // Shows the mode list size and the search result size; both counts already leave out
            // ignored senders.
            lblSearchInfo.Text =
                $"Messages: {_messages.Count} ({_filtered.Count} shown)";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The first click only reveals and focuses the search box; later clicks search again
            // with its current text.
            if (!txtSearch.Visible)
            {
                txtSearch.Visible = true;
                lblSearchInfo.Visible = true;
                txtSearch.Focus();
            }
            else
            {
                ApplySearch(txtSearch.Text);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // The text changes on every keystroke, so the list is filtered as the user types.
            if (!txtSearch.Visible) return;
            ApplySearch(txtSearch.Text);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The main form's inbox state is refreshed right away after Close, in addition to any
            // refresh posted earlier while reading.
            Close();
            if (_mainForm != null)
            {
                _mainForm.RefreshInboxState();
            }
        }

        private void frmReview_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the box before appending, so only one message is ever displayed, then scrolls
        /// back to its top.
        /// </summary>
        private void ShowMessage(MessageModel message)
        {
            rtbMessages.Clear();
            AppendFormattedMessage(message);
            UpdateSearchInfo();
            rtbMessages.SelectionStart = 0;
            rtbMessages.ScrollToCaret();
        }

        /// <summary>
        /// Only the sender code is checked, ignoring case; a message with a blank sender is never
        /// treated as ignored.
        /// </summary>
        private bool IsIgnoredIncoming(MessageModel message)
        {
            if (_uiSettings.IgnoredIncomingCodes.Count == 0)
                return false;

            var from = message.msgfrom ?? string.Empty;
            if (string.IsNullOrWhiteSpace(from))
                return false;

            return _uiSettings.IgnoredIncomingCodes.Any(code =>
                string.Equals(code, from, StringComparison.OrdinalIgnoreCase));
        }

        private void LoadToolbarImages()
        {
            SetToolbarButtonImage(btnFirst, "first.png");
            SetToolbarButtonImage(btnPrev, "back.png");
            SetToolbarButtonImage(btnNext, "next.png");
            SetToolbarButtonImage(btnLast, "end.png");
            SetToolbarButtonImage(btnReply, "reply.png");
            SetToolbarButtonImage(btnFlagged, "flaged.png");
            SetToolbarButtonImage(btnMembers, "members.png");
            SetToolbarButtonImage(btnPrint, "print.png");
            SetToolbarButtonImage(btnSearch, "search.png");
            SetToolbarButtonImage(btnExit, "exit.png");
        }

        /// <summary>
        /// Clears the designer image and the text and uses a zoomed background image instead; when
        /// the file cannot be loaded the button is left with no image.
        /// </summary>
        private void SetToolbarButtonImage(Button btn, string fileName)
        {
            btn.Image = null;
            btn.Text = string.Empty;
            btn.BackgroundImage = LoadImage(fileName);
            btn.BackgroundImageLayout = ImageLayout.Zoom;
            btn.Padding = Padding.Empty;
        }

        /// <summary>
        /// Reads the file from the Resources folder under the application's base directory. A
        /// missing file or any error while loading gives null.
        /// </summary>
        private Image? LoadImage(string fileName)
        {
            try
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                var path = System.IO.Path.Combine(dir, "Resources", fileName);
                if (System.IO.File.Exists(path))
                {
                    return Image.FromFile(path);
                }
            }
            catch
            {
            }

            return null;
        }
    }
}
