namespace SolviTra
{
	partial class ImportFonts
	{
		private System.ComponentModel.IContainer components = null;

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
			this.pnlUpper = new System.Windows.Forms.Panel();
			this.pnlFontView = new System.Windows.Forms.Panel();
			this.btnFontDown = new System.Windows.Forms.Button();
			this.btnFontUp = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cboFontSize = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlFontStyles = new System.Windows.Forms.Panel();
			this.rbnStyleBoth = new System.Windows.Forms.RadioButton();
			this.rbnStyleItalic = new System.Windows.Forms.RadioButton();
			this.rbnStyleBold = new System.Windows.Forms.RadioButton();
			this.rbnStyleNormal = new System.Windows.Forms.RadioButton();
			this.tbxFontView = new System.Windows.Forms.TextBox();
			this.pnlFontNames = new System.Windows.Forms.Panel();
			this.lbxFontNames = new System.Windows.Forms.ListBox();
			this.pnlLower = new System.Windows.Forms.Panel();
			this.pgbImportAll = new System.Windows.Forms.ProgressBar();
			this.pnlOkCancel = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.pnlDisplay = new System.Windows.Forms.Panel();
			this.pnlFontChars = new System.Windows.Forms.Panel();
			this.pbxFontChars = new System.Windows.Forms.PictureBox();
			this.pnlUpper.SuspendLayout();
			this.pnlFontView.SuspendLayout();
			this.pnlFontStyles.SuspendLayout();
			this.pnlFontNames.SuspendLayout();
			this.pnlLower.SuspendLayout();
			this.pnlOkCancel.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.pnlDisplay.SuspendLayout();
			this.pnlFontChars.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxFontChars)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlUpper
			// 
			this.pnlUpper.Controls.Add(this.pnlFontView);
			this.pnlUpper.Controls.Add(this.pnlFontNames);
			this.pnlUpper.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUpper.Location = new System.Drawing.Point(0, 0);
			this.pnlUpper.Name = "pnlUpper";
			this.pnlUpper.Size = new System.Drawing.Size(712, 191);
			this.pnlUpper.TabIndex = 9;
			// 
			// pnlFontView
			// 
			this.pnlFontView.Controls.Add(this.btnFontDown);
			this.pnlFontView.Controls.Add(this.btnFontUp);
			this.pnlFontView.Controls.Add(this.label1);
			this.pnlFontView.Controls.Add(this.cboFontSize);
			this.pnlFontView.Controls.Add(this.label2);
			this.pnlFontView.Controls.Add(this.pnlFontStyles);
			this.pnlFontView.Controls.Add(this.tbxFontView);
			this.pnlFontView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFontView.Location = new System.Drawing.Point(254, 0);
			this.pnlFontView.Name = "pnlFontView";
			this.pnlFontView.Size = new System.Drawing.Size(458, 191);
			this.pnlFontView.TabIndex = 1;
			// 
			// btnFontDown
			// 
			this.btnFontDown.Location = new System.Drawing.Point(416, 162);
			this.btnFontDown.Name = "btnFontDown";
			this.btnFontDown.Size = new System.Drawing.Size(21, 21);
			this.btnFontDown.TabIndex = 7;
			this.btnFontDown.Text = "—";
			this.btnFontDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFontDown.UseVisualStyleBackColor = true;
			this.btnFontDown.Click += new System.EventHandler(this.btnFontDown_Click);
			// 
			// btnFontUp
			// 
			this.btnFontUp.Location = new System.Drawing.Point(389, 162);
			this.btnFontUp.Name = "btnFontUp";
			this.btnFontUp.Size = new System.Drawing.Size(21, 21);
			this.btnFontUp.TabIndex = 6;
			this.btnFontUp.Text = "+";
			this.btnFontUp.UseVisualStyleBackColor = true;
			this.btnFontUp.Click += new System.EventHandler(this.btnFontUp_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(310, 165);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Size";
			// 
			// cboFontSize
			// 
			this.cboFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontSize.FormattingEnabled = true;
			this.cboFontSize.Location = new System.Drawing.Point(343, 162);
			this.cboFontSize.MaxDropDownItems = 25;
			this.cboFontSize.Name = "cboFontSize";
			this.cboFontSize.Size = new System.Drawing.Size(40, 21);
			this.cboFontSize.TabIndex = 4;
			this.cboFontSize.SelectedIndexChanged += new System.EventHandler(this.cboFontSize_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 165);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Display As:";
			// 
			// pnlFontStyles
			// 
			this.pnlFontStyles.Controls.Add(this.rbnStyleBoth);
			this.pnlFontStyles.Controls.Add(this.rbnStyleItalic);
			this.pnlFontStyles.Controls.Add(this.rbnStyleBold);
			this.pnlFontStyles.Controls.Add(this.rbnStyleNormal);
			this.pnlFontStyles.Location = new System.Drawing.Point(58, 159);
			this.pnlFontStyles.Name = "pnlFontStyles";
			this.pnlFontStyles.Size = new System.Drawing.Size(232, 26);
			this.pnlFontStyles.TabIndex = 2;
			// 
			// rbnStyleBoth
			// 
			this.rbnStyleBoth.AutoSize = true;
			this.rbnStyleBoth.Location = new System.Drawing.Point(178, 4);
			this.rbnStyleBoth.Name = "rbnStyleBoth";
			this.rbnStyleBoth.Size = new System.Drawing.Size(47, 17);
			this.rbnStyleBoth.TabIndex = 0;
			this.rbnStyleBoth.TabStop = true;
			this.rbnStyleBoth.Text = "Both";
			this.rbnStyleBoth.UseVisualStyleBackColor = true;
			this.rbnStyleBoth.CheckedChanged += new System.EventHandler(this.rbnFontStyle_CheckedChanged);
			// 
			// rbnStyleItalic
			// 
			this.rbnStyleItalic.AutoSize = true;
			this.rbnStyleItalic.Location = new System.Drawing.Point(125, 4);
			this.rbnStyleItalic.Name = "rbnStyleItalic";
			this.rbnStyleItalic.Size = new System.Drawing.Size(47, 17);
			this.rbnStyleItalic.TabIndex = 3;
			this.rbnStyleItalic.TabStop = true;
			this.rbnStyleItalic.Text = "Italic";
			this.rbnStyleItalic.UseVisualStyleBackColor = true;
			this.rbnStyleItalic.CheckedChanged += new System.EventHandler(this.rbnFontStyle_CheckedChanged);
			// 
			// rbnStyleBold
			// 
			this.rbnStyleBold.AutoSize = true;
			this.rbnStyleBold.Location = new System.Drawing.Point(73, 4);
			this.rbnStyleBold.Name = "rbnStyleBold";
			this.rbnStyleBold.Size = new System.Drawing.Size(46, 17);
			this.rbnStyleBold.TabIndex = 2;
			this.rbnStyleBold.TabStop = true;
			this.rbnStyleBold.Text = "Bold";
			this.rbnStyleBold.UseVisualStyleBackColor = true;
			this.rbnStyleBold.CheckedChanged += new System.EventHandler(this.rbnFontStyle_CheckedChanged);
			// 
			// rbnStyleNormal
			// 
			this.rbnStyleNormal.AutoSize = true;
			this.rbnStyleNormal.Location = new System.Drawing.Point(9, 4);
			this.rbnStyleNormal.Name = "rbnStyleNormal";
			this.rbnStyleNormal.Size = new System.Drawing.Size(58, 17);
			this.rbnStyleNormal.TabIndex = 1;
			this.rbnStyleNormal.TabStop = true;
			this.rbnStyleNormal.Text = "Normal";
			this.rbnStyleNormal.UseVisualStyleBackColor = true;
			this.rbnStyleNormal.CheckedChanged += new System.EventHandler(this.rbnFontStyle_CheckedChanged);
			// 
			// tbxFontView
			// 
			this.tbxFontView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tbxFontView.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbxFontView.Location = new System.Drawing.Point(0, 14);
			this.tbxFontView.Multiline = true;
			this.tbxFontView.Name = "tbxFontView";
			this.tbxFontView.ReadOnly = true;
			this.tbxFontView.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.tbxFontView.Size = new System.Drawing.Size(445, 145);
			this.tbxFontView.TabIndex = 0;
			this.tbxFontView.TabStop = false;
			this.tbxFontView.Text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ\r\nabcdefghijklmnopqrstuvwxyz\r\n1234567890";
			this.tbxFontView.WordWrap = false;
			// 
			// pnlFontNames
			// 
			this.pnlFontNames.Controls.Add(this.lbxFontNames);
			this.pnlFontNames.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFontNames.Location = new System.Drawing.Point(0, 0);
			this.pnlFontNames.Name = "pnlFontNames";
			this.pnlFontNames.Size = new System.Drawing.Size(254, 191);
			this.pnlFontNames.TabIndex = 0;
			// 
			// lbxFontNames
			// 
			this.lbxFontNames.DisplayMember = "Name";
			this.lbxFontNames.FormattingEnabled = true;
			this.lbxFontNames.Location = new System.Drawing.Point(12, 12);
			this.lbxFontNames.Name = "lbxFontNames";
			this.lbxFontNames.Size = new System.Drawing.Size(228, 173);
			this.lbxFontNames.TabIndex = 0;
			this.lbxFontNames.SelectedIndexChanged += new System.EventHandler(this.lbxFontNames_SelectedIndexChanged);
			// 
			// pnlLower
			// 
			this.pnlLower.Controls.Add(this.pgbImportAll);
			this.pnlLower.Controls.Add(this.pnlOkCancel);
			this.pnlLower.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlLower.Location = new System.Drawing.Point(0, 405);
			this.pnlLower.Name = "pnlLower";
			this.pnlLower.Size = new System.Drawing.Size(712, 41);
			this.pnlLower.TabIndex = 10;
			// 
			// pgbImportAll
			// 
			this.pgbImportAll.Location = new System.Drawing.Point(12, 6);
			this.pgbImportAll.Maximum = 36;
			this.pgbImportAll.Minimum = 12;
			this.pgbImportAll.Name = "pgbImportAll";
			this.pgbImportAll.Size = new System.Drawing.Size(515, 23);
			this.pgbImportAll.TabIndex = 10;
			this.pgbImportAll.Value = 12;
			this.pgbImportAll.Visible = false;
			// 
			// pnlOkCancel
			// 
			this.pnlOkCancel.Controls.Add(this.btnCancel);
			this.pnlOkCancel.Controls.Add(this.btnOk);
			this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlOkCancel.Location = new System.Drawing.Point(533, 0);
			this.pnlOkCancel.Name = "pnlOkCancel";
			this.pnlOkCancel.Size = new System.Drawing.Size(179, 41);
			this.pnlOkCancel.TabIndex = 8;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(92, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(11, 6);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Import";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.pnlDisplay);
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 191);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Padding = new System.Windows.Forms.Padding(12);
			this.pnlCenter.Size = new System.Drawing.Size(712, 214);
			this.pnlCenter.TabIndex = 11;
			// 
			// pnlDisplay
			// 
			this.pnlDisplay.AutoScroll = true;
			this.pnlDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlDisplay.Controls.Add(this.pnlFontChars);
			this.pnlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDisplay.Location = new System.Drawing.Point(12, 12);
			this.pnlDisplay.Name = "pnlDisplay";
			this.pnlDisplay.Size = new System.Drawing.Size(688, 190);
			this.pnlDisplay.TabIndex = 0;
			// 
			// pnlFontChars
			// 
			this.pnlFontChars.Controls.Add(this.pbxFontChars);
			this.pnlFontChars.Location = new System.Drawing.Point(0, 0);
			this.pnlFontChars.Name = "pnlFontChars";
			this.pnlFontChars.Size = new System.Drawing.Size(648, 72);
			this.pnlFontChars.TabIndex = 0;
			// 
			// pbxFontChars
			// 
			this.pbxFontChars.Location = new System.Drawing.Point(4, 4);
			this.pbxFontChars.MinimumSize = new System.Drawing.Size(640, 64);
			this.pbxFontChars.Name = "pbxFontChars";
			this.pbxFontChars.Size = new System.Drawing.Size(640, 64);
			this.pbxFontChars.TabIndex = 0;
			this.pbxFontChars.TabStop = false;
			this.pbxFontChars.SizeChanged += new System.EventHandler(this.pbxFontChars_SizeChanged);
			// 
			// ImportFonts
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(712, 446);
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.pnlLower);
			this.Controls.Add(this.pnlUpper);
			this.MinimumSize = new System.Drawing.Size(720, 480);
			this.Name = "ImportFonts";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import System Font";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportFonts_FormClosing);
			this.Load += new System.EventHandler(this.ImportFonts_Load);
			this.pnlUpper.ResumeLayout(false);
			this.pnlFontView.ResumeLayout(false);
			this.pnlFontView.PerformLayout();
			this.pnlFontStyles.ResumeLayout(false);
			this.pnlFontStyles.PerformLayout();
			this.pnlFontNames.ResumeLayout(false);
			this.pnlLower.ResumeLayout(false);
			this.pnlOkCancel.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.pnlDisplay.ResumeLayout(false);
			this.pnlFontChars.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbxFontChars)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlUpper;
		private System.Windows.Forms.Panel pnlFontView;
		private System.Windows.Forms.TextBox tbxFontView;
		private System.Windows.Forms.Panel pnlFontNames;
		private System.Windows.Forms.ListBox lbxFontNames;
		private System.Windows.Forms.Panel pnlFontStyles;
		private System.Windows.Forms.RadioButton rbnStyleBoth;
		private System.Windows.Forms.RadioButton rbnStyleItalic;
		private System.Windows.Forms.RadioButton rbnStyleBold;
		private System.Windows.Forms.RadioButton rbnStyleNormal;
		private System.Windows.Forms.Panel pnlLower;
		private System.Windows.Forms.Panel pnlOkCancel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboFontSize;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.Panel pnlDisplay;
		private System.Windows.Forms.Panel pnlFontChars;
		private System.Windows.Forms.PictureBox pbxFontChars;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar pgbImportAll;
		private System.Windows.Forms.Button btnFontDown;
		private System.Windows.Forms.Button btnFontUp;
	}
}
