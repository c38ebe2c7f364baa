namespace SolviTra
{
    partial class MainForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileImportZip = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerColorFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerGradientFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayerImageFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsSignProfiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsImportFont = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.pnlViewer = new System.Windows.Forms.Panel();
            this.signViewer = new SolviTra.SignViewer();
            this.pnlPhaseBars = new SolviTra.Classes.DoubleBufferedPanel();
            this.tkbFrame = new System.Windows.Forms.TrackBar();
            this.tabSide = new System.Windows.Forms.TabControl();
            this.tabText = new System.Windows.Forms.TabPage();
            this.grpText = new System.Windows.Forms.GroupBox();
            this.tbxText = new System.Windows.Forms.TextBox();
            this.btnInsertCode = new System.Windows.Forms.Button();
            this.cboFont = new System.Windows.Forms.ComboBox();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.grpTimeTemp = new System.Windows.Forms.GroupBox();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.cbxFlashColon = new System.Windows.Forms.CheckBox();
            this.cboTimeTempSize = new System.Windows.Forms.ComboBox();
            this.tabDraw = new System.Windows.Forms.TabPage();
            this.tabImage = new System.Windows.Forms.TabPage();
            this.tabVideo = new System.Windows.Forms.TabPage();
            this.grpDraw = new System.Windows.Forms.GroupBox();
            this.lblShape = new System.Windows.Forms.Label();
            this.cboShape = new System.Windows.Forms.ComboBox();
            this.menuStrip.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuLayer,
            this.mnuTools});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuFileExport,
            this.mnuFileImportZip,
            this.mnuFileSeparator,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuFileNew.Text = "&New";
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuFileOpen.Text = "&Open...";
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Text = "Save &As...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // mnuFileExport
            // 
            this.mnuFileExport.Name = "mnuFileExport";
            this.mnuFileExport.Text = "&Export";
            this.mnuFileExport.Click += new System.EventHandler(this.mnuFileExport_Click);
            // 
            // mnuFileImportZip
            // 
            this.mnuFileImportZip.Name = "mnuFileImportZip";
            this.mnuFileImportZip.Text = "Import &Zip...";
            this.mnuFileImportZip.Click += new System.EventHandler(this.mnuFileImportZip_Click);
            // 
            // mnuFileSeparator
            // 
            this.mnuFileSeparator.Name = "mnuFileSeparator";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuLayer
            // 
            this.mnuLayer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLayerNew,
            this.mnuLayerColorFill,
            this.mnuLayerGradientFill,
            this.mnuLayerImageFill});
            this.mnuLayer.Name = "mnuLayer";
            this.mnuLayer.Text = "&Layer";
            // 
            // mnuLayerNew
            // 
            this.mnuLayerNew.Name = "mnuLayerNew";
            this.mnuLayerNew.Text = "&New Layer...";
            this.mnuLayerNew.Click += new System.EventHandler(this.mnuLayerNew_Click);
            // 
            // mnuLayerColorFill
            // 
            this.mnuLayerColorFill.Name = "mnuLayerColorFill";
            this.mnuLayerColorFill.Text = "&Color Fill...";
            this.mnuLayerColorFill.Click += new System.EventHandler(this.mnuLayerColorFill_Click);
            // 
            // mnuLayerGradientFill
            // 
            this.mnuLayerGradientFill.Name = "mnuLayerGradientFill";
            this.mnuLayerGradientFill.Text = "&Gradient Fill...";
            this.mnuLayerGradientFill.Click += new System.EventHandler(this.mnuLayerGradientFill_Click);
            // 
            // mnuLayerImageFill
            // 
            this.mnuLayerImageFill.Name = "mnuLayerImageFill";
            this.mnuLayerImageFill.Text = "&Image Fill...";
            this.mnuLayerImageFill.Click += new System.EventHandler(this.mnuLayerImageFill_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsSignProfiles,
            this.mnuToolsImportFont});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuToolsSignProfiles
            // 
            this.mnuToolsSignProfiles.Name = "mnuToolsSignProfiles";
            this.mnuToolsSignProfiles.Text = "Sign &Profiles...";
            this.mnuToolsSignProfiles.Click += new System.EventHandler(this.mnuToolsSignProfiles_Click);
            // 
            // mnuToolsImportFont
            // 
            this.mnuToolsImportFont.Name = "mnuToolsImportFont";
            this.mnuToolsImportFont.Text = "Import &Font...";
            this.mnuToolsImportFont.Click += new System.EventHandler(this.mnuToolsImportFont_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 24);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.pnlViewer);
            this.splitMain.Panel1.Controls.Add(this.tkbFrame);
            this.splitMain.Panel1.Controls.Add(this.tabSide);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.pnlPhaseBars);
            this.splitMain.Size = new System.Drawing.Size(800, 576);
            this.splitMain.SplitterDistance = 360;
            this.splitMain.TabIndex = 1;
            // 
            // pnlViewer
            // 
            this.pnlViewer.AutoScroll = true;
            this.pnlViewer.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlViewer.Controls.Add(this.signViewer);
            this.pnlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViewer.Name = "pnlViewer";
            this.pnlViewer.TabIndex = 0;
            // 
            // signViewer
            // 
            this.signViewer.Location = new System.Drawing.Point(8, 8);
            this.signViewer.Name = "signViewer";
            this.signViewer.TabIndex = 0;
            this.signViewer.RedrawViewer += new System.EventHandler(this.signViewer_RedrawViewer);
            this.signViewer.SelectChanged += new System.EventHandler(this.signViewer_RedrawViewer);
            this.signViewer.CreateShape += new System.Windows.Forms.MouseEventHandler(this.signViewer_CreateShape);
            // 
            // pnlPhaseBars
            // 
            this.pnlPhaseBars.AutoScroll = true;
            this.pnlPhaseBars.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPhaseBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPhaseBars.Name = "pnlPhaseBars";
            this.pnlPhaseBars.TabIndex = 0;
            // 
            // tkbFrame
            // 
            this.tkbFrame.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tkbFrame.Name = "tkbFrame";
            this.tkbFrame.TabIndex = 2;
            this.tkbFrame.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkbFrame.ValueChanged += new System.EventHandler(this.signViewer_RedrawViewer);
            // 
            // tabSide
            // 
            this.tabSide.Controls.Add(this.tabText);
            this.tabSide.Controls.Add(this.tabDraw);
            this.tabSide.Controls.Add(this.tabImage);
            this.tabSide.Controls.Add(this.tabVideo);
            this.tabSide.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabSide.Name = "tabSide";
            this.tabSide.SelectedIndex = 0;
            this.tabSide.Size = new System.Drawing.Size(420, 360);
            this.tabSide.TabIndex = 1;
            // 
            // tabText
            // 
            this.tabText.Controls.Add(this.grpTimeTemp);
            this.tabText.Controls.Add(this.grpText);
            this.tabText.Name = "tabText";
            this.tabText.Padding = new System.Windows.Forms.Padding(3);
            this.tabText.Text = "Text";
            this.tabText.UseVisualStyleBackColor = true;
            // 
            // grpText
            // 
            this.grpText.Controls.Add(this.btnInsertCode);
            this.grpText.Controls.Add(this.cboFont);
            this.grpText.Controls.Add(this.nudFontSize);
            this.grpText.Controls.Add(this.tbxText);
            this.grpText.Enabled = false;
            this.grpText.Location = new System.Drawing.Point(6, 6);
            this.grpText.Name = "grpText";
            this.grpText.Size = new System.Drawing.Size(260, 218);
            this.grpText.TabIndex = 0;
            this.grpText.TabStop = false;
            this.grpText.Text = "Text Message";
            // 
            // tbxText
            // 
            this.tbxText.AcceptsReturn = true;
            this.tbxText.Location = new System.Drawing.Point(8, 20);
            this.tbxText.Multiline = true;
            this.tbxText.Name = "tbxText";
            this.tbxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxText.Size = new System.Drawing.Size(244, 130);
            this.tbxText.TabIndex = 0;
            this.tbxText.TextChanged += new System.EventHandler(this.tbxText_TextChanged);
            // 
            // btnInsertCode
            // 
            this.btnInsertCode.Location = new System.Drawing.Point(8, 156);
            this.btnInsertCode.Name = "btnInsertCode";
            this.btnInsertCode.Size = new System.Drawing.Size(100, 23);
            this.btnInsertCode.TabIndex = 1;
            this.btnInsertCode.Text = "Insert Code...";
            this.btnInsertCode.UseVisualStyleBackColor = true;
            this.btnInsertCode.Click += new System.EventHandler(this.btnInsertCode_Click);
            // 
            // cboFont
            // 
            this.cboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFont.Location = new System.Drawing.Point(8, 186);
            this.cboFont.Name = "cboFont";
            this.cboFont.Size = new System.Drawing.Size(180, 21);
            this.cboFont.TabIndex = 2;
            this.cboFont.SelectedIndexChanged += new System.EventHandler(this.cboFont_SelectedIndexChanged);
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new System.Drawing.Point(194, 186);
            this.nudFontSize.Maximum = new decimal(new int[] { 72, 0, 0, 0 });
            this.nudFontSize.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(58, 20);
            this.nudFontSize.TabIndex = 3;
            this.nudFontSize.Value = new decimal(new int[] { 14, 0, 0, 0 });
            this.nudFontSize.ValueChanged += new System.EventHandler(this.cboFont_SelectedIndexChanged);
            // 
            // grpTimeTemp
            // 
            this.grpTimeTemp.Controls.Add(this.cbxFlashColon);
            this.grpTimeTemp.Controls.Add(this.cboFormat);
            this.grpTimeTemp.Controls.Add(this.cboTimeTempSize);
            this.grpTimeTemp.Enabled = false;
            this.grpTimeTemp.Location = new System.Drawing.Point(6, 230);
            this.grpTimeTemp.Name = "grpTimeTemp";
            this.grpTimeTemp.Size = new System.Drawing.Size(260, 80);
            this.grpTimeTemp.TabIndex = 1;
            this.grpTimeTemp.TabStop = false;
            this.grpTimeTemp.Text = "Time/Temperature";
            // 
            // cboFormat
            // 
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.Location = new System.Drawing.Point(8, 20);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(160, 21);
            this.cboFormat.TabIndex = 0;
            this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
            // 
            // cbxFlashColon
            // 
            this.cbxFlashColon.AutoSize = true;
            this.cbxFlashColon.Location = new System.Drawing.Point(8, 50);
            this.cbxFlashColon.Name = "cbxFlashColon";
            this.cbxFlashColon.TabIndex = 1;
            this.cbxFlashColon.Text = "Flash Colon";
            this.cbxFlashColon.UseVisualStyleBackColor = true;
            this.cbxFlashColon.CheckedChanged += new System.EventHandler(this.cbxFlashColon_CheckedChanged);
            // 
            // cboTimeTempSize
            // 
            this.cboTimeTempSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeTempSize.Location = new System.Drawing.Point(174, 20);
            this.cboTimeTempSize.Name = "cboTimeTempSize";
            this.cboTimeTempSize.Size = new System.Drawing.Size(78, 21);
            this.cboTimeTempSize.TabIndex = 2;
            this.cboTimeTempSize.SelectedIndexChanged += new System.EventHandler(this.cboTimeTempSize_SelectedIndexChanged);
            // 
            // tabDraw
            // 
            this.tabDraw.Controls.Add(this.grpDraw);
            this.tabDraw.Name = "tabDraw";
            this.tabDraw.Padding = new System.Windows.Forms.Padding(3);
            this.tabDraw.Text = "Decoration";
            this.tabDraw.UseVisualStyleBackColor = true;
            // 
            // tabImage
            // 
            this.tabImage.AutoScroll = true;
            this.tabImage.Name = "tabImage";
            this.tabImage.Text = "Image";
            this.tabImage.UseVisualStyleBackColor = true;
            // 
            // tabVideo
            // 
            this.tabVideo.AutoScroll = true;
            this.tabVideo.Name = "tabVideo";
            this.tabVideo.Text = "Video";
            this.tabVideo.UseVisualStyleBackColor = true;
            // 
            // grpDraw
            // 
            this.grpDraw.Controls.Add(this.cboShape);
            this.grpDraw.Controls.Add(this.lblShape);
            this.grpDraw.Enabled = false;
            this.grpDraw.Location = new System.Drawing.Point(6, 6);
            this.grpDraw.Name = "grpDraw";
            this.grpDraw.Size = new System.Drawing.Size(260, 60);
            this.grpDraw.TabIndex = 0;
            this.grpDraw.TabStop = false;
            this.grpDraw.Text = "Decoration";
            // 
            // lblShape
            // 
            this.lblShape.AutoSize = true;
            this.lblShape.Location = new System.Drawing.Point(8, 26);
            this.lblShape.Name = "lblShape";
            this.lblShape.Text = "Draw:";
            // 
            // cboShape
            // 
            this.cboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShape.Items.AddRange(new object[] {
            SolviTra.DrawingShapes.None,
            SolviTra.DrawingShapes.Line,
            SolviTra.DrawingShapes.Circle,
            SolviTra.DrawingShapes.Ellipse,
            SolviTra.DrawingShapes.Rectangle,
            SolviTra.DrawingShapes.RoundRect,
            SolviTra.DrawingShapes.Square,
            SolviTra.DrawingShapes.Image});
            this.cboShape.Location = new System.Drawing.Point(60, 22);
            this.cboShape.Name = "cboShape";
            this.cboShape.Size = new System.Drawing.Size(120, 21);
            this.cboShape.TabIndex = 0;
            this.cboShape.SelectedIndexChanged += new System.EventHandler(this.cboShape_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "SolviTra";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.pnlViewer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExport;
        private System.Windows.Forms.ToolStripMenuItem mnuFileImportZip;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuLayer;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerNew;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerColorFill;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerGradientFill;
        private System.Windows.Forms.ToolStripMenuItem mnuLayerImageFill;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsSignProfiles;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsImportFont;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel pnlViewer;
        private SolviTra.SignViewer signViewer;
        private SolviTra.Classes.DoubleBufferedPanel pnlPhaseBars;
        private System.Windows.Forms.TrackBar tkbFrame;
        private System.Windows.Forms.TabControl tabSide;
        private System.Windows.Forms.TabPage tabText;
        private System.Windows.Forms.GroupBox grpText;
        private System.Windows.Forms.TextBox tbxText;
        private System.Windows.Forms.Button btnInsertCode;
        private System.Windows.Forms.ComboBox cboFont;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.GroupBox grpTimeTemp;
        private System.Windows.Forms.ComboBox cboFormat;
        private System.Windows.Forms.CheckBox cbxFlashColon;
        private System.Windows.Forms.ComboBox cboTimeTempSize;
        private System.Windows.Forms.TabPage tabDraw;
        private System.Windows.Forms.TabPage tabImage;
        private System.Windows.Forms.TabPage tabVideo;
        private System.Windows.Forms.GroupBox grpDraw;
        private System.Windows.Forms.Label lblShape;
        private System.Windows.Forms.ComboBox cboShape;
    }
}
