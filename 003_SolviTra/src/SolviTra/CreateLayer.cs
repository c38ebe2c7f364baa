/*
 * Shows a fixed-size dialog for choosing a new layer's type, its position among existing layers,
 * and how its start aligns. StartAlign, InsertBefore and LayerType turn the checked radio buttons
 * into values. Ok and Cancel close the dialog through their DialogResult and the form's
 * AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviTra
{
	public class CreateLayer : Form
	{
		private IContainer components;

		private global::System.Windows.Forms.Button btnOk;
		private global::System.Windows.Forms.Button btnCancel;

		private global::System.Windows.Forms.GroupBox gbxLayerType;
		private global::System.Windows.Forms.RadioButton rbnTextMessage;
		private global::System.Windows.Forms.RadioButton rbnBackground;

		private global::System.Windows.Forms.GroupBox gbxLocation;
		private global::System.Windows.Forms.RadioButton rbnAfterExisting;
		private global::System.Windows.Forms.RadioButton rbnBeforeSelected;

		private global::System.Windows.Forms.RadioButton rbnDecoration;

		private global::System.Windows.Forms.GroupBox gbxAlignment;
		private global::System.Windows.Forms.RadioButton rbnMessageStart;
		private global::System.Windows.Forms.RadioButton rbnPreviousEnd;
		private global::System.Windows.Forms.RadioButton rbnPreviousStart;

		private global::System.Windows.Forms.RadioButton rbnDynamicText;

		public CreateLayer() => this.InitializeComponent();

		/// <summary>
		/// Message Start is not tested; it maps to None as the fallthrough whenever neither
		/// preceding-layer option is checked.
		/// </summary>
		public StartAlign StartAlign
		{
			get
			{
				if (this.rbnPreviousStart.Checked)
				{
					return (StartAlign.PrevStart);
				}
				else
				if (this.rbnPreviousEnd.Checked)
				{
					return (StartAlign.PrevEnd);
				}
				return (StartAlign.None);
			}
		}

		/// <summary>
		/// Reading returns whether 'Below Selected Layer' is checked, but setting only enables or
		/// disables that option and never checks it.
		/// </summary>
		public bool InsertBefore
		{
			get => this.rbnBeforeSelected.Checked;

			set => this.rbnBeforeSelected.Enabled = value;
		}

		/// <summary>
		/// Text Message starts checked and is the fallback result, ContentText.
		/// </summary>
		public Elements LayerType
		{
			get
			{
				if (this.rbnBackground.Checked)
				{
					return (Elements.ContentColor);
				}

				if (this.rbnDecoration.Checked)
				{
					return (Elements.ContentDraw);
				}

				if (this.rbnDynamicText.Checked)
				{
					return (Elements.ContentDynamicText);
				}

				return (Elements.ContentText);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			btnOk = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			gbxLayerType = new System.Windows.Forms.GroupBox();
			rbnDynamicText = new System.Windows.Forms.RadioButton();
			rbnDecoration = new System.Windows.Forms.RadioButton();
			rbnTextMessage = new System.Windows.Forms.RadioButton();
			rbnBackground = new System.Windows.Forms.RadioButton();
			gbxLocation = new System.Windows.Forms.GroupBox();
			rbnAfterExisting = new System.Windows.Forms.RadioButton();
			rbnBeforeSelected = new System.Windows.Forms.RadioButton();
			gbxAlignment = new System.Windows.Forms.GroupBox();
			rbnPreviousEnd = new System.Windows.Forms.RadioButton();
			rbnPreviousStart = new System.Windows.Forms.RadioButton();
			rbnMessageStart = new System.Windows.Forms.RadioButton();
			gbxLayerType.SuspendLayout();
			gbxLocation.SuspendLayout();
			gbxAlignment.SuspendLayout();
			SuspendLayout();
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Location = new System.Drawing.Point(147, 305);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 2;
			btnOk.Text = "Ok";
			btnOk.UseVisualStyleBackColor = true;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(228, 305);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			gbxLayerType.Controls.Add(rbnDynamicText);
			gbxLayerType.Controls.Add(rbnDecoration);
			gbxLayerType.Controls.Add(rbnTextMessage);
			gbxLayerType.Controls.Add(rbnBackground);
			gbxLayerType.Location = new System.Drawing.Point(12, 12);
			gbxLayerType.Name = "gbxLayerType";
			gbxLayerType.Size = new System.Drawing.Size(294, 113);
			gbxLayerType.TabIndex = 0;
			gbxLayerType.TabStop = false;
			gbxLayerType.Text = " Layer Type ";
			rbnDynamicText.AutoSize = true;
			rbnDynamicText.Location = new System.Drawing.Point(15, 88);
			rbnDynamicText.Name = "rbnDynamicText";
			rbnDynamicText.Size = new System.Drawing.Size(113, 17);
			rbnDynamicText.TabIndex = 3;
			rbnDynamicText.TabStop = true;
			rbnDynamicText.Text = "Time/Temperature";
			rbnDynamicText.UseVisualStyleBackColor = true;
			rbnDecoration.AutoSize = true;
			rbnDecoration.Location = new System.Drawing.Point(15, 65);
			rbnDecoration.Name = "rbnDecoration";
			rbnDecoration.Size = new System.Drawing.Size(77, 17);
			rbnDecoration.TabIndex = 2;
			rbnDecoration.TabStop = true;
			rbnDecoration.Text = "Decoration";
			rbnDecoration.UseVisualStyleBackColor = true;
			rbnTextMessage.AutoSize = true;
			rbnTextMessage.Checked = true;
			rbnTextMessage.Location = new System.Drawing.Point(15, 19);
			rbnTextMessage.Name = "rbnTextMessage";
			rbnTextMessage.Size = new System.Drawing.Size(92, 17);
			rbnTextMessage.TabIndex = 0;
			rbnTextMessage.TabStop = true;
			rbnTextMessage.Text = "Text Message";
			rbnTextMessage.UseVisualStyleBackColor = true;
			rbnBackground.AutoSize = true;
			rbnBackground.Location = new System.Drawing.Point(15, 42);
			rbnBackground.Name = "rbnBackground";
			rbnBackground.Size = new System.Drawing.Size(83, 17);
			rbnBackground.TabIndex = 1;
			rbnBackground.Text = "Background";
			rbnBackground.UseVisualStyleBackColor = true;
			gbxLocation.Controls.Add(rbnAfterExisting);
			gbxLocation.Controls.Add(rbnBeforeSelected);
			gbxLocation.Location = new System.Drawing.Point(12, 131);
			gbxLocation.Name = "gbxLocation";
			gbxLocation.Size = new System.Drawing.Size(294, 69);
			gbxLocation.TabIndex = 1;
			gbxLocation.TabStop = false;
			gbxLocation.Text = " Location ";
			rbnAfterExisting.AutoSize = true;
			rbnAfterExisting.Checked = true;
			rbnAfterExisting.Location = new System.Drawing.Point(15, 42);
			rbnAfterExisting.Name = "rbnAfterExisting";
			rbnAfterExisting.Size = new System.Drawing.Size(143, 17);
			rbnAfterExisting.TabIndex = 1;
			rbnAfterExisting.TabStop = true;
			rbnAfterExisting.Text = "Above All Existing Layers";
			rbnAfterExisting.UseVisualStyleBackColor = true;
			rbnBeforeSelected.AutoSize = true;
			rbnBeforeSelected.Location = new System.Drawing.Point(15, 19);
			rbnBeforeSelected.Name = "rbnBeforeSelected";
			rbnBeforeSelected.Size = new System.Drawing.Size(128, 17);
			rbnBeforeSelected.TabIndex = 0;
			rbnBeforeSelected.Text = "Below Selected Layer";
			rbnBeforeSelected.UseVisualStyleBackColor = true;
			gbxAlignment.Controls.Add(rbnPreviousEnd);
			gbxAlignment.Controls.Add(rbnPreviousStart);
			gbxAlignment.Controls.Add(rbnMessageStart);
			gbxAlignment.Location = new System.Drawing.Point(12, 206);
			gbxAlignment.Name = "gbxAlignment";
			gbxAlignment.Size = new System.Drawing.Size(294, 93);
			gbxAlignment.TabIndex = 4;
			gbxAlignment.TabStop = false;
			gbxAlignment.Text = " Alignment ";
			rbnPreviousEnd.AutoSize = true;
			rbnPreviousEnd.Location = new System.Drawing.Point(15, 65);
			rbnPreviousEnd.Name = "rbnPreviousEnd";
			rbnPreviousEnd.Size = new System.Drawing.Size(124, 17);
			rbnPreviousEnd.TabIndex = 2;
			rbnPreviousEnd.Text = "Preceding Layer End";
			rbnPreviousEnd.UseVisualStyleBackColor = true;
			rbnPreviousStart.AutoSize = true;
			rbnPreviousStart.Location = new System.Drawing.Point(15, 42);
			rbnPreviousStart.Name = "rbnPreviousStart";
			rbnPreviousStart.Size = new System.Drawing.Size(127, 17);
			rbnPreviousStart.TabIndex = 1;
			rbnPreviousStart.Text = "Preceding Layer Start";
			rbnPreviousStart.UseVisualStyleBackColor = true;
			rbnMessageStart.AutoSize = true;
			rbnMessageStart.Checked = true;
			rbnMessageStart.Location = new System.Drawing.Point(15, 19);
			rbnMessageStart.Name = "rbnMessageStart";
			rbnMessageStart.Size = new System.Drawing.Size(128, 17);
			rbnMessageStart.TabIndex = 0;
			rbnMessageStart.TabStop = true;
			rbnMessageStart.Text = "None (Message Start)";
			rbnMessageStart.UseVisualStyleBackColor = true;
			base.AcceptButton = btnOk;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(320, 333);
			Controls.Add(gbxAlignment);
			Controls.Add(gbxLocation);
			Controls.Add(gbxLayerType);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CreateLayer";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Create New Layer";
			gbxLayerType.ResumeLayout(false);
			gbxLayerType.PerformLayout();
			gbxLocation.ResumeLayout(false);
			gbxLocation.PerformLayout();
			gbxAlignment.ResumeLayout(false);
			gbxAlignment.PerformLayout();
			ResumeLayout(false);
		}
	}
}
