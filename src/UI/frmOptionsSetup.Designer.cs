namespace WelveFen.UI;

partial class frmOptionsSetup
{
    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptionsSetup));
        this.grpFontDetails = new System.Windows.Forms.GroupBox();
        this.lblFontStyleValue = new System.Windows.Forms.Label();
        this.lblFontColorValue = new System.Windows.Forms.Label();
        this.lblFontSizeValue = new System.Windows.Forms.Label();
        this.lblFontNameValue = new System.Windows.Forms.Label();
        this.lblFontStyle = new System.Windows.Forms.Label();
        this.lblFontColor = new System.Windows.Forms.Label();
        this.lblFontSize = new System.Windows.Forms.Label();
        this.lblFontName = new System.Windows.Forms.Label();
        this.btnChooseHeaderBack = new System.Windows.Forms.Button();
        this.btnChooseHeaderFore = new System.Windows.Forms.Button();
        this.btnChooseBackColor = new System.Windows.Forms.Button();
        this.btnChooseFontFore = new System.Windows.Forms.Button();
        this.grpPreview = new System.Windows.Forms.GroupBox();
        this.pnlPreview = new System.Windows.Forms.Panel();
        this.lblPreviewBody = new System.Windows.Forms.Label();
        this.lblPreviewHeader = new System.Windows.Forms.Label();
        this.chkSoundEnabled = new System.Windows.Forms.CheckBox();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnDefaults = new System.Windows.Forms.Button();
        this.btnClose = new System.Windows.Forms.Button();
        this.grpFontDetails.SuspendLayout();
        this.grpPreview.SuspendLayout();
        this.pnlPreview.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpFontDetails
        // 
        this.grpFontDetails.Controls.Add(this.lblFontStyleValue);
        this.grpFontDetails.Controls.Add(this.lblFontColorValue);
        this.grpFontDetails.Controls.Add(this.lblFontSizeValue);
        this.grpFontDetails.Controls.Add(this.lblFontNameValue);
        this.grpFontDetails.Controls.Add(this.lblFontStyle);
        this.grpFontDetails.Controls.Add(this.lblFontColor);
        this.grpFontDetails.Controls.Add(this.lblFontSize);
        this.grpFontDetails.Controls.Add(this.lblFontName);
        this.grpFontDetails.Controls.Add(this.btnChooseHeaderBack);
        this.grpFontDetails.Controls.Add(this.btnChooseHeaderFore);
        this.grpFontDetails.Controls.Add(this.btnChooseBackColor);
        this.grpFontDetails.Controls.Add(this.btnChooseFontFore);
        this.grpFontDetails.Location = new System.Drawing.Point(12, 12);
        this.grpFontDetails.Name = "grpFontDetails";
        this.grpFontDetails.Size = new System.Drawing.Size(660, 170);
        this.grpFontDetails.TabIndex = 0;
        this.grpFontDetails.TabStop = false;
        this.grpFontDetails.Text = "Font Detail";
        // 
        // lblFontStyleValue
        // 
        this.lblFontStyleValue.AutoSize = true;
        this.lblFontStyleValue.Location = new System.Drawing.Point(130, 116);
        this.lblFontStyleValue.Name = "lblFontStyleValue";
        this.lblFontStyleValue.Size = new System.Drawing.Size(36, 20);
        this.lblFontStyleValue.TabIndex = 7;
        this.lblFontStyleValue.Text = "N/A";
        // 
        // lblFontColorValue
        // 
        this.lblFontColorValue.AutoSize = true;
        this.lblFontColorValue.Location = new System.Drawing.Point(130, 88);
        this.lblFontColorValue.Name = "lblFontColorValue";
        this.lblFontColorValue.Size = new System.Drawing.Size(36, 20);
        this.lblFontColorValue.TabIndex = 6;
        this.lblFontColorValue.Text = "N/A";
        // 
        // lblFontSizeValue
        // 
        this.lblFontSizeValue.AutoSize = true;
        this.lblFontSizeValue.Location = new System.Drawing.Point(130, 60);
        this.lblFontSizeValue.Name = "lblFontSizeValue";
        this.lblFontSizeValue.Size = new System.Drawing.Size(36, 20);
        this.lblFontSizeValue.TabIndex = 5;
        this.lblFontSizeValue.Text = "N/A";
        // 
        // lblFontNameValue
        // 
        this.lblFontNameValue.AutoSize = true;
        this.lblFontNameValue.Location = new System.Drawing.Point(130, 32);
        this.lblFontNameValue.Name = "lblFontNameValue";
        this.lblFontNameValue.Size = new System.Drawing.Size(36, 20);
        this.lblFontNameValue.TabIndex = 4;
        this.lblFontNameValue.Text = "N/A";
        // 
        // lblFontStyle
        // 
        this.lblFontStyle.AutoSize = true;
        this.lblFontStyle.Location = new System.Drawing.Point(16, 116);
        this.lblFontStyle.Name = "lblFontStyle";
        this.lblFontStyle.Size = new System.Drawing.Size(77, 20);
        this.lblFontStyle.TabIndex = 3;
        this.lblFontStyle.Text = "Font Style:";
        // 
        // lblFontColor
        // 
        this.lblFontColor.AutoSize = true;
        this.lblFontColor.Location = new System.Drawing.Point(16, 88);
        this.lblFontColor.Name = "lblFontColor";
        this.lblFontColor.Size = new System.Drawing.Size(48, 20);
        this.lblFontColor.TabIndex = 2;
        this.lblFontColor.Text = "Color:";
        // 
        // lblFontSize
        // 
        this.lblFontSize.AutoSize = true;
        this.lblFontSize.Location = new System.Drawing.Point(16, 60);
        this.lblFontSize.Name = "lblFontSize";
        this.lblFontSize.Size = new System.Drawing.Size(72, 20);
        this.lblFontSize.TabIndex = 1;
        this.lblFontSize.Text = "Font Size:";
        // 
        // lblFontName
        // 
        this.lblFontName.AutoSize = true;
        this.lblFontName.Location = new System.Drawing.Point(16, 32);
        this.lblFontName.Name = "lblFontName";
        this.lblFontName.Size = new System.Drawing.Size(85, 20);
        this.lblFontName.TabIndex = 0;
        this.lblFontName.Text = "Font Name:";
        // 
        // btnChooseHeaderBack
        // 
        this.btnChooseHeaderBack.Location = new System.Drawing.Point(382, 131);
        this.btnChooseHeaderBack.Name = "btnChooseHeaderBack";
        this.btnChooseHeaderBack.Size = new System.Drawing.Size(254, 29);
        this.btnChooseHeaderBack.TabIndex = 11;
        this.btnChooseHeaderBack.Text = "Choose Header Highlight Color";
        this.btnChooseHeaderBack.UseVisualStyleBackColor = true;
        this.btnChooseHeaderBack.Click += new System.EventHandler(this.btnChooseHeaderBack_Click);
        // 
        // btnChooseHeaderFore
        // 
        this.btnChooseHeaderFore.Location = new System.Drawing.Point(382, 96);
        this.btnChooseHeaderFore.Name = "btnChooseHeaderFore";
        this.btnChooseHeaderFore.Size = new System.Drawing.Size(254, 29);
        this.btnChooseHeaderFore.TabIndex = 10;
        this.btnChooseHeaderFore.Text = "Choose Header Text Color";
        this.btnChooseHeaderFore.UseVisualStyleBackColor = true;
        this.btnChooseHeaderFore.Click += new System.EventHandler(this.btnChooseHeaderFore_Click);
        // 
        // btnChooseBackColor
        // 
        this.btnChooseBackColor.Location = new System.Drawing.Point(382, 61);
        this.btnChooseBackColor.Name = "btnChooseBackColor";
        this.btnChooseBackColor.Size = new System.Drawing.Size(254, 29);
        this.btnChooseBackColor.TabIndex = 9;
        this.btnChooseBackColor.Text = "Choose Background Color";
        this.btnChooseBackColor.UseVisualStyleBackColor = true;
        this.btnChooseBackColor.Click += new System.EventHandler(this.btnChooseBackColor_Click);
        // 
        // btnChooseFontFore
        // 
        this.btnChooseFontFore.Location = new System.Drawing.Point(382, 26);
        this.btnChooseFontFore.Name = "btnChooseFontFore";
        this.btnChooseFontFore.Size = new System.Drawing.Size(254, 29);
        this.btnChooseFontFore.TabIndex = 8;
        this.btnChooseFontFore.Text = "Choose Font and Fore Color";
        this.btnChooseFontFore.UseVisualStyleBackColor = true;
        this.btnChooseFontFore.Click += new System.EventHandler(this.btnChooseFontFore_Click);
        // 
        // grpPreview
        // 
        this.grpPreview.Controls.Add(this.pnlPreview);
        this.grpPreview.Location = new System.Drawing.Point(12, 188);
        this.grpPreview.Name = "grpPreview";
        this.grpPreview.Size = new System.Drawing.Size(660, 170);
        this.grpPreview.TabIndex = 1;
        this.grpPreview.TabStop = false;
        this.grpPreview.Text = "Preview";
        // 
        // pnlPreview
        // 
        this.pnlPreview.Controls.Add(this.lblPreviewBody);
        this.pnlPreview.Controls.Add(this.lblPreviewHeader);
        this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlPreview.Location = new System.Drawing.Point(3, 23);
        this.pnlPreview.Name = "pnlPreview";
        this.pnlPreview.Padding = new System.Windows.Forms.Padding(8);
        this.pnlPreview.Size = new System.Drawing.Size(654, 144);
        this.pnlPreview.TabIndex = 0;
        // 
        // lblPreviewBody
        // 
        this.lblPreviewBody.AutoSize = true;
        this.lblPreviewBody.Location = new System.Drawing.Point(12, 52);
        this.lblPreviewBody.Name = "lblPreviewBody";
        this.lblPreviewBody.Size = new System.Drawing.Size(136, 20);
        this.lblPreviewBody.TabIndex = 1;
        this.lblPreviewBody.Text = "This is the Message";
        // 
        // lblPreviewHeader
        // 
        this.lblPreviewHeader.AutoSize = true;
        this.lblPreviewHeader.Location = new System.Drawing.Point(12, 12);
        this.lblPreviewHeader.Name = "lblPreviewHeader";
        this.lblPreviewHeader.Size = new System.Drawing.Size(319, 20);
        this.lblPreviewHeader.TabIndex = 0;
        this.lblPreviewHeader.Text = "THIS IS THE MESSAGE HEADER INFORMATION";
        // 
        // chkSoundEnabled
        // 
        this.chkSoundEnabled.AutoSize = true;
        this.chkSoundEnabled.Checked = true;
        this.chkSoundEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSoundEnabled.Location = new System.Drawing.Point(12, 371);
        this.chkSoundEnabled.Name = "chkSoundEnabled";
        this.chkSoundEnabled.Size = new System.Drawing.Size(210, 24);
        this.chkSoundEnabled.TabIndex = 5;
        this.chkSoundEnabled.Text = "Play sound on new message";
        this.chkSoundEnabled.UseVisualStyleBackColor = true;
        // 
        // btnSave
        // 
        this.btnSave.Location = new System.Drawing.Point(228, 407);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(100, 30);
        this.btnSave.TabIndex = 2;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnDefaults
        // 
        this.btnDefaults.Location = new System.Drawing.Point(334, 407);
        this.btnDefaults.Name = "btnDefaults";
        this.btnDefaults.Size = new System.Drawing.Size(180, 30);
        this.btnDefaults.TabIndex = 3;
        this.btnDefaults.Text = "Set Default Settings";
        this.btnDefaults.UseVisualStyleBackColor = true;
        this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
        // 
        // btnClose
        // 
        this.btnClose.Location = new System.Drawing.Point(520, 407);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(100, 30);
        this.btnClose.TabIndex = 4;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // frmOptionsSetup
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(684, 449);
        this.Controls.Add(this.chkSoundEnabled);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnDefaults);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.grpPreview);
        this.Controls.Add(this.grpFontDetails);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmOptionsSetup";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Setup Option";
        this.grpFontDetails.ResumeLayout(false);
        this.grpFontDetails.PerformLayout();
        this.grpPreview.ResumeLayout(false);
        this.pnlPreview.ResumeLayout(false);
        this.pnlPreview.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.GroupBox grpFontDetails;
    private System.Windows.Forms.Label lblFontName;
    private System.Windows.Forms.Label lblFontSize;
    private System.Windows.Forms.Label lblFontColor;
    private System.Windows.Forms.Label lblFontStyle;
    private System.Windows.Forms.Label lblFontNameValue;
    private System.Windows.Forms.Label lblFontSizeValue;
    private System.Windows.Forms.Label lblFontColorValue;
    private System.Windows.Forms.Label lblFontStyleValue;
    private System.Windows.Forms.Button btnChooseFontFore;
    private System.Windows.Forms.Button btnChooseBackColor;
    private System.Windows.Forms.Button btnChooseHeaderFore;
    private System.Windows.Forms.Button btnChooseHeaderBack;
    private System.Windows.Forms.GroupBox grpPreview;
    private System.Windows.Forms.Panel pnlPreview;
    private System.Windows.Forms.Label lblPreviewHeader;
    private System.Windows.Forms.Label lblPreviewBody;
    private System.Windows.Forms.CheckBox chkSoundEnabled;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnDefaults;
    private System.Windows.Forms.Button btnClose;
}
