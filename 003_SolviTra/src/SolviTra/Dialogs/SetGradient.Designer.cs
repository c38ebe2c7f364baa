namespace SolviTra {
	partial class SetGradient {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pbxGradient;
		private System.Windows.Forms.TrackBar tkbRepeat;
		private System.Windows.Forms.TrackBar tkbRotate;
		private System.Windows.Forms.Button btnTryGradient;
		private System.Windows.Forms.Label lblRotate;
		private System.Windows.Forms.Label lblRepeat;
		private System.Windows.Forms.ComboBox cboColor1;
		private System.Windows.Forms.ComboBox cboColor2;
		private System.Windows.Forms.ComboBox cboColor3;
		private System.Windows.Forms.ComboBox cboColor4;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pbxGradient = new System.Windows.Forms.PictureBox();
			this.tkbRepeat = new System.Windows.Forms.TrackBar();
			this.tkbRotate = new System.Windows.Forms.TrackBar();
			this.btnTryGradient = new System.Windows.Forms.Button();
			this.lblRotate = new System.Windows.Forms.Label();
			this.lblRepeat = new System.Windows.Forms.Label();
			this.cboColor1 = new System.Windows.Forms.ComboBox();
			this.cboColor2 = new System.Windows.Forms.ComboBox();
			this.cboColor3 = new System.Windows.Forms.ComboBox();
			this.cboColor4 = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize) (this.pbxGradient)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.tkbRepeat)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.tkbRotate)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(464, 411);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Set Gradient";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(545, 411);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// pbxGradient
			// 
			this.pbxGradient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbxGradient.Location = new System.Drawing.Point(15, 12);
			this.pbxGradient.Name = "pbxGradient";
			this.pbxGradient.Size = new System.Drawing.Size(600, 318);
			this.pbxGradient.TabIndex = 3;
			this.pbxGradient.TabStop = false;
			// 
			// tkbRepeat
			// 
			this.tkbRepeat.Location = new System.Drawing.Point(15, 360);
			this.tkbRepeat.Maximum = 20;
			this.tkbRepeat.Minimum = 1;
			this.tkbRepeat.Name = "tkbRepeat";
			this.tkbRepeat.Size = new System.Drawing.Size(203, 45);
			this.tkbRepeat.TabIndex = 6;
			this.tkbRepeat.Value = 1;
			this.tkbRepeat.ValueChanged += new System.EventHandler(this.tkbRepeat_ValueChanged);
			this.tkbRepeat.Scroll += new System.EventHandler(this.tkbRepeat_Scroll);
			// 
			// tkbRotate
			// 
			this.tkbRotate.Location = new System.Drawing.Point(232, 360);
			this.tkbRotate.Maximum = 35;
			this.tkbRotate.Name = "tkbRotate";
			this.tkbRotate.Size = new System.Drawing.Size(383, 45);
			this.tkbRotate.TabIndex = 7;
			this.tkbRotate.ValueChanged += new System.EventHandler(this.tkbRotate_ValueChanged);
			this.tkbRotate.Scroll += new System.EventHandler(this.tkbRotate_Scroll);
			// 
			// btnTryGradient
			// 
			this.btnTryGradient.Location = new System.Drawing.Point(383, 411);
			this.btnTryGradient.Name = "btnTryGradient";
			this.btnTryGradient.Size = new System.Drawing.Size(75, 23);
			this.btnTryGradient.TabIndex = 8;
			this.btnTryGradient.Text = "Try Gradient";
			this.btnTryGradient.UseVisualStyleBackColor = true;
			this.btnTryGradient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTryGradient_MouseDown);
			this.btnTryGradient.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTryGradient_MouseUp);
			// 
			// lblRotate
			// 
			this.lblRotate.AutoSize = true;
			this.lblRotate.Location = new System.Drawing.Point(386, 344);
			this.lblRotate.Name = "lblRotate";
			this.lblRotate.Size = new System.Drawing.Size(57, 13);
			this.lblRotate.TabIndex = 9;
			this.lblRotate.Text = "Rotate = 0";
			// 
			// lblRepeat
			// 
			this.lblRepeat.AutoSize = true;
			this.lblRepeat.Location = new System.Drawing.Point(85, 344);
			this.lblRepeat.Name = "lblRepeat";
			this.lblRepeat.Size = new System.Drawing.Size(60, 13);
			this.lblRepeat.TabIndex = 10;
			this.lblRepeat.Text = "Repeat = 1";
			// 
			// cboColor1
			// 
			this.cboColor1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboColor1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColor1.FormattingEnabled = true;
			this.cboColor1.Items.AddRange(new object[] {
				"01", "02", "03", "04", "05", "06", "07", "08", "09", "10",
				"11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
				"21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
				"31", "32", "33", "34", "35", "36", "37", "38", "39"});
			this.cboColor1.Location = new System.Drawing.Point(15, 411);
			this.cboColor1.MaxDropDownItems = 40;
			this.cboColor1.Name = "cboColor1";
			this.cboColor1.Size = new System.Drawing.Size(80, 21);
			this.cboColor1.TabIndex = 11;
			this.cboColor1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
			this.cboColor1.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
			// 
			// cboColor2
			// 
			this.cboColor2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboColor2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColor2.FormattingEnabled = true;
			this.cboColor2.Items.AddRange(new object[] {
				"01", "02", "03", "04", "05", "06", "07", "08", "09", "10",
				"11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
				"21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
				"31", "32", "33", "34", "35", "36", "37", "38", "39", "40"});
			this.cboColor2.Location = new System.Drawing.Point(101, 411);
			this.cboColor2.MaxDropDownItems = 40;
			this.cboColor2.Name = "cboColor2";
			this.cboColor2.Size = new System.Drawing.Size(80, 21);
			this.cboColor2.TabIndex = 12;
			this.cboColor2.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
			this.cboColor2.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
			// 
			// cboColor3
			// 
			this.cboColor3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboColor3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColor3.FormattingEnabled = true;
			this.cboColor3.Items.AddRange(new object[] {
				"01", "02", "03", "04", "05", "06", "07", "08", "09", "10",
				"11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
				"21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
				"31", "32", "33", "34", "35", "36", "37", "38", "39", "40"});
			this.cboColor3.Location = new System.Drawing.Point(187, 411);
			this.cboColor3.MaxDropDownItems = 40;
			this.cboColor3.Name = "cboColor3";
			this.cboColor3.Size = new System.Drawing.Size(80, 21);
			this.cboColor3.TabIndex = 13;
			this.cboColor3.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
			this.cboColor3.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
			// 
			// cboColor4
			// 
			this.cboColor4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboColor4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColor4.FormattingEnabled = true;
			this.cboColor4.Items.AddRange(new object[] {
				"01", "02", "03", "04", "05", "06", "07", "08", "09", "10",
				"11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
				"21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
				"31", "32", "33", "34", "35", "36", "37", "38", "39", "40"});
			this.cboColor4.Location = new System.Drawing.Point(273, 411);
			this.cboColor4.MaxDropDownItems = 40;
			this.cboColor4.Name = "cboColor4";
			this.cboColor4.Size = new System.Drawing.Size(80, 21);
			this.cboColor4.TabIndex = 14;
			this.cboColor4.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
			this.cboColor4.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
			// 
			// SetGradient
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.cboColor4);
			this.Controls.Add(this.cboColor3);
			this.Controls.Add(this.cboColor2);
			this.Controls.Add(this.cboColor1);
			this.Controls.Add(this.lblRepeat);
			this.Controls.Add(this.lblRotate);
			this.Controls.Add(this.btnTryGradient);
			this.Controls.Add(this.tkbRotate);
			this.Controls.Add(this.tkbRepeat);
			this.Controls.Add(this.pbxGradient);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetGradient";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Gradient Fill";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetGradient_FormClosing);
			this.Load += new System.EventHandler(this.SetGradient_Load);
			((System.ComponentModel.ISupportInitialize) (this.pbxGradient)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.tkbRepeat)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.tkbRotate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
