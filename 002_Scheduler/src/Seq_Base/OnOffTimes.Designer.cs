namespace SolviTra {
    partial class OnOffTimes {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cboAllOn = new System.Windows.Forms.ComboBox();
            this.cboAllOff = new System.Windows.Forms.ComboBox();
            this.cboSunOff = new System.Windows.Forms.ComboBox();
            this.cboSunOn = new System.Windows.Forms.ComboBox();
            this.cboMonOff = new System.Windows.Forms.ComboBox();
            this.cboMonOn = new System.Windows.Forms.ComboBox();
            this.cboTueOff = new System.Windows.Forms.ComboBox();
            this.cboTueOn = new System.Windows.Forms.ComboBox();
            this.cboWedOff = new System.Windows.Forms.ComboBox();
            this.cboWedOn = new System.Windows.Forms.ComboBox();
            this.cboThuOff = new System.Windows.Forms.ComboBox();
            this.cboThuOn = new System.Windows.Forms.ComboBox();
            this.cboFriOff = new System.Windows.Forms.ComboBox();
            this.cboFriOn = new System.Windows.Forms.ComboBox();
            this.cboSatOff = new System.Windows.Forms.ComboBox();
            this.cboSatOn = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(415, 139);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(496, 139);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cboAllOn
            // 
            this.cboAllOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAllOn.FormattingEnabled = true;
            this.cboAllOn.Items.AddRange(new object[] {
            "[YES]",
            "[NO]",
            "Midn",
            "01am",
            "02am",
            "03am",
            "04am",
            "05am",
            "06am",
            "07am",
            "08am"});
            this.cboAllOn.Location = new System.Drawing.Point(61, 56);
            this.cboAllOn.MaxDropDownItems = 12;
            this.cboAllOn.Name = "cboAllOn";
            this.cboAllOn.Size = new System.Drawing.Size(52, 21);
            this.cboAllOn.TabIndex = 3;
            this.cboAllOn.SelectedIndexChanged += new System.EventHandler(this.cboAllOn_SelectedIndexChanged);
            // 
            // cboAllOff
            // 
            this.cboAllOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAllOff.Enabled = false;
            this.cboAllOff.FormattingEnabled = true;
            this.cboAllOff.Items.AddRange(new object[] {
            "Midn",
            "01am",
            "02am",
            "03am",
            "04am",
            "05am",
            "06am",
            "07am",
            "08am"});
            this.cboAllOff.Location = new System.Drawing.Point(61, 92);
            this.cboAllOff.MaxDropDownItems = 12;
            this.cboAllOff.Name = "cboAllOff";
            this.cboAllOff.Size = new System.Drawing.Size(52, 21);
            this.cboAllOff.TabIndex = 4;
            this.cboAllOff.SelectedIndexChanged += new System.EventHandler(this.cboAllOff_SelectedIndexChanged);
            // 
            // cboSunOff
            // 
            this.cboSunOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSunOff.Enabled = false;
            this.cboSunOff.FormattingEnabled = true;
            this.cboSunOff.Location = new System.Drawing.Point(144, 92);
            this.cboSunOff.MaxDropDownItems = 12;
            this.cboSunOff.Name = "cboSunOff";
            this.cboSunOff.Size = new System.Drawing.Size(52, 21);
            this.cboSunOff.TabIndex = 6;
            this.cboSunOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboSunOn
            // 
            this.cboSunOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSunOn.FormattingEnabled = true;
            this.cboSunOn.Location = new System.Drawing.Point(144, 56);
            this.cboSunOn.MaxDropDownItems = 12;
            this.cboSunOn.Name = "cboSunOn";
            this.cboSunOn.Size = new System.Drawing.Size(52, 21);
            this.cboSunOn.TabIndex = 5;
            this.cboSunOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboMonOff
            // 
            this.cboMonOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonOff.Enabled = false;
            this.cboMonOff.FormattingEnabled = true;
            this.cboMonOff.Location = new System.Drawing.Point(207, 92);
            this.cboMonOff.MaxDropDownItems = 12;
            this.cboMonOff.Name = "cboMonOff";
            this.cboMonOff.Size = new System.Drawing.Size(52, 21);
            this.cboMonOff.TabIndex = 8;
            this.cboMonOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboMonOn
            // 
            this.cboMonOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonOn.FormattingEnabled = true;
            this.cboMonOn.Location = new System.Drawing.Point(207, 56);
            this.cboMonOn.MaxDropDownItems = 12;
            this.cboMonOn.Name = "cboMonOn";
            this.cboMonOn.Size = new System.Drawing.Size(52, 21);
            this.cboMonOn.TabIndex = 7;
            this.cboMonOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboTueOff
            // 
            this.cboTueOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTueOff.Enabled = false;
            this.cboTueOff.FormattingEnabled = true;
            this.cboTueOff.Location = new System.Drawing.Point(270, 92);
            this.cboTueOff.MaxDropDownItems = 12;
            this.cboTueOff.Name = "cboTueOff";
            this.cboTueOff.Size = new System.Drawing.Size(52, 21);
            this.cboTueOff.TabIndex = 10;
            this.cboTueOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboTueOn
            // 
            this.cboTueOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTueOn.FormattingEnabled = true;
            this.cboTueOn.Location = new System.Drawing.Point(270, 56);
            this.cboTueOn.MaxDropDownItems = 12;
            this.cboTueOn.Name = "cboTueOn";
            this.cboTueOn.Size = new System.Drawing.Size(52, 21);
            this.cboTueOn.TabIndex = 9;
            this.cboTueOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboWedOff
            // 
            this.cboWedOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWedOff.Enabled = false;
            this.cboWedOff.FormattingEnabled = true;
            this.cboWedOff.Location = new System.Drawing.Point(333, 92);
            this.cboWedOff.MaxDropDownItems = 12;
            this.cboWedOff.Name = "cboWedOff";
            this.cboWedOff.Size = new System.Drawing.Size(52, 21);
            this.cboWedOff.TabIndex = 12;
            this.cboWedOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboWedOn
            // 
            this.cboWedOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWedOn.FormattingEnabled = true;
            this.cboWedOn.Location = new System.Drawing.Point(333, 56);
            this.cboWedOn.MaxDropDownItems = 12;
            this.cboWedOn.Name = "cboWedOn";
            this.cboWedOn.Size = new System.Drawing.Size(52, 21);
            this.cboWedOn.TabIndex = 11;
            this.cboWedOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboThuOff
            // 
            this.cboThuOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThuOff.Enabled = false;
            this.cboThuOff.FormattingEnabled = true;
            this.cboThuOff.Location = new System.Drawing.Point(396, 92);
            this.cboThuOff.MaxDropDownItems = 12;
            this.cboThuOff.Name = "cboThuOff";
            this.cboThuOff.Size = new System.Drawing.Size(52, 21);
            this.cboThuOff.TabIndex = 14;
            this.cboThuOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboThuOn
            // 
            this.cboThuOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThuOn.FormattingEnabled = true;
            this.cboThuOn.Location = new System.Drawing.Point(396, 56);
            this.cboThuOn.MaxDropDownItems = 12;
            this.cboThuOn.Name = "cboThuOn";
            this.cboThuOn.Size = new System.Drawing.Size(52, 21);
            this.cboThuOn.TabIndex = 13;
            this.cboThuOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboFriOff
            // 
            this.cboFriOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFriOff.Enabled = false;
            this.cboFriOff.FormattingEnabled = true;
            this.cboFriOff.Location = new System.Drawing.Point(460, 92);
            this.cboFriOff.MaxDropDownItems = 12;
            this.cboFriOff.Name = "cboFriOff";
            this.cboFriOff.Size = new System.Drawing.Size(52, 21);
            this.cboFriOff.TabIndex = 16;
            this.cboFriOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboFriOn
            // 
            this.cboFriOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFriOn.FormattingEnabled = true;
            this.cboFriOn.Location = new System.Drawing.Point(460, 56);
            this.cboFriOn.MaxDropDownItems = 12;
            this.cboFriOn.Name = "cboFriOn";
            this.cboFriOn.Size = new System.Drawing.Size(52, 21);
            this.cboFriOn.TabIndex = 15;
            this.cboFriOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // cboSatOff
            // 
            this.cboSatOff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSatOff.Enabled = false;
            this.cboSatOff.FormattingEnabled = true;
            this.cboSatOff.Location = new System.Drawing.Point(523, 92);
            this.cboSatOff.MaxDropDownItems = 12;
            this.cboSatOff.Name = "cboSatOff";
            this.cboSatOff.Size = new System.Drawing.Size(52, 21);
            this.cboSatOff.TabIndex = 18;
            this.cboSatOff.SelectedIndexChanged += new System.EventHandler(this.cboSetOff_SelectedIndexChanged);
            // 
            // cboSatOn
            // 
            this.cboSatOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSatOn.FormattingEnabled = true;
            this.cboSatOn.Location = new System.Drawing.Point(523, 56);
            this.cboSatOn.MaxDropDownItems = 12;
            this.cboSatOn.Name = "cboSatOn";
            this.cboSatOn.Size = new System.Drawing.Size(52, 21);
            this.cboSatOn.TabIndex = 17;
            this.cboSatOn.SelectedIndexChanged += new System.EventHandler(this.cboSetOn_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "ON:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "OFF:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(151, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "SUN";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(213, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "MON";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(277, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "TUE";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(339, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "WED";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(402, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "THU";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(466, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "FRI";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(530, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "SAT";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(64, 30);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 28;
            this.label10.Text = "Set All";
            // 
            // OnOffTimes
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(605, 174);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboSatOff);
            this.Controls.Add(this.cboSatOn);
            this.Controls.Add(this.cboFriOff);
            this.Controls.Add(this.cboFriOn);
            this.Controls.Add(this.cboThuOff);
            this.Controls.Add(this.cboThuOn);
            this.Controls.Add(this.cboWedOff);
            this.Controls.Add(this.cboWedOn);
            this.Controls.Add(this.cboTueOff);
            this.Controls.Add(this.cboTueOn);
            this.Controls.Add(this.cboMonOff);
            this.Controls.Add(this.cboMonOn);
            this.Controls.Add(this.cboSunOff);
            this.Controls.Add(this.cboSunOn);
            this.Controls.Add(this.cboAllOff);
            this.Controls.Add(this.cboAllOn);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnOffTimes";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daily Power On-Off Times";
            this.Load += new System.EventHandler(this.OnOffTimes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboAllOn;
        private System.Windows.Forms.ComboBox cboAllOff;
        private System.Windows.Forms.ComboBox cboSunOff;
        private System.Windows.Forms.ComboBox cboSunOn;
        private System.Windows.Forms.ComboBox cboMonOff;
        private System.Windows.Forms.ComboBox cboMonOn;
        private System.Windows.Forms.ComboBox cboTueOff;
        private System.Windows.Forms.ComboBox cboTueOn;
        private System.Windows.Forms.ComboBox cboWedOff;
        private System.Windows.Forms.ComboBox cboWedOn;
        private System.Windows.Forms.ComboBox cboThuOff;
        private System.Windows.Forms.ComboBox cboThuOn;
        private System.Windows.Forms.ComboBox cboFriOff;
        private System.Windows.Forms.ComboBox cboFriOn;
        private System.Windows.Forms.ComboBox cboSatOff;
        private System.Windows.Forms.ComboBox cboSatOn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.ComboBox[] SetOnList;
        private System.Windows.Forms.ComboBox[] SetOffList;
    }
}
