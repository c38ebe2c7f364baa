/*
 * Dialog for choosing one text substitution code, such as "~T" or "~M ~D, ~Y", to insert. Each
 * radio button's caption is the code itself, and its handler copies it into m_TextCode. The ~A
 * check box adds an AM/PM suffix and is enabled only while ~T is selected. The Uppercase box
 * decides whether TextCode returns the code as stored or lowercased, and lblDisplay shows the
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviTra
{
	/// <summary>
	/// Summary description for InsertCode.
	/// </summary>
	public class InsertCode : System.Windows.Forms.Form
	{
		private string m_TextCode = null;

		private System.Windows.Forms.RadioButton rbnCodeT;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbxCodeA;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbnCodeF;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbnCodeC;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton rbnCodeW;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbnCodeX;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton rbnCodeM;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton rbnCodeN;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.RadioButton rbnCodeD;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.RadioButton rbnCodeY;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblDisplay;
		private System.Windows.Forms.CheckBox cbxUppercase;
		private System.Windows.Forms.RadioButton rbnCodeMDY;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton rbnCodeNDY;
		private System.Windows.Forms.Label label13;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public InsertCode()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The stored code keeps its caption case. The getter lowercases it unless Uppercase is
		/// checked, for example "~M ~D, ~Y" becomes "~m ~d, ~y".
		/// </summary>
		public string TextCode
		{
			get
			{
				if (!cbxUppercase.Checked)
					return m_TextCode.ToLower();
				else
					return m_TextCode;
			}
			set
			{
				m_TextCode = value;
			}
		}

		/// <summary>
		/// A null argument keeps the current code and only refreshes the preview, which is how the
		/// Uppercase toggle re-renders it.
		/// </summary>
		private void SetTextCode(string code)
		{
			if (code != null)
				TextCode = code;

			lblDisplay.Text = TextCode;
		}

		private void InsertCode_Load(object sender, System.EventArgs e)
		{
			// Reset checked states to default
			rbnCodeT.Checked = true;
		}

		private void cbxCodeA_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cbxCodeA.Checked)
				SetTextCode(rbnCodeT.Text + ' ' + cbxCodeA.Text);
			else
				SetTextCode(rbnCodeT.Text);
		}

		private void cbxCodeA_EnabledChanged(object sender, System.EventArgs e)
		{
			// Uncheck the AM/PM suffix when it is disabled
			if (!cbxCodeA.Enabled)
				cbxCodeA.Checked = false;
		}

		private void cbxUppercase_CheckedChanged(object sender, System.EventArgs e)
		{
			SetTextCode(null);
		}

		/// <summary>
		/// Shared by every radio button, and runs both when a button becomes checked and when it
		/// becomes unchecked. ~A is enabled only while ~T is checked.
		/// </summary>
		private void rbnCode_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rbn = (RadioButton)sender;

			if (rbn.Equals(rbnCodeT))
				cbxCodeA.Enabled = rbn.Checked;			

			SetTextCode(rbn.Text);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbnCodeT = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxCodeA = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rbnCodeF = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.rbnCodeC = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.rbnCodeW = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.rbnCodeX = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.rbnCodeM = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.rbnCodeN = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.rbnCodeD = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.rbnCodeY = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblDisplay = new System.Windows.Forms.Label();
			this.cbxUppercase = new System.Windows.Forms.CheckBox();
			this.rbnCodeMDY = new System.Windows.Forms.RadioButton();
			this.label12 = new System.Windows.Forms.Label();
			this.rbnCodeNDY = new System.Windows.Forms.RadioButton();
			this.label13 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rbnCodeT
			// 
			this.rbnCodeT.AutoSize = true;
			this.rbnCodeT.Location = new System.Drawing.Point(22, 22);
			this.rbnCodeT.Name = "rbnCodeT";
			this.rbnCodeT.Size = new System.Drawing.Size(39, 17);
			this.rbnCodeT.TabIndex = 0;
			this.rbnCodeT.Text = "~T";
			this.rbnCodeT.UseVisualStyleBackColor = true;
			this.rbnCodeT.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(67, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Time of Day (HH:MM)";
			// 
			// cbxCodeA
			// 
			this.cbxCodeA.AutoSize = true;
			this.cbxCodeA.Location = new System.Drawing.Point(227, 23);
			this.cbxCodeA.Name = "cbxCodeA";
			this.cbxCodeA.Size = new System.Drawing.Size(40, 17);
			this.cbxCodeA.TabIndex = 2;
			this.cbxCodeA.Text = "~A";
			this.cbxCodeA.UseVisualStyleBackColor = true;
			this.cbxCodeA.CheckedChanged += new System.EventHandler(this.cbxCodeA_CheckedChanged);
			this.cbxCodeA.EnabledChanged += new System.EventHandler(this.cbxCodeA_EnabledChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(273, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "AM/PM Suffix";
			// 
			// rbnCodeF
			// 
			this.rbnCodeF.AutoSize = true;
			this.rbnCodeF.Location = new System.Drawing.Point(22, 54);
			this.rbnCodeF.Name = "rbnCodeF";
			this.rbnCodeF.Size = new System.Drawing.Size(38, 17);
			this.rbnCodeF.TabIndex = 4;
			this.rbnCodeF.Text = "~F";
			this.rbnCodeF.UseVisualStyleBackColor = true;
			this.rbnCodeF.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(67, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Temperature Farenheit";
			// 
			// rbnCodeC
			// 
			this.rbnCodeC.AutoSize = true;
			this.rbnCodeC.Location = new System.Drawing.Point(227, 54);
			this.rbnCodeC.Name = "rbnCodeC";
			this.rbnCodeC.Size = new System.Drawing.Size(39, 17);
			this.rbnCodeC.TabIndex = 6;
			this.rbnCodeC.Text = "~C";
			this.rbnCodeC.UseVisualStyleBackColor = true;
			this.rbnCodeC.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(273, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(121, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Temperature Centigrade";
			// 
			// rbnCodeW
			// 
			this.rbnCodeW.AutoSize = true;
			this.rbnCodeW.Location = new System.Drawing.Point(22, 86);
			this.rbnCodeW.Name = "rbnCodeW";
			this.rbnCodeW.Size = new System.Drawing.Size(43, 17);
			this.rbnCodeW.TabIndex = 8;
			this.rbnCodeW.Text = "~W";
			this.rbnCodeW.UseVisualStyleBackColor = true;
			this.rbnCodeW.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(67, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Day of Week (Short)";
			// 
			// rbnCodeX
			// 
			this.rbnCodeX.AutoSize = true;
			this.rbnCodeX.Location = new System.Drawing.Point(227, 86);
			this.rbnCodeX.Name = "rbnCodeX";
			this.rbnCodeX.Size = new System.Drawing.Size(39, 17);
			this.rbnCodeX.TabIndex = 10;
			this.rbnCodeX.Text = "~X";
			this.rbnCodeX.UseVisualStyleBackColor = true;
			this.rbnCodeX.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(273, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(103, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "Day of Week (Long)";
			// 
			// rbnCodeM
			// 
			this.rbnCodeM.AutoSize = true;
			this.rbnCodeM.Location = new System.Drawing.Point(22, 118);
			this.rbnCodeM.Name = "rbnCodeM";
			this.rbnCodeM.Size = new System.Drawing.Size(41, 17);
			this.rbnCodeM.TabIndex = 12;
			this.rbnCodeM.Text = "~M";
			this.rbnCodeM.UseVisualStyleBackColor = true;
			this.rbnCodeM.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(67, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(102, 13);
			this.label7.TabIndex = 13;
			this.label7.Text = "Month Name (Short)";
			// 
			// rbnCodeN
			// 
			this.rbnCodeN.AutoSize = true;
			this.rbnCodeN.Location = new System.Drawing.Point(227, 118);
			this.rbnCodeN.Name = "rbnCodeN";
			this.rbnCodeN.Size = new System.Drawing.Size(40, 17);
			this.rbnCodeN.TabIndex = 14;
			this.rbnCodeN.Text = "~N";
			this.rbnCodeN.UseVisualStyleBackColor = true;
			this.rbnCodeN.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(273, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 13);
			this.label8.TabIndex = 15;
			this.label8.Text = "Month Name (Long)";
			// 
			// rbnCodeD
			// 
			this.rbnCodeD.AutoSize = true;
			this.rbnCodeD.Location = new System.Drawing.Point(22, 150);
			this.rbnCodeD.Name = "rbnCodeD";
			this.rbnCodeD.Size = new System.Drawing.Size(40, 17);
			this.rbnCodeD.TabIndex = 16;
			this.rbnCodeD.Text = "~D";
			this.rbnCodeD.UseVisualStyleBackColor = true;
			this.rbnCodeD.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(67, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(71, 13);
			this.label9.TabIndex = 17;
			this.label9.Text = "Day of Month";
			// 
			// rbnCodeY
			// 
			this.rbnCodeY.AutoSize = true;
			this.rbnCodeY.Location = new System.Drawing.Point(227, 150);
			this.rbnCodeY.Name = "rbnCodeY";
			this.rbnCodeY.Size = new System.Drawing.Size(39, 17);
			this.rbnCodeY.TabIndex = 18;
			this.rbnCodeY.Text = "~Y";
			this.rbnCodeY.UseVisualStyleBackColor = true;
			this.rbnCodeY.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(273, 152);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(77, 13);
			this.label10.TabIndex = 19;
			this.label10.Text = "Four Digit Year";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(256, 231);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 20;
			this.btnOk.Text = "Insert";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 231);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblDisplay
			// 
			this.lblDisplay.BackColor = System.Drawing.Color.White;
			this.lblDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDisplay.Location = new System.Drawing.Point(119, 231);
			this.lblDisplay.Name = "lblDisplay";
			this.lblDisplay.Size = new System.Drawing.Size(116, 23);
			this.lblDisplay.TabIndex = 22;
			this.lblDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbxUppercase
			// 
			this.cbxUppercase.AutoSize = true;
			this.cbxUppercase.Location = new System.Drawing.Point(22, 235);
			this.cbxUppercase.Name = "cbxUppercase";
			this.cbxUppercase.Size = new System.Drawing.Size(78, 17);
			this.cbxUppercase.TabIndex = 23;
			this.cbxUppercase.Text = "Uppercase";
			this.cbxUppercase.UseVisualStyleBackColor = true;
			this.cbxUppercase.CheckedChanged += new System.EventHandler(this.cbxUppercase_CheckedChanged);
			// 
			// rbnCodeMDY
			// 
			this.rbnCodeMDY.AutoSize = true;
			this.rbnCodeMDY.Location = new System.Drawing.Point(22, 190);
			this.rbnCodeMDY.Name = "rbnCodeMDY";
			this.rbnCodeMDY.Size = new System.Drawing.Size(79, 17);
			this.rbnCodeMDY.TabIndex = 24;
			this.rbnCodeMDY.Text = "~M ~D, ~Y";
			this.rbnCodeMDY.UseVisualStyleBackColor = true;
			this.rbnCodeMDY.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(107, 192);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(58, 13);
			this.label12.TabIndex = 25;
			this.label12.Text = "Short Date";
			// 
			// rbnCodeNDY
			// 
			this.rbnCodeNDY.AutoSize = true;
			this.rbnCodeNDY.Location = new System.Drawing.Point(227, 190);
			this.rbnCodeNDY.Name = "rbnCodeNDY";
			this.rbnCodeNDY.Size = new System.Drawing.Size(78, 17);
			this.rbnCodeNDY.TabIndex = 26;
			this.rbnCodeNDY.Text = "~N ~D, ~Y";
			this.rbnCodeNDY.UseVisualStyleBackColor = true;
			this.rbnCodeNDY.CheckedChanged += new System.EventHandler(this.rbnCode_CheckedChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(311, 192);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(57, 13);
			this.label13.TabIndex = 27;
			this.label13.Text = "Long Date";
			// 
			// InsertCode
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 266);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.rbnCodeNDY);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.rbnCodeMDY);
			this.Controls.Add(this.cbxUppercase);
			this.Controls.Add(this.lblDisplay);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.rbnCodeY);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.rbnCodeD);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.rbnCodeN);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.rbnCodeM);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.rbnCodeX);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.rbnCodeW);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.rbnCodeC);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.rbnCodeF);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbxCodeA);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rbnCodeT);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertCode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Text Substution Code";
			this.Load += new System.EventHandler(this.InsertCode_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
