namespace SolviTra
{
    partial class SignParams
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
            this.lblSignColor = new System.Windows.Forms.Label();
            this.cboSignColor = new System.Windows.Forms.ComboBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.lblTileSize = new System.Windows.Forms.Label();
            this.cboTileSize = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSignColor
            // 
            this.lblSignColor.AutoSize = true;
            this.lblSignColor.Location = new System.Drawing.Point(12, 15);
            this.lblSignColor.Name = "lblSignColor";
            this.lblSignColor.Text = "Sign Color:";
            // 
            // cboSignColor
            // 
            this.cboSignColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignColor.Location = new System.Drawing.Point(100, 12);
            this.cboSignColor.Name = "cboSignColor";
            this.cboSignColor.Size = new System.Drawing.Size(120, 21);
            this.cboSignColor.TabIndex = 0;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 44);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "Pixel Width:";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(100, 41);
            this.nudWidth.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(120, 20);
            this.nudWidth.TabIndex = 1;
            this.nudWidth.Value = new decimal(new int[] { 96, 0, 0, 0 });
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(12, 73);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Pixel Height:";
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(100, 70);
            this.nudHeight.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.nudHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(120, 20);
            this.nudHeight.TabIndex = 2;
            this.nudHeight.Value = new decimal(new int[] { 32, 0, 0, 0 });
            // 
            // lblTileSize
            // 
            this.lblTileSize.AutoSize = true;
            this.lblTileSize.Location = new System.Drawing.Point(12, 102);
            this.lblTileSize.Name = "lblTileSize";
            this.lblTileSize.Text = "Tile Size:";
            // 
            // cboTileSize
            // 
            this.cboTileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTileSize.Location = new System.Drawing.Point(100, 99);
            this.cboTileSize.Name = "cboTileSize";
            this.cboTileSize.Size = new System.Drawing.Size(120, 21);
            this.cboTileSize.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(145, 135);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // SignParams
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 170);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cboTileSize);
            this.Controls.Add(this.lblTileSize);
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.cboSignColor);
            this.Controls.Add(this.lblSignColor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignParams";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sign Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSignColor;
        private System.Windows.Forms.ComboBox cboSignColor;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.Label lblTileSize;
        private System.Windows.Forms.ComboBox cboTileSize;
        private System.Windows.Forms.Button btnOk;
    }
}
