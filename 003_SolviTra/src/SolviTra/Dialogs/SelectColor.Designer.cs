namespace SolviTra
{
    partial class SelectColor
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
            this.pnlColors = new System.Windows.Forms.Panel();
            this.lblUserColors = new System.Windows.Forms.Label();
            this.cboUserColors = new System.Windows.Forms.ComboBox();
            this.btnUserColors = new System.Windows.Forms.Button();
            this.pnlSelected = new System.Windows.Forms.Panel();
            this.lblSelected = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlColors
            // 
            this.pnlColors.Location = new System.Drawing.Point(12, 12);
            this.pnlColors.Name = "pnlColors";
            this.pnlColors.Size = new System.Drawing.Size(220, 140);
            this.pnlColors.TabIndex = 0;
            // 
            // lblUserColors
            // 
            this.lblUserColors.AutoSize = true;
            this.lblUserColors.Location = new System.Drawing.Point(12, 163);
            this.lblUserColors.Name = "lblUserColors";
            this.lblUserColors.Text = "User Colors:";
            // 
            // cboUserColors
            // 
            this.cboUserColors.DisplayMember = "Name";
            this.cboUserColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserColors.Location = new System.Drawing.Point(85, 160);
            this.cboUserColors.Name = "cboUserColors";
            this.cboUserColors.Size = new System.Drawing.Size(147, 21);
            this.cboUserColors.TabIndex = 1;
            this.cboUserColors.SelectedIndexChanged += new System.EventHandler(this.cboUserColors_SelectedIndexChanged);
            // 
            // btnUserColors
            // 
            this.btnUserColors.Location = new System.Drawing.Point(132, 188);
            this.btnUserColors.Name = "btnUserColors";
            this.btnUserColors.Size = new System.Drawing.Size(100, 23);
            this.btnUserColors.TabIndex = 2;
            this.btnUserColors.Text = "User Colors...";
            this.btnUserColors.UseVisualStyleBackColor = true;
            this.btnUserColors.Click += new System.EventHandler(this.btnUserColors_Click);
            // 
            // pnlSelected
            // 
            this.pnlSelected.BackColor = System.Drawing.Color.White;
            this.pnlSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelected.Location = new System.Drawing.Point(12, 222);
            this.pnlSelected.Name = "pnlSelected";
            this.pnlSelected.Size = new System.Drawing.Size(40, 23);
            this.pnlSelected.TabIndex = 3;
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(58, 227);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Text = "White";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(76, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectColor
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 291);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.pnlSelected);
            this.Controls.Add(this.btnUserColors);
            this.Controls.Add(this.cboUserColors);
            this.Controls.Add(this.lblUserColors);
            this.Controls.Add(this.pnlColors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectColor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Color";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlColors;
        private System.Windows.Forms.Label lblUserColors;
        private System.Windows.Forms.ComboBox cboUserColors;
        private System.Windows.Forms.Button btnUserColors;
        private System.Windows.Forms.Panel pnlSelected;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
