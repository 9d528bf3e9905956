namespace WelveFen.UI
{
    partial class frmReview
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblSearchInfo;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.GroupBox grpMessages;
        private System.Windows.Forms.RichTextBox rtbMessages;

        private System.Windows.Forms.TableLayoutPanel toolbarPanel;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnReply;
        private System.Windows.Forms.Button btnFlagged;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnMembers;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReview));
            this.lblSearchInfo = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.grpMessages = new System.Windows.Forms.GroupBox();
            this.rtbMessages = new System.Windows.Forms.RichTextBox();
            this.toolbarPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnReply = new System.Windows.Forms.Button();
            this.btnFlagged = new System.Windows.Forms.Button();
            this.btnMembers = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.grpMessages.SuspendLayout();
            this.toolbarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearchInfo
            // 
            this.lblSearchInfo.AutoSize = true;
            this.lblSearchInfo.Location = new System.Drawing.Point(11, 9);
            this.lblSearchInfo.Name = "lblSearchInfo";
            this.lblSearchInfo.Size = new System.Drawing.Size(156, 20);
            this.lblSearchInfo.TabIndex = 0;
            this.lblSearchInfo.Text = "Messages: 0 (0 shown)";
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearch.Location = new System.Drawing.Point(247, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(743, 27);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.Visible = false;
            // 
            // grpMessages
            // 
            this.grpMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMessages.Controls.Add(this.rtbMessages);
            this.grpMessages.Location = new System.Drawing.Point(30, 39);
            this.grpMessages.Name = "grpMessages";
            this.grpMessages.Size = new System.Drawing.Size(949, 520);
            this.grpMessages.TabIndex = 2;
            this.grpMessages.TabStop = false;
            this.grpMessages.Text = "Review Messages";
            // 
            // rtbMessages
            // 
            this.rtbMessages.BackColor = System.Drawing.Color.White;
            this.rtbMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessages.Location = new System.Drawing.Point(3, 23);
            this.rtbMessages.Margin = new System.Windows.Forms.Padding(21, 11, 10, 13);
            this.rtbMessages.Name = "rtbMessages";
            this.rtbMessages.ReadOnly = true;
            this.rtbMessages.Size = new System.Drawing.Size(943, 494);
            this.rtbMessages.TabIndex = 0;
            this.rtbMessages.Text = "";
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolbarPanel.ColumnCount = 10;
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.toolbarPanel.RowCount = 1;
            this.toolbarPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toolbarPanel.Controls.Add(this.btnFirst, 0, 0);
            this.toolbarPanel.Controls.Add(this.btnPrev, 1, 0);
            this.toolbarPanel.Controls.Add(this.btnNext, 2, 0);
            this.toolbarPanel.Controls.Add(this.btnLast, 3, 0);
            this.toolbarPanel.Controls.Add(this.btnReply, 4, 0);
            this.toolbarPanel.Controls.Add(this.btnFlagged, 5, 0);
            this.toolbarPanel.Controls.Add(this.btnMembers, 6, 0);
            this.toolbarPanel.Controls.Add(this.btnPrint, 7, 0);
            this.toolbarPanel.Controls.Add(this.btnSearch, 8, 0);
            this.toolbarPanel.Controls.Add(this.btnExit, 9, 0);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 565);
            this.toolbarPanel.Name = "toolbarPanel";
            this.toolbarPanel.Size = new System.Drawing.Size(1002, 120);
            this.toolbarPanel.TabIndex = 3;
            // 
            // btnFirst
            // 
            this.btnFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFirst.FlatAppearance.BorderSize = 0;
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.Image = (System.Drawing.Image)resources.GetObject("btnFirst.Image");
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.TabIndex = 0;
            this.btnFirst.UseVisualStyleBackColor = false;
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrev.FlatAppearance.BorderSize = 0;
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.Image = (System.Drawing.Image)resources.GetObject("btnPrev.Image");
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.TabIndex = 1;
            this.btnPrev.UseVisualStyleBackColor = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Image = (System.Drawing.Image)resources.GetObject("btnNext.Image");
            this.btnNext.Name = "btnNext";
            this.btnNext.TabIndex = 2;
            this.btnNext.UseVisualStyleBackColor = false;
            // 
            // btnLast
            // 
            this.btnLast.BackColor = System.Drawing.Color.Transparent;
            this.btnLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLast.FlatAppearance.BorderSize = 0;
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLast.Image = (System.Drawing.Image)resources.GetObject("btnLast.Image");
            this.btnLast.Name = "btnLast";
            this.btnLast.TabIndex = 3;
            this.btnLast.UseVisualStyleBackColor = false;
            // 
            // btnReply
            // 
            this.btnReply.BackColor = System.Drawing.Color.Transparent;
            this.btnReply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReply.FlatAppearance.BorderSize = 0;
            this.btnReply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReply.Image = (System.Drawing.Image)resources.GetObject("btnReply.Image");
            this.btnReply.Name = "btnReply";
            this.btnReply.TabIndex = 4;
            this.btnReply.UseVisualStyleBackColor = false;
            // 
            // btnFlagged
            // 
            this.btnFlagged.BackColor = System.Drawing.Color.Transparent;
            this.btnFlagged.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFlagged.FlatAppearance.BorderSize = 0;
            this.btnFlagged.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFlagged.Image = (System.Drawing.Image)resources.GetObject("btnFlagged.Image");
            this.btnFlagged.Name = "btnFlagged";
            this.btnFlagged.TabIndex = 5;
            this.btnFlagged.UseVisualStyleBackColor = false;
            // 
            // btnMembers
            // 
            this.btnMembers.BackColor = System.Drawing.Color.Transparent;
            this.btnMembers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMembers.FlatAppearance.BorderSize = 0;
            this.btnMembers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMembers.Image = (System.Drawing.Image)resources.GetObject("btnMembers.Image");
            this.btnMembers.Name = "btnMembers";
            this.btnMembers.TabIndex = 6;
            this.btnMembers.UseVisualStyleBackColor = false;
            this.btnMembers.Click += new System.EventHandler(this.btnMembers_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Image = (System.Drawing.Image)resources.GetObject("btnPrint.Image");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 7;
            this.btnPrint.UseVisualStyleBackColor = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Image = (System.Drawing.Image)resources.GetObject("btnSearch.Image");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.TabIndex = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Image = (System.Drawing.Image)resources.GetObject("btnExit.Image");
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 9;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);

            // 
            // frmReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 685);
            this.Controls.Add(this.toolbarPanel);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lblSearchInfo);
            this.Controls.Add(this.grpMessages);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Review Messages";
            this.grpMessages.ResumeLayout(false);
            this.toolbarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
