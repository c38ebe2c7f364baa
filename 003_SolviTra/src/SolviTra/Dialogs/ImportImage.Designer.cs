namespace SolviTra
{
    partial class ImportImage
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPasteImage = new System.Windows.Forms.Button();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.cbxShapeLock = new System.Windows.Forms.CheckBox();
            this.cbxSignColors = new System.Windows.Forms.CheckBox();
            this.btnLoadImage = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnTryImage = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.stlImageSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlSelection = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlOffset = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlShapeLock = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlImage2 = new System.Windows.Forms.Panel();
            this.pnlImage1 = new System.Windows.Forms.Panel();
            this.tmrClipboard = new System.Windows.Forms.Timer(this.components);
            this.pbxImage = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlImage2.SuspendLayout();
            this.pnlImage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPasteImage);
            this.panel1.Controls.Add(this.btnAdvanced);
            this.panel1.Controls.Add(this.cbxShapeLock);
            this.panel1.Controls.Add(this.cbxSignColors);
            this.panel1.Controls.Add(this.btnLoadImage);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.statusStrip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(672, 55);
            this.panel1.TabIndex = 0;
            // 
            // btnPasteImage
            // 
            this.btnPasteImage.Location = new System.Drawing.Point(251, 3);
            this.btnPasteImage.Name = "btnPasteImage";
            this.btnPasteImage.Size = new System.Drawing.Size(75, 23);
            this.btnPasteImage.TabIndex = 4;
            this.btnPasteImage.Text = "Paste Image";
            this.btnPasteImage.UseVisualStyleBackColor = true;
            this.btnPasteImage.Click += new System.EventHandler(this.btnPasteImage_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Enabled = false;
            this.btnAdvanced.Location = new System.Drawing.Point(8, 3);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
            this.btnAdvanced.TabIndex = 0;
            this.btnAdvanced.Text = "Advanced...";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            // 
            // cbxShapeLock
            // 
            this.cbxShapeLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxShapeLock.Enabled = false;
            this.cbxShapeLock.Location = new System.Drawing.Point(170, 3);
            this.cbxShapeLock.Name = "cbxShapeLock";
            this.cbxShapeLock.Size = new System.Drawing.Size(75, 23);
            this.cbxShapeLock.TabIndex = 2;
            this.cbxShapeLock.Text = "Shape Lock";
            this.cbxShapeLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxShapeLock.UseVisualStyleBackColor = true;
            this.cbxShapeLock.CheckedChanged += new System.EventHandler(this.cbxLockShape_CheckedChanged);
            // 
            // cbxSignColors
            // 
            this.cbxSignColors.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbxSignColors.Location = new System.Drawing.Point(89, 3);
            this.cbxSignColors.Name = "cbxSignColors";
            this.cbxSignColors.Size = new System.Drawing.Size(75, 23);
            this.cbxSignColors.TabIndex = 1;
            this.cbxSignColors.Text = "Sign Filter";
            this.cbxSignColors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbxSignColors.UseVisualStyleBackColor = true;
            this.cbxSignColors.CheckedChanged += new System.EventHandler(this.cbxSignColors_CheckedChanged);
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.Location = new System.Drawing.Point(332, 3);
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(75, 23);
            this.btnLoadImage.TabIndex = 3;
            this.btnLoadImage.Text = "Load Image";
            this.btnLoadImage.UseVisualStyleBackColor = true;
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnTryImage);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(424, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 33);
            this.panel2.TabIndex = 4;
            // 
            // btnTryImage
            // 
            this.btnTryImage.Location = new System.Drawing.Point(3, 3);
            this.btnTryImage.Name = "btnTryImage";
            this.btnTryImage.Size = new System.Drawing.Size(75, 23);
            this.btnTryImage.TabIndex = 0;
            this.btnTryImage.Text = "Try Image";
            this.btnTryImage.UseVisualStyleBackColor = true;
            this.btnTryImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTryImage_MouseDown);
            this.btnTryImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTryImage_MouseUp);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(165, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(84, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Set Image";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlImageSize,
            this.stlSelection,
            this.stlOffset,
            this.stlShapeLock});
            this.statusStrip.Location = new System.Drawing.Point(0, 33);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(672, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // stlImageSize
            // 
            this.stlImageSize.AutoSize = false;
            this.stlImageSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.stlImageSize.Name = "stlImageSize";
            this.stlImageSize.Size = new System.Drawing.Size(104, 17);
            this.stlImageSize.Text = "Image 9999 x 9999";
            // 
            // stlSelection
            // 
            this.stlSelection.AutoSize = false;
            this.stlSelection.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.stlSelection.Name = "stlSelection";
            this.stlSelection.Size = new System.Drawing.Size(115, 17);
            this.stlSelection.Text = "Selection 9999 x 9999";
            // 
            // stlOffset
            // 
            this.stlOffset.AutoSize = false;
            this.stlOffset.Name = "stlOffset";
            this.stlOffset.Size = new System.Drawing.Size(95, 17);
            this.stlOffset.Text = "Offset 999 x 999";
            // 
            // stlShapeLock
            // 
            this.stlShapeLock.AutoSize = false;
            this.stlShapeLock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.stlShapeLock.Name = "stlShapeLock";
            this.stlShapeLock.Size = new System.Drawing.Size(86, 17);
            this.stlShapeLock.Text = "Shape Lock: Off";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(672, 421);
            this.pnlMain.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.pnlImage2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(656, 405);
            this.panel3.TabIndex = 0;
            // 
            // pnlImage2
            // 
            this.pnlImage2.Controls.Add(this.pnlImage1);
            this.pnlImage2.Location = new System.Drawing.Point(0, 0);
            this.pnlImage2.Name = "pnlImage2";
            this.pnlImage2.Size = new System.Drawing.Size(610, 370);
            this.pnlImage2.TabIndex = 0;
            this.pnlImage2.Visible = false;
            // 
            // pnlImage1
            // 
            this.pnlImage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImage1.Controls.Add(this.pbxImage);
            this.pnlImage1.Location = new System.Drawing.Point(4, 4);
            this.pnlImage1.Name = "pnlImage1";
            this.pnlImage1.Size = new System.Drawing.Size(602, 362);
            this.pnlImage1.TabIndex = 1;
            // 
            // tmrClipboard
            // 
            this.tmrClipboard.Enabled = true;
            this.tmrClipboard.Tick += new System.EventHandler(this.tmrClipboard_Tick);
            // 
            // pbxImage
            // 
            this.pbxImage.BackColor = System.Drawing.Color.White;
            this.pbxImage.Location = new System.Drawing.Point(0, 0);
            this.pbxImage.Name = "pbxImage";
            this.pbxImage.Size = new System.Drawing.Size(600, 360);
            this.pbxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbxImage.TabIndex = 1;
            this.pbxImage.TabStop = false;
            this.pbxImage.SizeChanged += new System.EventHandler(this.pbxImage_SizeChanged);
            this.pbxImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseDown);
            this.pbxImage.MouseLeave += new System.EventHandler(this.pbxImage_MouseLeave);
            this.pbxImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseMove);
            this.pbxImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseUp);
            // 
            // ImportImage
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(672, 476);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 510);
            this.Name = "ImportImage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportImage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportImage_FormClosing);
            this.Load += new System.EventHandler(this.ImportImage_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlImage2.ResumeLayout(false);
            this.pnlImage1.ResumeLayout(false);
            this.pnlImage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnTryImage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlImage2;
        private System.Windows.Forms.Panel pnlImage1;
        private System.Windows.Forms.PictureBox pbxImage;
        private System.Windows.Forms.CheckBox cbxSignColors;
        private System.Windows.Forms.Button btnLoadImage;
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.CheckBox cbxShapeLock;
        private System.Windows.Forms.Button btnPasteImage;
        private System.Windows.Forms.ToolStripStatusLabel stlImageSize;
        private System.Windows.Forms.ToolStripStatusLabel stlSelection;
        private System.Windows.Forms.ToolStripStatusLabel stlShapeLock;
        private System.Windows.Forms.Timer tmrClipboard;
        private System.Windows.Forms.ToolStripStatusLabel stlOffset;
    }
}
