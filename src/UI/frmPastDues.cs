/*
 * A Windows Forms dialog that collects a recipient code, up to five invoice rows and one comment,
 * checks that each entered invoice is at least 45 days old, and sends everything as one XML body
 * through ApiClient.SendMessageAsync with the message type "PDUES". The constructor maps the
 * designer's controls into _rows, which btnSend_Click reads to validate and BuildXmlBody reads to
 * build the items. Row 1 is required field by field, while rows 2 to 5 are optional, and both
 * validation and building stop at the first row whose Price is blank. On success the form clears
 * and closes; on any failure it stays open with the entries kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using WelveFen.Data;
using WelveFen.Models;
using WelveFen.Services;

namespace WelveFen.UI
{
    public class frmPastDues : Form
    {
        private readonly DatabaseService _db;
        private readonly AppSettingsModel _settings;
        private readonly ApiClient _api = new ApiClient();
        /// <summary>
        /// Index 0 is screen row 1; array order is both the validation order and the Item1..Item5
        /// order in the XML.
        /// </summary>
        private TransactionRow[] _rows;
        /// <summary>
        /// Holds references to controls, not values, so a copy of a row still reads the live text
        /// and date of the same controls.
        /// </summary>
        private struct TransactionRow
        {
            public DateTimePicker Date;
            public TextBox InvoiceNo;
            public TextBox PONo;
            public TextBox PartDesc;
            public TextBox OrderedBy;
            public TextBox Price;
        }

        public frmPastDues(AppSettingsModel settings, DatabaseService db)
        {
            InitializeComponent();
            _settings = settings;
            _db = db;

            // KeyPreview lets the form see KeyPress before the focused control does, so Escape
            // closes the dialog from any field.
            KeyPreview = true;
            KeyPress += control_KeyPress;

            LoadButtonImages();
            // Must run after InitializeComponent, because the controls it stores are created there
            // and would otherwise be null.
            InitializeRows();
            lblFromCode.Text = _settings.Code ?? string.Empty;
        }

        /// <summary>
        /// Null becomes empty, and surrounding spaces are dropped before the code is shown in the
        /// recipient box.
        /// </summary>
        public void SetToCode(string code)
        {
            txtToPastDues.Text = (code ?? "").Trim().ToUpperInvariant();
        }

        private void LoadButtonImages()
        {
            btnSend.Image = LoadImage("send.png");
            btnExit.Image = LoadImage("exit.png");
        }

        /// <summary>
        /// Looks first in Resources beside the executable, then three folders up. Missing files and
        /// any load exception both return null, leaving the button without an image.
        /// </summary>
        private Image? LoadImage(string fileName)
        {
            try
            {
                var exeDir = AppDomain.CurrentDomain.BaseDirectory;
                var path = Path.Combine(exeDir, "Resources", fileName);
                if (File.Exists(path)) return Image.FromFile(path);
                var legacy = Path.Combine(exeDir, "..", "..", "..", "Resources", fileName);
                if (File.Exists(legacy)) return Image.FromFile(legacy);
            }
            catch { }
            return null;
        }

        private void InitializeRows()
        {
            _rows = new[]
            {
                new TransactionRow { Date = dtpDate1, InvoiceNo = txtInvoiceNo1, PONo = txtPONos1, PartDesc = txtPartDescip1, OrderedBy = txtOrdered1, Price = txtPrice1 },
                new TransactionRow { Date = dtpDate2, InvoiceNo = txtInvoiceNo2, PONo = txtPONos2, PartDesc = txtPartDescip2, OrderedBy = txtOrdered2, Price = txtPrice2 },
                new TransactionRow { Date = dtpDate3, InvoiceNo = txtInvoiceNo3, PONo = txtPONos3, PartDesc = txtPartDescip3, OrderedBy = txtOrdered3, Price = txtPrice3 },
                new TransactionRow { Date = dtpDate4, InvoiceNo = txtInvoiceNo4, PONo = txtPONos4, PartDesc = txtPartDescip4, OrderedBy = txtOrdered4, Price = txtPrice4 },
                new TransactionRow { Date = dtpDate5, InvoiceNo = txtInvoiceNo5, PONo = txtPONos5, PartDesc = txtPartDescip5, OrderedBy = txtOrdered5, Price = txtPrice5 }
            };
        }

        /// <summary>
        /// Example: an invoice dated 1 March gives 15 April, so the check first passes on 15 April.
        /// </summary>
        private static bool IsOverDue(DateTime invoiceDate)
        {
            // An invoice counts as overdue from day 45 on, the day that the refusal names. Callers
            // pass Date so the time of day does not matter.
            return DateTime.Today >= invoiceDate.AddDays(45);
        }

        private void control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        /// Checks run in a fixed order: recipient, row 1 date, row 1 fields, dates of rows 2 to 5.
        /// Each stops at the first failure, so the user sees only one kind of message per click.
        /// </summary>
        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Clears the yellow marks of an earlier attempt so only fields still blank stay
            // marked.
            ResetFieldColors();

            if (string.IsNullOrWhiteSpace(txtToPastDues.Text))
            {
                txtToPastDues.BackColor = Color.Yellow;
                txtToPastDues.Focus();
                return;
            }

            // dtpDate1 has no checkbox, so row 1 always has a date. Its age is checked before its
            // fields, so a too-recent date reports only the date problem.
            var date1 = dtpDate1.Value.Date;
            if (!IsOverDue(date1))
            {
                MessageBox.Show(this,
                    $"The Invoice you are submitting is not 45 days old. Please re-submit on {date1.AddDays(45):d}.",
                    "Past Dues", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate1.Focus();
                return;
            }

            // All four fields are checked before returning, so every blank one is marked at once.
            // The PO number is not required.
            bool requiredFilled = true;

            if (string.IsNullOrWhiteSpace(txtInvoiceNo1.Text))
            {
                txtInvoiceNo1.BackColor = Color.Yellow;
                requiredFilled = false;
            }
            if (string.IsNullOrWhiteSpace(txtPartDescip1.Text))
            {
                txtPartDescip1.BackColor = Color.Yellow;
                requiredFilled = false;
            }
            if (string.IsNullOrWhiteSpace(txtOrdered1.Text))
            {
                txtOrdered1.BackColor = Color.Yellow;
                requiredFilled = false;
            }
            if (string.IsNullOrWhiteSpace(txtPrice1.Text))
            {
                txtPrice1.BackColor = Color.Yellow;
                requiredFilled = false;
            }

            if (!requiredFilled)
            {
                MessageBox.Show(this, "There are required fields in the form!", "Past Dues",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Starts at index 1 because row 1 was checked above. A blank Price ends the scan, so
            // rows after a gap are neither checked nor sent. A row whose date box is unchecked
            // skips the age check and is sent with an empty date.
            for (int i = 1; i < _rows.Length; i++)
            {
                var row = _rows[i];
                if (string.IsNullOrEmpty(row.Price.Text.Trim())) break;
                if (row.Date.ShowCheckBox && !row.Date.Checked) continue;
                if (!IsOverDue(row.Date.Value.Date))
                {
                    MessageBox.Show(this, $"Row {i + 1}: This date is not past 45 days yet.",
                        "Past Dues", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Date.Focus();
                    return;
                }
            }

            var body = BuildXmlBody();
            // Disabled during the await so a second click cannot send twice. The finally
            // re-enables it on every path, including the early return inside the try.
            btnSend.Enabled = false;

            try
            {
                var result = await _api.SendMessageAsync(_settings.Code, _settings.AuthKey, "PDUES", body);
                // A null result or ok == false shows the server's error, or a fallback text, and
                // keeps the form open with its data.
                if (result == null || !result.ok)
                {
                    MessageBox.Show(this, result?.error ?? "Failed to send past due notice.", "Past Dues",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ClearForm();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error sending: " + ex.Message, "Past Dues",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnSend.Enabled = true;
            }
        }

        /// <summary>
        /// Example: prices in rows 1 and 2 and a blank row 3 give Item1 and Item2. The recipient
        /// code and the one comment are repeated inside each item.
        /// </summary>
        private string BuildXmlBody()
        {
            var sb = new StringBuilder();
            sb.Append("<PastDue>");
            var toCode = txtToPastDues.Text.Trim();
            var comment = txtComments.Text.Trim();

            for (int i = 0; i < _rows.Length; i++)
            {
                var row = _rows[i];
                var idx = i + 1;

                // The invariant culture keeps "/" as the separator, whatever the machine's
                // regional settings.
                string dateStr = row.Date.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // An unchecked date box yields an empty TransactionDate element instead of the
                // picker's leftover value.
                if (row.Date.ShowCheckBox && !row.Date.Checked)
                    dateStr = string.Empty;

                sb.Append($"<Item{idx}>");
                // Typed text is escaped, so <, >, & and quotes stay text inside their element.
                sb.Append($"<YardCode>{SecurityElement.Escape(toCode)} </YardCode>");
                sb.Append($"<TransactionDate>{dateStr} </TransactionDate>");
                sb.Append($"<InvoiceNumber>{SecurityElement.Escape(row.InvoiceNo.Text.Trim())}</InvoiceNumber>");
                sb.Append($"<PoNumber>{SecurityElement.Escape(row.PONo.Text.Trim())}</PoNumber>");
                sb.Append($"<PartDescription>{SecurityElement.Escape(row.PartDesc.Text.Trim())}</PartDescription>");
                sb.Append($"<OrderBy>{SecurityElement.Escape(row.OrderedBy.Text.Trim())}</OrderBy>");
                sb.Append($"<Price>{SecurityElement.Escape(row.Price.Text.Trim())}</Price>");
                sb.Append($"<Comment>{SecurityElement.Escape(comment)}</Comment>");
                sb.Append($"</Item{idx}>");

                // Looks one row ahead, so item 1 is always written and writing stops before the
                // first row with a blank Price.
                if (i + 1 < _rows.Length && string.IsNullOrEmpty(_rows[i + 1].Price.Text.Trim()))
                    break;
            }

            sb.Append("</PastDue>");
            return sb.ToString();
        }

        private void ClearForm()
        {
            txtToPastDues.Text = string.Empty;
            txtComments.Text = string.Empty;

            // Walks only the direct children of the transactions group. Dates go back to today and
            // optional date boxes back to unchecked, matching their designer state.
            foreach (Control c in grpTransections.Controls)
            {
                if (c is TextBox txt) txt.Text = string.Empty;
                else if (c is DateTimePicker dtp)
                {
                    dtp.Value = DateTime.Today;
                    if (dtp.ShowCheckBox) dtp.Checked = false;
                }
            }
        }

        /// <summary>
        /// Resets exactly the five fields btnSend_Click can mark yellow.
        /// </summary>
        private void ResetFieldColors()
        {
            txtToPastDues.BackColor = SystemColors.Window;
            txtInvoiceNo1.BackColor = SystemColors.Window;
            txtPartDescip1.BackColor = SystemColors.Window;
            txtOrdered1.BackColor = SystemColors.Window;
            txtPrice1.BackColor = SystemColors.Window;
        }

        private void btnExit_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Acts on whichever control has focus; controls other than a TextBox or RichTextBox are
        /// ignored. The copy, paste and select-all handlers below follow the same pattern.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox txt) txt.Cut();
            else if (ActiveControl is RichTextBox rtb) rtb.Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox txt) txt.Copy();
            else if (ActiveControl is RichTextBox rtb) rtb.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox txt) txt.Paste();
            else if (ActiveControl is RichTextBox rtb) rtb.Paste();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox txt) txt.SelectAll();
            else if (ActiveControl is RichTextBox rtb) rtb.SelectAll();
        }

        #region Designer Region

        private IContainer components = null;

        /// <summary>
        /// components owns the context menu, so disposing it here also releases the menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. dtpDate2 to dtpDate5 show an unchecked checkbox while dtpDate1 has
        /// none, which is what makes rows 2 to 5 optional in the send logic. The designer sets
        /// MaxLength on each field, such as 10 for prices and 200 for comments.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPastDues));
            grpMemberdetails = new GroupBox();
            lblTo = new Label();
            lblPDues = new Label();
            txtToPastDues = new TextBox();
            lblMessage = new Label();
            label3 = new Label();
            lblFromCode = new Label();
            grpTransections = new GroupBox();
            dtpDate1 = new DateTimePicker();
            dtpDate2 = new DateTimePicker();
            dtpDate3 = new DateTimePicker();
            dtpDate4 = new DateTimePicker();
            dtpDate5 = new DateTimePicker();
            txtPrice1 = new TextBox();
            contextMenu = new ContextMenuStrip(components);
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            txtOrdered1 = new TextBox();
            txtPartDescip1 = new TextBox();
            txtPONos1 = new TextBox();
            txtInvoiceNo1 = new TextBox();
            lblInvoiceNo = new Label();
            txtInvoiceNo4 = new TextBox();
            txtInvoiceNo5 = new TextBox();
            txtInvoiceNo2 = new TextBox();
            txtInvoiceNo3 = new TextBox();
            txtPrice2 = new TextBox();
            txtPrice3 = new TextBox();
            txtPrice4 = new TextBox();
            txtPrice5 = new TextBox();
            txtOrdered4 = new TextBox();
            txtPartDescip4 = new TextBox();
            txtPONos4 = new TextBox();
            txtOrdered5 = new TextBox();
            txtPartDescip5 = new TextBox();
            label2 = new Label();
            txtPONos5 = new TextBox();
            label4 = new Label();
            label5 = new Label();
            txtOrdered2 = new TextBox();
            label7 = new Label();
            txtPartDescip2 = new TextBox();
            label6 = new Label();
            txtPONos2 = new TextBox();
            txtPONos3 = new TextBox();
            txtOrdered3 = new TextBox();
            txtPartDescip3 = new TextBox();
            grpComments = new GroupBox();
            btnSend = new Button();
            btnExit = new Button();
            txtComments = new RichTextBox();
            grpMemberdetails.SuspendLayout();
            grpTransections.SuspendLayout();
            contextMenu.SuspendLayout();
            grpComments.SuspendLayout();
            SuspendLayout();
            // 
            // grpMemberdetails
            // 
            grpMemberdetails.Controls.Add(lblTo);
            grpMemberdetails.Controls.Add(lblPDues);
            grpMemberdetails.Controls.Add(txtToPastDues);
            grpMemberdetails.Controls.Add(lblMessage);
            grpMemberdetails.Controls.Add(label3);
            grpMemberdetails.Controls.Add(lblFromCode);
            grpMemberdetails.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            grpMemberdetails.Location = new Point(9, 9);
            grpMemberdetails.Margin = new Padding(3, 4, 3, 4);
            grpMemberdetails.Name = "grpMemberdetails";
            grpMemberdetails.Padding = new Padding(3, 4, 3, 4);
            grpMemberdetails.Size = new Size(937, 116);
            grpMemberdetails.TabIndex = 0;
            grpMemberdetails.TabStop = false;
            grpMemberdetails.Text = "Member Details";
            // 
            // lblTo
            // 
            lblTo.AutoSize = true;
            lblTo.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            lblTo.Location = new Point(271, 37);
            lblTo.Name = "lblTo";
            lblTo.Size = new Size(40, 20);
            lblTo.TabIndex = 49;
            lblTo.Text = "To:";
            // 
            // lblPDues
            // 
            lblPDues.AutoSize = true;
            lblPDues.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            lblPDues.Location = new Point(306, 37);
            lblPDues.Name = "lblPDues";
            lblPDues.Size = new Size(68, 20);
            lblPDues.TabIndex = 50;
            lblPDues.Text = "PDues";
            // 
            // txtToPastDues
            // 
            txtToPastDues.CharacterCasing = CharacterCasing.Upper;
            txtToPastDues.Location = new Point(153, 69);
            txtToPastDues.Margin = new Padding(3, 4, 3, 4);
            txtToPastDues.Name = "txtToPastDues";
            txtToPastDues.Size = new Size(155, 23);
            txtToPastDues.TabIndex = 1;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            lblMessage.Location = new Point(82, 37);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(71, 20);
            lblMessage.TabIndex = 45;
            lblMessage.Text = "From :";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Verdana", 9.75F);
            label3.Location = new Point(6, 71);
            label3.Name = "label3";
            label3.Size = new Size(157, 20);
            label3.TabIndex = 44;
            label3.Text = "Late yard's code:";
            // 
            // lblFromCode
            // 
            lblFromCode.AutoSize = true;
            lblFromCode.Font = new Font("Verdana", 9.75F);
            lblFromCode.Location = new Point(153, 37);
            lblFromCode.Name = "lblFromCode";
            lblFromCode.Size = new Size(59, 20);
            lblFromCode.TabIndex = 46;
            lblFromCode.Text = "Name";
            // 
            // grpTransections
            // 
            grpTransections.Controls.Add(dtpDate1);
            grpTransections.Controls.Add(dtpDate2);
            grpTransections.Controls.Add(dtpDate3);
            grpTransections.Controls.Add(dtpDate4);
            grpTransections.Controls.Add(dtpDate5);
            grpTransections.Controls.Add(txtPrice1);
            grpTransections.Controls.Add(txtOrdered1);
            grpTransections.Controls.Add(txtPartDescip1);
            grpTransections.Controls.Add(txtPONos1);
            grpTransections.Controls.Add(txtInvoiceNo1);
            grpTransections.Controls.Add(lblInvoiceNo);
            grpTransections.Controls.Add(txtInvoiceNo4);
            grpTransections.Controls.Add(txtInvoiceNo5);
            grpTransections.Controls.Add(txtInvoiceNo2);
            grpTransections.Controls.Add(txtInvoiceNo3);
            grpTransections.Controls.Add(txtPrice2);
            grpTransections.Controls.Add(txtPrice3);
            grpTransections.Controls.Add(txtPrice4);
            grpTransections.Controls.Add(txtPrice5);
            grpTransections.Controls.Add(txtOrdered4);
            grpTransections.Controls.Add(txtPartDescip4);
            grpTransections.Controls.Add(txtPONos4);
            grpTransections.Controls.Add(txtOrdered5);
            grpTransections.Controls.Add(txtPartDescip5);
            grpTransections.Controls.Add(label2);
            grpTransections.Controls.Add(txtPONos5);
            grpTransections.Controls.Add(label4);
            grpTransections.Controls.Add(label5);
            grpTransections.Controls.Add(txtOrdered2);
            grpTransections.Controls.Add(label7);
            grpTransections.Controls.Add(txtPartDescip2);
            grpTransections.Controls.Add(label6);
            grpTransections.Controls.Add(txtPONos2);
            grpTransections.Controls.Add(txtPONos3);
            grpTransections.Controls.Add(txtOrdered3);
            grpTransections.Controls.Add(txtPartDescip3);
            grpTransections.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            grpTransections.Location = new Point(11, 131);
            grpTransections.Margin = new Padding(3, 4, 3, 4);
            grpTransections.Name = "grpTransections";
            grpTransections.Padding = new Padding(3, 4, 3, 4);
            grpTransections.Size = new Size(935, 251);
            grpTransections.TabIndex = 2;
            grpTransections.TabStop = false;
            grpTransections.Text = "Transaction Details";
            // 
            // dtpDate1
            // 
            dtpDate1.Format = DateTimePickerFormat.Short;
            dtpDate1.Location = new Point(7, 48);
            dtpDate1.Margin = new Padding(3, 4, 3, 4);
            dtpDate1.Name = "dtpDate1";
            dtpDate1.Size = new Size(123, 23);
            dtpDate1.TabIndex = 2;
            // 
            // dtpDate2
            // 
            dtpDate2.Checked = false;
            dtpDate2.Format = DateTimePickerFormat.Short;
            dtpDate2.Location = new Point(7, 83);
            dtpDate2.Margin = new Padding(3, 4, 3, 4);
            dtpDate2.Name = "dtpDate2";
            dtpDate2.ShowCheckBox = true;
            dtpDate2.Size = new Size(123, 23);
            dtpDate2.TabIndex = 8;
            // 
            // dtpDate3
            // 
            dtpDate3.Checked = false;
            dtpDate3.Format = DateTimePickerFormat.Short;
            dtpDate3.Location = new Point(7, 117);
            dtpDate3.Margin = new Padding(3, 4, 3, 4);
            dtpDate3.Name = "dtpDate3";
            dtpDate3.ShowCheckBox = true;
            dtpDate3.Size = new Size(123, 23);
            dtpDate3.TabIndex = 14;
            // 
            // dtpDate4
            // 
            dtpDate4.Checked = false;
            dtpDate4.Format = DateTimePickerFormat.Short;
            dtpDate4.Location = new Point(7, 152);
            dtpDate4.Margin = new Padding(3, 4, 3, 4);
            dtpDate4.Name = "dtpDate4";
            dtpDate4.ShowCheckBox = true;
            dtpDate4.Size = new Size(123, 23);
            dtpDate4.TabIndex = 20;
            // 
            // dtpDate5
            // 
            dtpDate5.Checked = false;
            dtpDate5.Format = DateTimePickerFormat.Short;
            dtpDate5.Location = new Point(7, 187);
            dtpDate5.Margin = new Padding(3, 4, 3, 4);
            dtpDate5.Name = "dtpDate5";
            dtpDate5.ShowCheckBox = true;
            dtpDate5.Size = new Size(123, 23);
            dtpDate5.TabIndex = 26;
            // 
            // txtPrice1
            // 
            txtPrice1.ContextMenuStrip = contextMenu;
            txtPrice1.Location = new Point(833, 47);
            txtPrice1.Margin = new Padding(3, 4, 3, 4);
            txtPrice1.MaxLength = 10;
            txtPrice1.Name = "txtPrice1";
            txtPrice1.Size = new Size(82, 23);
            txtPrice1.TabIndex = 7;
            // 
            // contextMenu
            // 
            contextMenu.ImageScalingSize = new Size(20, 20);
            contextMenu.Items.AddRange(new ToolStripItem[] { cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem, selectAllToolStripMenuItem });
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(193, 100);
            // 
            // cutToolStripMenuItem
            // 
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            cutToolStripMenuItem.Size = new Size(192, 24);
            cutToolStripMenuItem.Text = "Cut";
            cutToolStripMenuItem.Click += cutToolStripMenuItem_Click;
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToolStripMenuItem.Size = new Size(192, 24);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += copyToolStripMenuItem_Click;
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            pasteToolStripMenuItem.Size = new Size(192, 24);
            pasteToolStripMenuItem.Text = "Paste";
            pasteToolStripMenuItem.Click += pasteToolStripMenuItem_Click;
            // 
            // selectAllToolStripMenuItem
            // 
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            selectAllToolStripMenuItem.Size = new Size(192, 24);
            selectAllToolStripMenuItem.Text = "Select All";
            selectAllToolStripMenuItem.Click += selectAllToolStripMenuItem_Click;
            // 
            // txtOrdered1
            // 
            txtOrdered1.ContextMenuStrip = contextMenu;
            txtOrdered1.Location = new Point(671, 48);
            txtOrdered1.Margin = new Padding(3, 4, 3, 4);
            txtOrdered1.MaxLength = 50;
            txtOrdered1.Name = "txtOrdered1";
            txtOrdered1.Size = new Size(142, 23);
            txtOrdered1.TabIndex = 6;
            // 
            // txtPartDescip1
            // 
            txtPartDescip1.ContextMenuStrip = contextMenu;
            txtPartDescip1.Location = new Point(455, 48);
            txtPartDescip1.Margin = new Padding(3, 4, 3, 4);
            txtPartDescip1.MaxLength = 80;
            txtPartDescip1.Name = "txtPartDescip1";
            txtPartDescip1.Size = new Size(196, 23);
            txtPartDescip1.TabIndex = 5;
            // 
            // txtPONos1
            // 
            txtPONos1.ContextMenuStrip = contextMenu;
            txtPONos1.Location = new Point(294, 51);
            txtPONos1.Margin = new Padding(3, 4, 3, 4);
            txtPONos1.MaxLength = 10;
            txtPONos1.Name = "txtPONos1";
            txtPONos1.Size = new Size(135, 23);
            txtPONos1.TabIndex = 4;
            // 
            // txtInvoiceNo1
            // 
            txtInvoiceNo1.ContextMenuStrip = contextMenu;
            txtInvoiceNo1.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtInvoiceNo1.Location = new Point(136, 51);
            txtInvoiceNo1.Margin = new Padding(3, 4, 3, 4);
            txtInvoiceNo1.MaxLength = 10;
            txtInvoiceNo1.Name = "txtInvoiceNo1";
            txtInvoiceNo1.Size = new Size(135, 23);
            txtInvoiceNo1.TabIndex = 3;
            // 
            // lblInvoiceNo
            // 
            lblInvoiceNo.AutoSize = true;
            lblInvoiceNo.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            lblInvoiceNo.Location = new Point(137, 25);
            lblInvoiceNo.Name = "lblInvoiceNo";
            lblInvoiceNo.Size = new Size(92, 17);
            lblInvoiceNo.TabIndex = 91;
            lblInvoiceNo.Text = "Invoice No";
            // 
            // txtInvoiceNo4
            // 
            txtInvoiceNo4.ContextMenuStrip = contextMenu;
            txtInvoiceNo4.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtInvoiceNo4.Location = new Point(136, 151);
            txtInvoiceNo4.Margin = new Padding(3, 4, 3, 4);
            txtInvoiceNo4.MaxLength = 10;
            txtInvoiceNo4.Name = "txtInvoiceNo4";
            txtInvoiceNo4.Size = new Size(135, 23);
            txtInvoiceNo4.TabIndex = 21;
            // 
            // txtInvoiceNo5
            // 
            txtInvoiceNo5.ContextMenuStrip = contextMenu;
            txtInvoiceNo5.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtInvoiceNo5.Location = new Point(136, 185);
            txtInvoiceNo5.Margin = new Padding(3, 4, 3, 4);
            txtInvoiceNo5.MaxLength = 10;
            txtInvoiceNo5.Name = "txtInvoiceNo5";
            txtInvoiceNo5.Size = new Size(135, 23);
            txtInvoiceNo5.TabIndex = 27;
            // 
            // txtInvoiceNo2
            // 
            txtInvoiceNo2.ContextMenuStrip = contextMenu;
            txtInvoiceNo2.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtInvoiceNo2.Location = new Point(136, 81);
            txtInvoiceNo2.Margin = new Padding(3, 4, 3, 4);
            txtInvoiceNo2.MaxLength = 10;
            txtInvoiceNo2.Name = "txtInvoiceNo2";
            txtInvoiceNo2.Size = new Size(135, 23);
            txtInvoiceNo2.TabIndex = 9;
            // 
            // txtInvoiceNo3
            // 
            txtInvoiceNo3.ContextMenuStrip = contextMenu;
            txtInvoiceNo3.Font = new Font("Microsoft Sans Serif", 8.25F);
            txtInvoiceNo3.Location = new Point(136, 116);
            txtInvoiceNo3.Margin = new Padding(3, 4, 3, 4);
            txtInvoiceNo3.MaxLength = 10;
            txtInvoiceNo3.Name = "txtInvoiceNo3";
            txtInvoiceNo3.Size = new Size(135, 23);
            txtInvoiceNo3.TabIndex = 15;
            // 
            // txtPrice2
            // 
            txtPrice2.ContextMenuStrip = contextMenu;
            txtPrice2.Location = new Point(833, 83);
            txtPrice2.Margin = new Padding(3, 4, 3, 4);
            txtPrice2.MaxLength = 10;
            txtPrice2.Name = "txtPrice2";
            txtPrice2.Size = new Size(82, 23);
            txtPrice2.TabIndex = 13;
            // 
            // txtPrice3
            // 
            txtPrice3.ContextMenuStrip = contextMenu;
            txtPrice3.Location = new Point(833, 117);
            txtPrice3.Margin = new Padding(3, 4, 3, 4);
            txtPrice3.MaxLength = 10;
            txtPrice3.Name = "txtPrice3";
            txtPrice3.Size = new Size(82, 23);
            txtPrice3.TabIndex = 19;
            // 
            // txtPrice4
            // 
            txtPrice4.ContextMenuStrip = contextMenu;
            txtPrice4.Location = new Point(833, 152);
            txtPrice4.Margin = new Padding(3, 4, 3, 4);
            txtPrice4.MaxLength = 10;
            txtPrice4.Name = "txtPrice4";
            txtPrice4.Size = new Size(82, 23);
            txtPrice4.TabIndex = 25;
            // 
            // txtPrice5
            // 
            txtPrice5.ContextMenuStrip = contextMenu;
            txtPrice5.Location = new Point(833, 187);
            txtPrice5.Margin = new Padding(3, 4, 3, 4);
            txtPrice5.MaxLength = 10;
            txtPrice5.Name = "txtPrice5";
            txtPrice5.Size = new Size(82, 23);
            txtPrice5.TabIndex = 31;
            // 
            // txtOrdered4
            // 
            txtOrdered4.ContextMenuStrip = contextMenu;
            txtOrdered4.Location = new Point(671, 152);
            txtOrdered4.Margin = new Padding(3, 4, 3, 4);
            txtOrdered4.MaxLength = 50;
            txtOrdered4.Name = "txtOrdered4";
            txtOrdered4.Size = new Size(142, 23);
            txtOrdered4.TabIndex = 24;
            // 
            // txtPartDescip4
            // 
            txtPartDescip4.ContextMenuStrip = contextMenu;
            txtPartDescip4.Location = new Point(455, 152);
            txtPartDescip4.Margin = new Padding(3, 4, 3, 4);
            txtPartDescip4.MaxLength = 80;
            txtPartDescip4.Name = "txtPartDescip4";
            txtPartDescip4.Size = new Size(196, 23);
            txtPartDescip4.TabIndex = 23;
            // 
            // txtPONos4
            // 
            txtPONos4.ContextMenuStrip = contextMenu;
            txtPONos4.Location = new Point(294, 152);
            txtPONos4.Margin = new Padding(3, 4, 3, 4);
            txtPONos4.MaxLength = 10;
            txtPONos4.Name = "txtPONos4";
            txtPONos4.Size = new Size(135, 23);
            txtPONos4.TabIndex = 22;
            // 
            // txtOrdered5
            // 
            txtOrdered5.ContextMenuStrip = contextMenu;
            txtOrdered5.Location = new Point(671, 187);
            txtOrdered5.Margin = new Padding(3, 4, 3, 4);
            txtOrdered5.MaxLength = 50;
            txtOrdered5.Name = "txtOrdered5";
            txtOrdered5.Size = new Size(142, 23);
            txtOrdered5.TabIndex = 30;
            // 
            // txtPartDescip5
            // 
            txtPartDescip5.ContextMenuStrip = contextMenu;
            txtPartDescip5.Location = new Point(455, 187);
            txtPartDescip5.Margin = new Padding(3, 4, 3, 4);
            txtPartDescip5.MaxLength = 80;
            txtPartDescip5.Name = "txtPartDescip5";
            txtPartDescip5.Size = new Size(196, 23);
            txtPartDescip5.TabIndex = 29;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            label2.Location = new Point(6, 27);
            label2.Name = "label2";
            label2.Size = new Size(114, 17);
            label2.TabIndex = 78;
            label2.Text = "Date of trans.";
            // 
            // txtPONos5
            // 
            txtPONos5.ContextMenuStrip = contextMenu;
            txtPONos5.Location = new Point(294, 187);
            txtPONos5.Margin = new Padding(3, 4, 3, 4);
            txtPONos5.MaxLength = 10;
            txtPONos5.Name = "txtPONos5";
            txtPONos5.Size = new Size(135, 23);
            txtPONos5.TabIndex = 28;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            label4.Location = new Point(290, 27);
            label4.Name = "label4";
            label4.Size = new Size(96, 17);
            label4.TabIndex = 79;
            label4.Text = "PO Number";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            label5.Location = new Point(457, 25);
            label5.Name = "label5";
            label5.Size = new Size(132, 17);
            label5.TabIndex = 80;
            label5.Text = "Part Description";
            // 
            // txtOrdered2
            // 
            txtOrdered2.ContextMenuStrip = contextMenu;
            txtOrdered2.Location = new Point(671, 83);
            txtOrdered2.Margin = new Padding(3, 4, 3, 4);
            txtOrdered2.MaxLength = 50;
            txtOrdered2.Name = "txtOrdered2";
            txtOrdered2.Size = new Size(142, 23);
            txtOrdered2.TabIndex = 12;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            label7.Location = new Point(673, 25);
            label7.Name = "label7";
            label7.Size = new Size(78, 17);
            label7.TabIndex = 81;
            label7.Text = "Order By";
            // 
            // txtPartDescip2
            // 
            txtPartDescip2.ContextMenuStrip = contextMenu;
            txtPartDescip2.Location = new Point(455, 83);
            txtPartDescip2.Margin = new Padding(3, 4, 3, 4);
            txtPartDescip2.MaxLength = 80;
            txtPartDescip2.Name = "txtPartDescip2";
            txtPartDescip2.Size = new Size(196, 23);
            txtPartDescip2.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            label6.Location = new Point(835, 25);
            label6.Name = "label6";
            label6.Size = new Size(46, 17);
            label6.TabIndex = 82;
            label6.Text = "Price";
            // 
            // txtPONos2
            // 
            txtPONos2.ContextMenuStrip = contextMenu;
            txtPONos2.Location = new Point(294, 83);
            txtPONos2.Margin = new Padding(3, 4, 3, 4);
            txtPONos2.MaxLength = 10;
            txtPONos2.Name = "txtPONos2";
            txtPONos2.Size = new Size(135, 23);
            txtPONos2.TabIndex = 10;
            // 
            // txtPONos3
            // 
            txtPONos3.ContextMenuStrip = contextMenu;
            txtPONos3.Location = new Point(294, 117);
            txtPONos3.Margin = new Padding(3, 4, 3, 4);
            txtPONos3.MaxLength = 10;
            txtPONos3.Name = "txtPONos3";
            txtPONos3.Size = new Size(135, 23);
            txtPONos3.TabIndex = 16;
            // 
            // txtOrdered3
            // 
            txtOrdered3.ContextMenuStrip = contextMenu;
            txtOrdered3.Location = new Point(671, 117);
            txtOrdered3.Margin = new Padding(3, 4, 3, 4);
            txtOrdered3.MaxLength = 50;
            txtOrdered3.Name = "txtOrdered3";
            txtOrdered3.Size = new Size(142, 23);
            txtOrdered3.TabIndex = 18;
            // 
            // txtPartDescip3
            // 
            txtPartDescip3.ContextMenuStrip = contextMenu;
            txtPartDescip3.Location = new Point(455, 117);
            txtPartDescip3.Margin = new Padding(3, 4, 3, 4);
            txtPartDescip3.MaxLength = 80;
            txtPartDescip3.Name = "txtPartDescip3";
            txtPartDescip3.Size = new Size(196, 23);
            txtPartDescip3.TabIndex = 17;
            // 
            // grpComments
            // 
            grpComments.Controls.Add(btnSend);
            grpComments.Controls.Add(btnExit);
            grpComments.Controls.Add(txtComments);
            grpComments.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            grpComments.Location = new Point(14, 381);
            grpComments.Margin = new Padding(3, 4, 3, 4);
            grpComments.Name = "grpComments";
            grpComments.Padding = new Padding(3, 4, 3, 4);
            grpComments.Size = new Size(933, 271);
            grpComments.TabIndex = 28;
            grpComments.TabStop = false;
            grpComments.Text = "Comments";
            // 
            // btnSend
            // 
            btnSend.FlatAppearance.BorderSize = 0;
            btnSend.FlatStyle = FlatStyle.Flat;
            btnSend.Location = new Point(647, 157);
            btnSend.Margin = new Padding(3, 4, 3, 4);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(69, 105);
            btnSend.TabIndex = 33;
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // btnExit
            // 
            btnExit.CausesValidation = false;
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatStyle = FlatStyle.Flat;
            btnExit.Location = new Point(741, 157);
            btnExit.Margin = new Padding(3, 4, 3, 4);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(69, 105);
            btnExit.TabIndex = 34;
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;
            // 
            // txtComments
            // 
            txtComments.Location = new Point(33, 25);
            txtComments.Margin = new Padding(3, 4, 3, 4);
            txtComments.MaxLength = 200;
            txtComments.Name = "txtComments";
            txtComments.Size = new Size(867, 123);
            txtComments.TabIndex = 32;
            txtComments.Text = "";
            // 
            // frmPastDues
            // 
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(960, 675);
            Controls.Add(grpComments);
            Controls.Add(grpTransections);
            Controls.Add(grpMemberdetails);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPastDues";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Past Dues";
            grpMemberdetails.ResumeLayout(false);
            grpMemberdetails.PerformLayout();
            grpTransections.ResumeLayout(false);
            grpTransections.PerformLayout();
            contextMenu.ResumeLayout(false);
            grpComments.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent; the five-per-row text boxes and date pickers
        /// are grouped into _rows by InitializeRows.
        /// </summary>
        private GroupBox grpMemberdetails;
        private Label lblTo;
        private Label lblPDues;
        private TextBox txtToPastDues;
        private Label lblMessage;
        private Label label3;
        private Label lblFromCode;
        private GroupBox grpTransections;
        private Label label2;
        private Label lblInvoiceNo;
        private Label label4;
        private Label label5;
        private Label label7;
        private Label label6;
        private DateTimePicker dtpDate1;
        private DateTimePicker dtpDate2;
        private DateTimePicker dtpDate3;
        private DateTimePicker dtpDate4;
        private DateTimePicker dtpDate5;
        private TextBox txtInvoiceNo1;
        private TextBox txtPONos1;
        private TextBox txtPartDescip1;
        private TextBox txtOrdered1;
        private TextBox txtPrice1;
        private TextBox txtInvoiceNo2;
        private TextBox txtPONos2;
        private TextBox txtPartDescip2;
        private TextBox txtOrdered2;
        private TextBox txtPrice2;
        private TextBox txtInvoiceNo3;
        private TextBox txtPONos3;
        private TextBox txtPartDescip3;
        private TextBox txtOrdered3;
        private TextBox txtPrice3;
        private TextBox txtInvoiceNo4;
        private TextBox txtPONos4;
        private TextBox txtPartDescip4;
        private TextBox txtOrdered4;
        private TextBox txtPrice4;
        private TextBox txtInvoiceNo5;
        private TextBox txtPONos5;
        private TextBox txtPartDescip5;
        private TextBox txtOrdered5;
        private TextBox txtPrice5;
        private GroupBox grpComments;
        private Button btnSend;
        private Button btnExit;
        private RichTextBox txtComments;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;

        #endregion
    }
}
