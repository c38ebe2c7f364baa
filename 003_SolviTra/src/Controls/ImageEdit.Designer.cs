using SolviTra.Controls;

namespace SolviTra
{
    partial class ImageEdit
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonFileLoad = new System.Windows.Forms.Button();
            this.pictureBoxImport = new System.Windows.Forms.PictureBox();
            this.checkBoxLockAspect = new System.Windows.Forms.CheckBox();
            this.buttonSetImage = new System.Windows.Forms.Button();
            this.buttonTryImage = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Enabled = false;
            this.textBoxFileName.Location = new System.Drawing.Point(72, 3);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(329, 20);
            this.textBoxFileName.TabIndex = 33;
            // 
            // buttonFileLoad
            // 
            this.buttonFileLoad.Location = new System.Drawing.Point(5, 2);
            this.buttonFileLoad.Name = "buttonFileLoad";
            this.buttonFileLoad.Size = new System.Drawing.Size(63, 23);
            this.buttonFileLoad.TabIndex = 32;
            this.buttonFileLoad.Text = "File";
            this.buttonFileLoad.UseVisualStyleBackColor = true;
            this.buttonFileLoad.Click += new System.EventHandler(this.buttonFileLoad_Click);
            // 
            // pictureBoxImport
            // 
            this.pictureBoxImport.BackColor = System.Drawing.Color.Black;
            this.pictureBoxImport.Location = new System.Drawing.Point(3, 26);
            this.pictureBoxImport.Name = "pictureBoxImport";
            this.pictureBoxImport.Size = new System.Drawing.Size(399, 184);
            this.pictureBoxImport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImport.TabIndex = 34;
            this.pictureBoxImport.TabStop = false;
            this.pictureBoxImport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImport_MouseDown);
            this.pictureBoxImport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImport_MouseMove);
            this.pictureBoxImport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImport_MouseUp);
            // 
            // checkBoxLockAspect
            // 
            this.checkBoxLockAspect.AutoSize = true;
            this.checkBoxLockAspect.Checked = true;
            this.checkBoxLockAspect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLockAspect.Location = new System.Drawing.Point(3, 216);
            this.checkBoxLockAspect.Name = "checkBoxLockAspect";
            this.checkBoxLockAspect.Size = new System.Drawing.Size(131, 17);
            this.checkBoxLockAspect.TabIndex = 44;
            this.checkBoxLockAspect.Text = "Lock Selection Shape";
            this.checkBoxLockAspect.UseVisualStyleBackColor = true;
            this.checkBoxLockAspect.CheckedChanged += new System.EventHandler(this.checkBoxLockAspect_CheckedChanged);
            // 
            // buttonSetImage
            // 
            this.buttonSetImage.Location = new System.Drawing.Point(327, 210);
            this.buttonSetImage.Name = "buttonSetImage";
            this.buttonSetImage.Size = new System.Drawing.Size(75, 23);
            this.buttonSetImage.TabIndex = 45;
            this.buttonSetImage.Text = "Set Image";
            this.buttonSetImage.UseVisualStyleBackColor = true;
            this.buttonSetImage.Click += new System.EventHandler(this.buttonSetImage_Click);
            // 
            // buttonTryImage
            // 
            this.buttonTryImage.Location = new System.Drawing.Point(246, 210);
            this.buttonTryImage.Name = "buttonTryImage";
            this.buttonTryImage.Size = new System.Drawing.Size(75, 23);
            this.buttonTryImage.TabIndex = 46;
            this.buttonTryImage.Text = "Try Image";
            this.buttonTryImage.UseVisualStyleBackColor = true;
            this.buttonTryImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonTryImage_MouseDown);
            this.buttonTryImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonTryImage_MouseUp);
            // 
            // ImageEdit
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonTryImage);
            this.Controls.Add(this.buttonSetImage);
            this.Controls.Add(this.checkBoxLockAspect);
            this.Controls.Add(this.pictureBoxImport);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.buttonFileLoad);
            this.Name = "ImageEdit";
            this.Size = new System.Drawing.Size(405, 447);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ImageEdit_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ImageEdit_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonFileLoad;
        private System.Windows.Forms.PictureBox pictureBoxImport;
        private System.Windows.Forms.CheckBox checkBoxLockAspect;
        private System.Windows.Forms.Button buttonSetImage;
        private System.Windows.Forms.Button buttonTryImage;

    }
}
