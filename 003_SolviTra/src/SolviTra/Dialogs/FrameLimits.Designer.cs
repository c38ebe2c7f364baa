namespace SolviTra
{
    partial class FrameLimits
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
            this.lblFirst = new System.Windows.Forms.Label();
            this.nudFirst = new System.Windows.Forms.NumericUpDown();
            this.lblLast = new System.Windows.Forms.Label();
            this.nudLast = new System.Windows.Forms.NumericUpDown();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLast)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFirst
            // 
            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new System.Drawing.Point(12, 15);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Text = "First frame:";
            // 
            // nudFirst
            // 
            this.nudFirst.Location = new System.Drawing.Point(90, 12);
            this.nudFirst.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudFirst.Name = "nudFirst";
            this.nudFirst.Size = new System.Drawing.Size(80, 20);
            this.nudFirst.TabIndex = 0;
            this.nudFirst.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudFirst.ValueChanged += new System.EventHandler(this.nudFirst_ValueChanged);
            // 
            // lblLast
            // 
            this.lblLast.AutoSize = true;
            this.lblLast.Location = new System.Drawing.Point(12, 41);
            this.lblLast.Name = "lblLast";
            this.lblLast.Text = "Last frame:";
            // 
            // nudLast
            // 
            this.nudLast.Location = new System.Drawing.Point(90, 38);
            this.nudLast.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLast.Name = "nudLast";
            this.nudLast.Size = new System.Drawing.Size(80, 20);
            this.nudLast.TabIndex = 1;
            this.nudLast.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLast.ValueChanged += new System.EventHandler(this.nudLast_ValueChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 67);
            this.lblStatus.Name = "lblStatus";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(12, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(95, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrameLimits
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(200, 125);
            this.Controls.Add(this.lblFirst);
            this.Controls.Add(this.nudFirst);
            this.Controls.Add(this.lblLast);
            this.Controls.Add(this.nudLast);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrameLimits";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Frame Limits";
            ((System.ComponentModel.ISupportInitialize)(this.nudFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLast)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFirst;
        private System.Windows.Forms.NumericUpDown nudFirst;
        private System.Windows.Forms.Label lblLast;
        private System.Windows.Forms.NumericUpDown nudLast;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
