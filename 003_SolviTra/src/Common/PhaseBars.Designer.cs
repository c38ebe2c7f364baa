namespace SolviTra
{
	partial class PhaseBars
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
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblCaption = new System.Windows.Forms.Label();
			this.lblPhaseLoad = new System.Windows.Forms.Label();
			this.lblPhaseShow = new System.Windows.Forms.Label();
			this.lblPhaseExit = new System.Windows.Forms.Label();
			this.lblPhaseWait = new System.Windows.Forms.Label();
			this.mnuLayer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuLayerMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLayerCreate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuLink = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerSetCaption = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerTickerTiming = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerVideoTiming = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayerTextEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLayer.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.Location = new System.Drawing.Point(100, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(84, 13);
			this.lblCaption.TabIndex = 4;
			this.lblCaption.Text = "Layer 1: Caption";
			this.lblCaption.UseMnemonic = false;
			// 
			// lblPhaseLoad
			// 
			this.lblPhaseLoad.BackColor = System.Drawing.Color.Yellow;
			this.lblPhaseLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPhaseLoad.Location = new System.Drawing.Point(100, 15);
			this.lblPhaseLoad.Name = "lblPhaseLoad";
			this.lblPhaseLoad.Size = new System.Drawing.Size(101, 15);
			this.lblPhaseLoad.TabIndex = 1;
			this.lblPhaseLoad.Text = "50";
			this.lblPhaseLoad.SizeChanged += new System.EventHandler(this.lblPhase_SizeChanged);
			this.lblPhaseLoad.DoubleClick += new System.EventHandler(this.lblPhase_DoubleClick);
			this.lblPhaseLoad.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseClick);
			this.lblPhaseLoad.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseDown);
			this.lblPhaseLoad.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseMove);
			this.lblPhaseLoad.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseUp);
			// 
			// lblPhaseShow
			// 
			this.lblPhaseShow.BackColor = System.Drawing.Color.Lime;
			this.lblPhaseShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPhaseShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPhaseShow.Location = new System.Drawing.Point(200, 15);
			this.lblPhaseShow.Name = "lblPhaseShow";
			this.lblPhaseShow.Size = new System.Drawing.Size(101, 15);
			this.lblPhaseShow.TabIndex = 2;
			this.lblPhaseShow.Text = "50";
			this.lblPhaseShow.SizeChanged += new System.EventHandler(this.lblPhase_SizeChanged);
			this.lblPhaseShow.DoubleClick += new System.EventHandler(this.lblPhase_DoubleClick);
			this.lblPhaseShow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseClick);
			this.lblPhaseShow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseDown);
			this.lblPhaseShow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseMove);
			this.lblPhaseShow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseUp);
			// 
			// lblPhaseExit
			// 
			this.lblPhaseExit.BackColor = System.Drawing.Color.Red;
			this.lblPhaseExit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPhaseExit.Location = new System.Drawing.Point(300, 15);
			this.lblPhaseExit.Name = "lblPhaseExit";
			this.lblPhaseExit.Size = new System.Drawing.Size(101, 15);
			this.lblPhaseExit.TabIndex = 3;
			this.lblPhaseExit.Text = "50";
			this.lblPhaseExit.SizeChanged += new System.EventHandler(this.lblPhase_SizeChanged);
			this.lblPhaseExit.DoubleClick += new System.EventHandler(this.lblPhase_DoubleClick);
			this.lblPhaseExit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseClick);
			this.lblPhaseExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseDown);
			this.lblPhaseExit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseMove);
			this.lblPhaseExit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseUp);
			// 
			// lblPhaseWait
			// 
			this.lblPhaseWait.Location = new System.Drawing.Point(0, 15);
			this.lblPhaseWait.Name = "lblPhaseWait";
			this.lblPhaseWait.Size = new System.Drawing.Size(100, 15);
			this.lblPhaseWait.TabIndex = 0;
			this.lblPhaseWait.Text = "50";
			this.lblPhaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblPhaseWait.SizeChanged += new System.EventHandler(this.lblPhase_SizeChanged);
			this.lblPhaseWait.DoubleClick += new System.EventHandler(this.lblPhase_DoubleClick);
			this.lblPhaseWait.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseDown);
			this.lblPhaseWait.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseMove);
			this.lblPhaseWait.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPhase_MouseUp);
			// 
			// mnuLayer
			// 
			this.mnuLayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLayerMoveUp,
            this.mnuLayerMoveDown,
            this.toolStripSeparator2,
            this.mnuLayerCreate,
            this.mnuLayerDelete,
            this.toolStripSeparator4,
            this.menuLink,
            this.mnuLayerSetCaption,
            this.mnuLayerTickerTiming,
            this.mnuLayerVideoTiming,
            this.mnuLayerTextEditor});
			this.mnuLayer.Name = "mnuPopup";
			this.mnuLayer.Size = new System.Drawing.Size(157, 236);
			// 
			// mnuLayerMoveUp
			// 
			this.mnuLayerMoveUp.Name = "mnuLayerMoveUp";
			this.mnuLayerMoveUp.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerMoveUp.Text = "Move Up";
			this.mnuLayerMoveUp.Click += new System.EventHandler(this.mnuLayerMoveUp_Click);
			// 
			// mnuLayerMoveDown
			// 
			this.mnuLayerMoveDown.Name = "mnuLayerMoveDown";
			this.mnuLayerMoveDown.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerMoveDown.Text = "Move Down";
			this.mnuLayerMoveDown.Click += new System.EventHandler(this.mnuLayerMoveDown_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
			// 
			// mnuLayerCreate
			// 
			this.mnuLayerCreate.Name = "mnuLayerCreate";
			this.mnuLayerCreate.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerCreate.Text = "Create Layer...";
			this.mnuLayerCreate.Click += new System.EventHandler(this.mnuLayerCreate_Click);
			// 
			// mnuLayerDelete
			// 
			this.mnuLayerDelete.Name = "mnuLayerDelete";
			this.mnuLayerDelete.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerDelete.Text = "Delete Layer";
			this.mnuLayerDelete.Click += new System.EventHandler(this.mnuLayerDelete_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(153, 6);
			// 
			// menuLink
			// 
			this.menuLink.Name = "menuLink";
			this.menuLink.Size = new System.Drawing.Size(156, 22);
			this.menuLink.Text = "Link To";
			// 
			// mnuLayerSetCaption
			// 
			this.mnuLayerSetCaption.Name = "mnuLayerSetCaption";
			this.mnuLayerSetCaption.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerSetCaption.Text = "Set Caption...";
			this.mnuLayerSetCaption.Click += new System.EventHandler(this.mnuLayerSetCaption_Click);
			// 
			// mnuLayerTickerTiming
			// 
			this.mnuLayerTickerTiming.Name = "mnuLayerTickerTiming";
			this.mnuLayerTickerTiming.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerTickerTiming.Text = "Ticker Timing...";
			this.mnuLayerTickerTiming.Click += new System.EventHandler(this.mnuLayerTickerTiming_Click);
			// 
			// mnuLayerVideoTiming
			// 
			this.mnuLayerVideoTiming.Name = "mnuLayerVideoTiming";
			this.mnuLayerVideoTiming.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerVideoTiming.Text = "Video Timing...";
			this.mnuLayerVideoTiming.Click += new System.EventHandler(this.mnuLayerVideoTiming_Click);
			// 
			// mnuLayerTextEditor
			// 
			this.mnuLayerTextEditor.Name = "mnuLayerTextEditor";
			this.mnuLayerTextEditor.Size = new System.Drawing.Size(156, 22);
			this.mnuLayerTextEditor.Text = "Text Editor...";
			this.mnuLayerTextEditor.Visible = false;
			this.mnuLayerTextEditor.Click += new System.EventHandler(this.mnuLayerTextEditor_Click);
			// 
			// PhaseBars
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.lblPhaseWait);
			this.Controls.Add(this.lblPhaseExit);
			this.Controls.Add(this.lblPhaseShow);
			this.Controls.Add(this.lblPhaseLoad);
			this.Controls.Add(this.lblCaption);
			this.Name = "PhaseBars";
			this.Size = new System.Drawing.Size(401, 30);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PhaseBars_MouseMove);
			this.mnuLayer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Label lblPhaseLoad;
		private System.Windows.Forms.Label lblPhaseShow;
		private System.Windows.Forms.Label lblPhaseExit;
		private System.Windows.Forms.Label lblPhaseWait;
		private System.Windows.Forms.ContextMenuStrip mnuLayer;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerMoveUp;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerMoveDown;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerSetCaption;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerVideoTiming;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerCreate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuLink;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerTickerTiming;
		private System.Windows.Forms.ToolStripMenuItem mnuLayerTextEditor;
	}
}
