namespace Scheduler.Example {
    partial class ScheduleForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Scheduler.SchedPage schedPage;
        private System.Windows.Forms.Button btnOnOffTimes;
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.schedPage = new Scheduler.SchedPage();
            this.btnOnOffTimes = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // schedPage
            // 
            this.schedPage.Location = new System.Drawing.Point(12, 12);
            this.schedPage.Name = "schedPage";
            this.schedPage.Size = new System.Drawing.Size(300, 240);
            this.schedPage.TabIndex = 0;
            // 
            // btnOnOffTimes
            // 
            this.btnOnOffTimes.Location = new System.Drawing.Point(12, 260);
            this.btnOnOffTimes.Name = "btnOnOffTimes";
            this.btnOnOffTimes.Size = new System.Drawing.Size(110, 23);
            this.btnOnOffTimes.TabIndex = 1;
            this.btnOnOffTimes.Text = "On/Off Times...";
            this.btnOnOffTimes.UseVisualStyleBackColor = true;
            this.btnOnOffTimes.Click += new System.EventHandler(this.btnOnOffTimes_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(237, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 295);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOnOffTimes);
            this.Controls.Add(this.schedPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ScheduleForm";
            this.Text = "Schedule";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
