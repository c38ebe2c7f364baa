namespace SolviTra
{
    partial class VideoTiming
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
            this.rbnRepeat = new System.Windows.Forms.RadioButton();
            this.rbnFreeze = new System.Windows.Forms.RadioButton();
            this.rbnAdjust = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbnRepeat
            // 
            this.rbnRepeat.AutoSize = true;
            this.rbnRepeat.Location = new System.Drawing.Point(12, 12);
            this.rbnRepeat.Name = "rbnRepeat";
            this.rbnRepeat.TabIndex = 0;
            this.rbnRepeat.Text = "Repeat the video until the layer ends";
            // 
            // rbnFreeze
            // 
            this.rbnFreeze.AutoSize = true;
            this.rbnFreeze.Location = new System.Drawing.Point(12, 35);
            this.rbnFreeze.Name = "rbnFreeze";
            this.rbnFreeze.TabIndex = 1;
            this.rbnFreeze.Text = "Freeze on the last frame";
            // 
            // rbnAdjust
            // 
            this.rbnAdjust.AutoSize = true;
            this.rbnAdjust.Location = new System.Drawing.Point(12, 58);
            this.rbnAdjust.Name = "rbnAdjust";
            this.rbnAdjust.TabIndex = 2;
            this.rbnAdjust.Text = "Adjust the layer to the video length";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(92, 85);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(173, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // VideoTiming
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 120);
            this.Controls.Add(this.rbnAdjust);
            this.Controls.Add(this.rbnFreeze);
            this.Controls.Add(this.rbnRepeat);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoTiming";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Video Timing";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbnRepeat;
        private System.Windows.Forms.RadioButton rbnFreeze;
        private System.Windows.Forms.RadioButton rbnAdjust;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
