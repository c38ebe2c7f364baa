namespace SolviTra.Controls
{
    partial class VideoEdit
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoEdit));
            this.vlcControl = new Vlc.DotNet.Forms.VlcControl();
            this.textBoxVideoFileName = new System.Windows.Forms.TextBox();
            this.buttonFileLoad = new System.Windows.Forms.Button();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.trackVideoPosition = new System.Windows.Forms.TrackBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.numericUpDownCurrentFrame = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStartFrame = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownNumFrames = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownEndFrame = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonSetStart = new System.Windows.Forms.Button();
            this.buttonSetEnd = new System.Windows.Forms.Button();
            this.m_StopTimer = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.checkBoxLockAspect = new System.Windows.Forms.CheckBox();
            this.comboBoxVideoSize = new System.Windows.Forms.ComboBox();
            this.labelImportSize = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackVideoPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumFrames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // vlcControl
            // 
            this.vlcControl.BackColor = System.Drawing.Color.Black;
            this.vlcControl.Location = new System.Drawing.Point(3, 26);
            this.vlcControl.Name = "vlcControl";
            this.vlcControl.Rate = 0F;
            this.vlcControl.Size = new System.Drawing.Size(399, 184);
            this.vlcControl.TabIndex = 0;
            this.vlcControl.Text = "vlcControl1";
            // 
            // textBoxVideoFileName
            // 
            this.textBoxVideoFileName.Enabled = false;
            this.textBoxVideoFileName.Location = new System.Drawing.Point(72, 3);
            this.textBoxVideoFileName.Name = "textBoxVideoFileName";
            this.textBoxVideoFileName.Size = new System.Drawing.Size(329, 20);
            this.textBoxVideoFileName.TabIndex = 31;
            // 
            // buttonFileLoad
            // 
            this.buttonFileLoad.Location = new System.Drawing.Point(5, 2);
            this.buttonFileLoad.Name = "buttonFileLoad";
            this.buttonFileLoad.Size = new System.Drawing.Size(63, 23);
            this.buttonFileLoad.TabIndex = 30;
            this.buttonFileLoad.Text = "File";
            this.buttonFileLoad.UseVisualStyleBackColor = true;
            this.buttonFileLoad.Click += new System.EventHandler(this.buttonFileLoad_Click);
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Location = new System.Drawing.Point(351, 253);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(34, 13);
            this.labelDuration.TabIndex = 29;
            this.labelDuration.Text = "00:00";
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(152, 253);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(34, 13);
            this.labelPosition.TabIndex = 25;
            this.labelPosition.Text = "00:00";
            // 
            // trackVideoPosition
            // 
            this.trackVideoPosition.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.trackVideoPosition.Location = new System.Drawing.Point(112, 213);
            this.trackVideoPosition.Name = "trackVideoPosition";
            this.trackVideoPosition.Size = new System.Drawing.Size(290, 45);
            this.trackVideoPosition.TabIndex = 26;
            this.trackVideoPosition.Scroll += new System.EventHandler(this.trackVideoPosition_Scroll);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "STOP32.BMP");
            this.imageList1.Images.SetKeyName(1, "PLAY32.bmp");
            this.imageList1.Images.SetKeyName(2, "PAUSE32.BMP");
            // 
            // numericUpDownCurrentFrame
            // 
            this.numericUpDownCurrentFrame.Location = new System.Drawing.Point(79, 251);
            this.numericUpDownCurrentFrame.Name = "numericUpDownCurrentFrame";
            this.numericUpDownCurrentFrame.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownCurrentFrame.TabIndex = 32;
            this.numericUpDownCurrentFrame.ValueChanged += new System.EventHandler(this.numericUpDownCurrentFrame_ValueChanged);
            // 
            // numericUpDownStartFrame
            // 
            this.numericUpDownStartFrame.Location = new System.Drawing.Point(79, 277);
            this.numericUpDownStartFrame.Name = "numericUpDownStartFrame";
            this.numericUpDownStartFrame.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownStartFrame.TabIndex = 33;
            this.numericUpDownStartFrame.ValueChanged += new System.EventHandler(this.numericUpDownStartFrame_ValueChanged);
            // 
            // numericUpDownNumFrames
            // 
            this.numericUpDownNumFrames.Enabled = false;
            this.numericUpDownNumFrames.Location = new System.Drawing.Point(278, 251);
            this.numericUpDownNumFrames.Name = "numericUpDownNumFrames";
            this.numericUpDownNumFrames.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownNumFrames.TabIndex = 34;
            // 
            // numericUpDownEndFrame
            // 
            this.numericUpDownEndFrame.Location = new System.Drawing.Point(278, 277);
            this.numericUpDownEndFrame.Name = "numericUpDownEndFrame";
            this.numericUpDownEndFrame.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownEndFrame.TabIndex = 35;
            this.numericUpDownEndFrame.ValueChanged += new System.EventHandler(this.numericUpDownEndFrame_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Current Frame";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 279);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Start Frame";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 253);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Total Frames";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(210, 279);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "End Frame";
            // 
            // buttonSetStart
            // 
            this.buttonSetStart.Location = new System.Drawing.Point(152, 277);
            this.buttonSetStart.Name = "buttonSetStart";
            this.buttonSetStart.Size = new System.Drawing.Size(34, 20);
            this.buttonSetStart.TabIndex = 40;
            this.buttonSetStart.Text = "Set";
            this.buttonSetStart.UseVisualStyleBackColor = true;
            this.buttonSetStart.Click += new System.EventHandler(this.buttonSetStart_Click);
            // 
            // buttonSetEnd
            // 
            this.buttonSetEnd.Location = new System.Drawing.Point(351, 277);
            this.buttonSetEnd.Name = "buttonSetEnd";
            this.buttonSetEnd.Size = new System.Drawing.Size(34, 20);
            this.buttonSetEnd.TabIndex = 41;
            this.buttonSetEnd.Text = "Set";
            this.buttonSetEnd.UseVisualStyleBackColor = true;
            this.buttonSetEnd.Click += new System.EventHandler(this.buttonSetEnd_Click);
            // 
            // m_StopTimer
            // 
            this.m_StopTimer.Interval = 500;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(328, 303);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 42;
            this.button1.Text = "Set Video";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBoxLockAspect
            // 
            this.checkBoxLockAspect.AutoSize = true;
            this.checkBoxLockAspect.Checked = true;
            this.checkBoxLockAspect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLockAspect.Location = new System.Drawing.Point(10, 303);
            this.checkBoxLockAspect.Name = "checkBoxLockAspect";
            this.checkBoxLockAspect.Size = new System.Drawing.Size(131, 17);
            this.checkBoxLockAspect.TabIndex = 43;
            this.checkBoxLockAspect.Text = "Lock Selection Shape";
            this.checkBoxLockAspect.UseVisualStyleBackColor = true;
            this.checkBoxLockAspect.CheckedChanged += new System.EventHandler(this.checkBoxLockAspect_CheckedChanged);
            // 
            // comboBoxVideoSize
            // 
            this.comboBoxVideoSize.FormattingEnabled = true;
            this.comboBoxVideoSize.Location = new System.Drawing.Point(233, 305);
            this.comboBoxVideoSize.Name = "comboBoxVideoSize";
            this.comboBoxVideoSize.Size = new System.Drawing.Size(89, 21);
            this.comboBoxVideoSize.TabIndex = 44;
            this.comboBoxVideoSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoSize_SelectedIndexChanged);
            // 
            // labelImportSize
            // 
            this.labelImportSize.AutoSize = true;
            this.labelImportSize.Location = new System.Drawing.Point(168, 308);
            this.labelImportSize.Name = "labelImportSize";
            this.labelImportSize.Size = new System.Drawing.Size(59, 13);
            this.labelImportSize.TabIndex = 45;
            this.labelImportSize.Text = "Import Size";
            this.toolTip1.SetToolTip(this.labelImportSize, resources.GetString("labelImportSize.ToolTip"));
            // 
            // buttonStop
            // 
            this.buttonStop.ImageIndex = 0;
            this.buttonStop.ImageList = this.imageList1;
            this.buttonStop.Location = new System.Drawing.Point(59, 213);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(47, 27);
            this.buttonStop.TabIndex = 28;
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.ImageIndex = 1;
            this.buttonPlay.ImageList = this.imageList1;
            this.buttonPlay.Location = new System.Drawing.Point(3, 213);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(47, 27);
            this.buttonPlay.TabIndex = 27;
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // VideoEdit
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.labelImportSize);
            this.Controls.Add(this.comboBoxVideoSize);
            this.Controls.Add(this.checkBoxLockAspect);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonSetEnd);
            this.Controls.Add(this.buttonSetStart);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownEndFrame);
            this.Controls.Add(this.numericUpDownNumFrames);
            this.Controls.Add(this.numericUpDownStartFrame);
            this.Controls.Add(this.numericUpDownCurrentFrame);
            this.Controls.Add(this.textBoxVideoFileName);
            this.Controls.Add(this.buttonFileLoad);
            this.Controls.Add(this.labelDuration);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.trackVideoPosition);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.vlcControl);
            this.Name = "VideoEdit";
            this.Size = new System.Drawing.Size(405, 447);
            this.Load += new System.EventHandler(this.VideoEdit_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.VideoEdit_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.VideoEdit_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.trackVideoPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumFrames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndFrame)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Vlc.DotNet.Forms.VlcControl vlcControl;
        private System.Windows.Forms.TextBox textBoxVideoFileName;
        private System.Windows.Forms.Button buttonFileLoad;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.TrackBar trackVideoPosition;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.NumericUpDown numericUpDownCurrentFrame;
        private System.Windows.Forms.NumericUpDown numericUpDownStartFrame;
        private System.Windows.Forms.NumericUpDown numericUpDownNumFrames;
        private System.Windows.Forms.NumericUpDown numericUpDownEndFrame;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonSetStart;
        private System.Windows.Forms.Button buttonSetEnd;
        private System.Windows.Forms.Timer m_StopTimer;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBoxLockAspect;
        private System.Windows.Forms.ComboBox comboBoxVideoSize;
        private System.Windows.Forms.Label labelImportSize;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
