namespace SolviTra
{
  partial class ImportVideo
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportVideo));
      this.panel1 = new System.Windows.Forms.Panel();
      this.cbxFrameLimits = new System.Windows.Forms.CheckBox();
      this.cbxLoop = new System.Windows.Forms.CheckBox();
      this.imlButtons = new System.Windows.Forms.ImageList(this.components);
      this.btnStop = new System.Windows.Forms.Button();
      this.btnPlay = new System.Windows.Forms.Button();
      this.btnAdvanced = new System.Windows.Forms.Button();
      this.cbxShapeLock = new System.Windows.Forms.CheckBox();
      this.cbxSignFilter = new System.Windows.Forms.CheckBox();
      this.btnLoadVideo = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.btnTryVideo = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.stlImageSize = new System.Windows.Forms.ToolStripStatusLabel();
      this.stlSelection = new System.Windows.Forms.ToolStripStatusLabel();
      this.stlShapeLock = new System.Windows.Forms.ToolStripStatusLabel();
      this.stlFrameRate = new System.Windows.Forms.ToolStripStatusLabel();
      this.stlFrames = new System.Windows.Forms.ToolStripStatusLabel();
      this.stlSeconds = new System.Windows.Forms.ToolStripStatusLabel();
      this.tkbFrame = new System.Windows.Forms.TrackBar();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.pnlImage2 = new System.Windows.Forms.Panel();
      this.pnlImage1 = new System.Windows.Forms.Panel();
      this.pbxImage = new System.Windows.Forms.PictureBox();
      this.tmrVideoPlay = new System.Windows.Forms.Timer(this.components);
      this.stlOffset = new System.Windows.Forms.ToolStripStatusLabel();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.statusStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tkbFrame)).BeginInit();
      this.pnlMain.SuspendLayout();
      this.panel3.SuspendLayout();
      this.pnlImage2.SuspendLayout();
      this.pnlImage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.cbxFrameLimits);
      this.panel1.Controls.Add(this.cbxLoop);
      this.panel1.Controls.Add(this.btnStop);
      this.panel1.Controls.Add(this.btnPlay);
      this.panel1.Controls.Add(this.btnAdvanced);
      this.panel1.Controls.Add(this.cbxShapeLock);
      this.panel1.Controls.Add(this.cbxSignFilter);
      this.panel1.Controls.Add(this.btnLoadVideo);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Controls.Add(this.statusStrip);
      this.panel1.Controls.Add(this.tkbFrame);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 421);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(672, 89);
      this.panel1.TabIndex = 0;
      // 
      // cbxFrameLimits
      // 
      this.cbxFrameLimits.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbxFrameLimits.AutoSize = true;
      this.cbxFrameLimits.Location = new System.Drawing.Point(251, 36);
      this.cbxFrameLimits.Name = "cbxFrameLimits";
      this.cbxFrameLimits.Size = new System.Drawing.Size(75, 23);
      this.cbxFrameLimits.TabIndex = 10;
      this.cbxFrameLimits.Text = "Frame Limits";
      this.cbxFrameLimits.UseVisualStyleBackColor = true;
      this.cbxFrameLimits.CheckedChanged += new System.EventHandler(this.cbxFrameLimits_CheckedChanged);
      // 
      // cbxLoop
      // 
      this.cbxLoop.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbxLoop.ImageIndex = 3;
      this.cbxLoop.ImageList = this.imlButtons;
      this.cbxLoop.Location = new System.Drawing.Point(58, 7);
      this.cbxLoop.Name = "cbxLoop";
      this.cbxLoop.Size = new System.Drawing.Size(25, 23);
      this.cbxLoop.TabIndex = 8;
      this.cbxLoop.UseVisualStyleBackColor = true;
      this.cbxLoop.CheckedChanged += new System.EventHandler(this.cbxLoop_CheckedChanged);
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.TransparentColor = System.Drawing.Color.Fuchsia;
      this.imlButtons.Images.SetKeyName(0, "PLAY.BMP");
      this.imlButtons.Images.SetKeyName(1, "PAUSE.BMP");
      this.imlButtons.Images.SetKeyName(2, "STOP.BMP");
      this.imlButtons.Images.SetKeyName(3, "Repeat.bmp");
      // 
      // btnStop
      // 
      this.btnStop.ImageIndex = 2;
      this.btnStop.ImageList = this.imlButtons;
      this.btnStop.Location = new System.Drawing.Point(33, 7);
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new System.Drawing.Size(24, 23);
      this.btnStop.TabIndex = 7;
      this.btnStop.UseVisualStyleBackColor = true;
      this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
      // 
      // btnPlay
      // 
      this.btnPlay.ImageIndex = 0;
      this.btnPlay.ImageList = this.imlButtons;
      this.btnPlay.Location = new System.Drawing.Point(8, 7);
      this.btnPlay.Name = "btnPlay";
      this.btnPlay.Size = new System.Drawing.Size(24, 23);
      this.btnPlay.TabIndex = 6;
      this.btnPlay.UseVisualStyleBackColor = true;
      this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
      // 
      // btnAdvanced
      // 
      this.btnAdvanced.Enabled = false;
      this.btnAdvanced.Location = new System.Drawing.Point(8, 36);
      this.btnAdvanced.Name = "btnAdvanced";
      this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
      this.btnAdvanced.TabIndex = 0;
      this.btnAdvanced.Text = "Advanced...";
      this.btnAdvanced.UseVisualStyleBackColor = true;
      // 
      // cbxShapeLock
      // 
      this.cbxShapeLock.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbxShapeLock.Location = new System.Drawing.Point(170, 36);
      this.cbxShapeLock.Name = "cbxShapeLock";
      this.cbxShapeLock.Size = new System.Drawing.Size(75, 23);
      this.cbxShapeLock.TabIndex = 2;
      this.cbxShapeLock.Text = "Shape Lock";
      this.cbxShapeLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cbxShapeLock.UseVisualStyleBackColor = true;
      this.cbxShapeLock.CheckedChanged += new System.EventHandler(this.cbxShapeLock_CheckedChanged);
      // 
      // cbxSignFilter
      // 
      this.cbxSignFilter.Appearance = System.Windows.Forms.Appearance.Button;
      this.cbxSignFilter.Location = new System.Drawing.Point(89, 36);
      this.cbxSignFilter.Name = "cbxSignFilter";
      this.cbxSignFilter.Size = new System.Drawing.Size(75, 23);
      this.cbxSignFilter.TabIndex = 1;
      this.cbxSignFilter.Text = "Sign Filter";
      this.cbxSignFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cbxSignFilter.UseVisualStyleBackColor = true;
      this.cbxSignFilter.CheckedChanged += new System.EventHandler(this.cbxSignFilter_CheckedChanged);
      // 
      // btnLoadVideo
      // 
      this.btnLoadVideo.Location = new System.Drawing.Point(332, 36);
      this.btnLoadVideo.Name = "btnLoadVideo";
      this.btnLoadVideo.Size = new System.Drawing.Size(75, 23);
      this.btnLoadVideo.TabIndex = 3;
      this.btnLoadVideo.Text = "Load Video";
      this.btnLoadVideo.UseVisualStyleBackColor = true;
      this.btnLoadVideo.Click += new System.EventHandler(this.btnLoadVideo_Click);
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.Controls.Add(this.btnTryVideo);
      this.panel2.Controls.Add(this.btnCancel);
      this.panel2.Controls.Add(this.btnOk);
      this.panel2.Location = new System.Drawing.Point(424, 33);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(248, 33);
      this.panel2.TabIndex = 4;
      // 
      // btnTryVideo
      // 
      this.btnTryVideo.Location = new System.Drawing.Point(3, 3);
      this.btnTryVideo.Name = "btnTryVideo";
      this.btnTryVideo.Size = new System.Drawing.Size(75, 23);
      this.btnTryVideo.TabIndex = 0;
      this.btnTryVideo.Text = "Try Video";
      this.btnTryVideo.UseVisualStyleBackColor = true;
      this.btnTryVideo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTryImage_MouseDown);
      this.btnTryVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTryImage_MouseUp);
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
      this.btnOk.Text = "Set Video";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlImageSize,
            this.stlSelection,
            this.stlOffset,
            this.stlShapeLock,
            this.stlFrameRate,
            this.stlFrames,
            this.stlSeconds});
      this.statusStrip.Location = new System.Drawing.Point(0, 67);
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
      // stlShapeLock
      // 
      this.stlShapeLock.AutoSize = false;
      this.stlShapeLock.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.stlShapeLock.Name = "stlShapeLock";
      this.stlShapeLock.Size = new System.Drawing.Size(86, 17);
      this.stlShapeLock.Text = "Shape Lock: Off";
      // 
      // stlFrameRate
      // 
      this.stlFrameRate.AutoSize = false;
      this.stlFrameRate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.stlFrameRate.Name = "stlFrameRate";
      this.stlFrameRate.Size = new System.Drawing.Size(46, 17);
      this.stlFrameRate.Text = "FPS: 99";
      // 
      // stlFrames
      // 
      this.stlFrames.AutoSize = false;
      this.stlFrames.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.stlFrames.Name = "stlFrames";
      this.stlFrames.Size = new System.Drawing.Size(94, 17);
      this.stlFrames.Text = "Frame: 999 / 999";
      // 
      // stlSeconds
      // 
      this.stlSeconds.AutoSize = false;
      this.stlSeconds.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.stlSeconds.Name = "stlSeconds";
      this.stlSeconds.Size = new System.Drawing.Size(94, 17);
      this.stlSeconds.Text = "Time: 99.9 / 99.9";
      // 
      // tkbFrame
      // 
      this.tkbFrame.AutoSize = false;
      this.tkbFrame.Location = new System.Drawing.Point(93, 7);
      this.tkbFrame.Maximum = 100;
      this.tkbFrame.Name = "tkbFrame";
      this.tkbFrame.Size = new System.Drawing.Size(571, 18);
      this.tkbFrame.TabIndex = 9;
      this.tkbFrame.ValueChanged += new System.EventHandler(this.tkbFrame_ValueChanged);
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
      // pbxImage
      // 
      this.pbxImage.BackColor = System.Drawing.Color.White;
      this.pbxImage.Location = new System.Drawing.Point(0, 0);
      this.pbxImage.Name = "pbxImage";
      this.pbxImage.Size = new System.Drawing.Size(600, 360);
      this.pbxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbxImage.TabIndex = 1;
      this.pbxImage.TabStop = false;
      this.pbxImage.MouseLeave += new System.EventHandler(this.pbxImage_MouseLeave);
      this.pbxImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseMove);
      this.pbxImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseDown);
      this.pbxImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxImage_MouseUp);
      this.pbxImage.SizeChanged += new System.EventHandler(this.pbxImage_SizeChanged);
      // 
      // tmrVideoPlay
      // 
      this.tmrVideoPlay.Tick += new System.EventHandler(this.tmrVideoPlay_Tick);
      // 
      // stlOffset
      // 
      this.stlOffset.AutoSize = false;
      this.stlOffset.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.stlOffset.Name = "stlOffset";
      this.stlOffset.Size = new System.Drawing.Size(95, 17);
      this.stlOffset.Text = "Offset 999 x 999";
      // 
      // ImportVideo
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(672, 510);
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.panel1);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(680, 510);
      this.Name = "ImportVideo";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ImportVideo";
      this.Load += new System.EventHandler(this.ImportVideo_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportVideo_FormClosing);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tkbFrame)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.pnlImage2.ResumeLayout(false);
      this.pnlImage1.ResumeLayout(false);
      this.pnlImage1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnTryVideo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlImage2;
        private System.Windows.Forms.Panel pnlImage1;
        private System.Windows.Forms.PictureBox pbxImage;
        private System.Windows.Forms.CheckBox cbxSignFilter;
        private System.Windows.Forms.Button btnLoadVideo;
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.CheckBox cbxShapeLock;
        private System.Windows.Forms.ToolStripStatusLabel stlImageSize;
        private System.Windows.Forms.ToolStripStatusLabel stlSelection;
        private System.Windows.Forms.ToolStripStatusLabel stlShapeLock;
        private System.Windows.Forms.CheckBox cbxLoop;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.ImageList imlButtons;
        private System.Windows.Forms.TrackBar tkbFrame;
        private System.Windows.Forms.ToolStripStatusLabel stlFrames;
        private System.Windows.Forms.ToolStripStatusLabel stlSeconds;
        private System.Windows.Forms.ToolStripStatusLabel stlFrameRate;
    private System.Windows.Forms.Timer tmrVideoPlay;
        private System.Windows.Forms.CheckBox cbxFrameLimits;
        private System.Windows.Forms.ToolStripStatusLabel stlOffset;
    }
}
