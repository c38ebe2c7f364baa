/*
 * A modal dialog lets the user view, add, edit and delete sign profiles, and pick one active
 * profile by its check box. On load, profiles are read from the profiles file into the list view,
 * and one row is checked and selected. Edits happen in the editor panel and go straight back into
 * list rows as text. If the dialog closes with OK, every row is parsed back into a SignProfile and
 * the whole list is written to the file. The list-view row text is the only working copy of
 * profile data, so each column must stay parseable by GetSignProfile.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviTra
{
	public class SignProfiles : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListView lvwSignProfiles;
		private System.Windows.Forms.ColumnHeader hdrProfileName;
		private System.Windows.Forms.ColumnHeader hdrPixelWidth;
		private System.Windows.Forms.ColumnHeader hdrPixelHeight;
		private System.Windows.Forms.ColumnHeader hdrSignColor;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Panel pnlEditor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboSignColor;
		private System.Windows.Forms.TextBox tbxProfileName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.TextBox tbxPixelHeight;
		private System.Windows.Forms.TextBox tbxPixelWidth;
		private System.Windows.Forms.ColumnHeader hdrFrameRate;
		private System.Windows.Forms.ComboBox cboFrameRate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ColumnHeader hdrTileSize;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboTileSize;

		/// <summary>
		/// Re-entrancy guard for lvwSignProfiles_ItemChecked. Unchecking the other rows inside that
		/// handler raises ItemChecked again, and this flag makes those nested calls return at once.
		/// </summary>
		private bool busy;

		/// <summary>
		/// Fills the colour combo with five fixed enum values. It fills the tile combo from the
		/// shared collection and only preselects a tile when the collection has at least one entry.
		/// </summary>
		public SignProfiles()
		{
			InitializeComponent();

			this.cboSignColor.Items.Add(SignColors.Amber);
			this.cboSignColor.Items.Add(SignColors.Blue);
			this.cboSignColor.Items.Add(SignColors.Green);
			this.cboSignColor.Items.Add(SignColors.Red);
			this.cboSignColor.Items.Add(SignColors.RGB);
			this.cboSignColor.SelectedIndex = 0;

			foreach (TileSize tileSize in TileSizeCollection.Collection)
				cboTileSize.Items.Add(tileSize);
			if (cboTileSize.Items.Count > 0)
				cboTileSize.SelectedIndex = 0;
		}

		/// <summary>
		/// Gives the first checked row, or null when none is checked. The ItemChecked handler keeps
		/// at most one row checked.
		/// </summary>
		ListViewItem CheckedItem
		{
			get
			{
				if (lvwSignProfiles.CheckedItems.Count > 0)
					return lvwSignProfiles.CheckedItems[0];
				return null;
			}
		}

		public string ProfilesPath
		{
			get
			{
				return Common.DatabasePath("Program", "SignProfiles.csx");
			}
		}

		/// <summary>
		/// Adds one row with columns in the fixed order: name, colour, width, height, frame rate,
		/// tile. EditSignProfile, SaveSignProfile and GetSignProfile index sub-items by this order.
		/// The name is trimmed here.
		/// </summary>
		ListViewItem AddSignProfile(SignProfile signProfile)
		{
			ListViewItem item = lvwSignProfiles.Items.Add(signProfile.Name.Trim());
			item.SubItems.Add(signProfile.SignColor.ToString());
			item.SubItems.Add(signProfile.PixelWidth.ToString());
			item.SubItems.Add(signProfile.PixelHeight.ToString());
			item.SubItems.Add(signProfile.FrameRate.ToString());
			item.SubItems.Add(signProfile.Tile.ToString());
			return item;
		}

		/// <summary>
		/// Runs only when no profiles file exists. If the user confirms SignParams, it writes a
		/// file holding just this one profile, marked selected, at 30 fps. If the user cancels,
		/// nothing is written and LoadXmlFile then returns with an empty list.
		/// </summary>
		public void CreateDefaultProfile()
		{
			using (SignParams signParams = new SignParams())
			{
				if (signParams.ShowDialog() == DialogResult.OK)
				{
					SignProfile signProfile = new SignProfile();
					
					signProfile.Name = "Sign Profile 1";
					signProfile.SignColor = signParams.SignColor;
					signProfile.PixelHeight = signParams.SignHeight;
					signProfile.PixelWidth = signParams.SignWidth;
					signProfile.FrameRate = 30;
					signProfile.Tile = signParams.Tile;

					signProfile.Selected = true;

					WriteXmlFile(signProfile);
				}
			}
		}

		/// <summary>
		/// Delete is only enabled when at least two rows exist, so a row always remains to
		/// reselect. For example, deleting index 2 of 3 rows leaves 2 rows, and the index is
		/// clamped to 1. SetSelectedItem then re-checks the first row if the deleted row was the
		/// checked one.
		/// </summary>
		private void DeleteSignProfile()
		{
			int index = this.lvwSignProfiles.SelectedIndices[0];
			this.lvwSignProfiles.Items[index].Remove();
			if (index >= lvwSignProfiles.Items.Count)
				index = lvwSignProfiles.Items.Count - 1;
			this.lvwSignProfiles.Items[index].Selected = true;
			
			SetSelectedItem();
			ResetEditPanel();
			SetControlStates();
		}

		/// <summary>
		/// Copies the selected row into the editor. Hiding btnInsert makes btnUpdate visible
		/// through btnInsert_VisibleChanged. Enabling the panel disables the list through
		/// pnlEditor_EnabledChanged, so the selection cannot change mid-edit.
		/// </summary>
		private void EditSignProfile()
		{
			ListViewItem item = this.lvwSignProfiles.SelectedItems[0];
			this.tbxProfileName.Text = item.Text;
			this.cboSignColor.Text = item.SubItems[1].Text;
			this.tbxPixelWidth.Text = item.SubItems[2].Text;
			this.tbxPixelHeight.Text = item.SubItems[3].Text;
			this.cboFrameRate.Text = item.SubItems[4].Text;
			this.cboTileSize.SelectedItem = TileSizeCollection.Collection.LookupTileSize(item.SubItems[5].Text);

			this.pnlEditor.Enabled = true;
			this.btnInsert.Hide();
			SetControlStates();
		}

		/// <summary>
		/// Compares case-insensitively, so "sign profile 2" matches "Sign Profile 2".
		/// </summary>
		public ListViewItem FindProfileName(string name)
		{
			foreach (ListViewItem item in lvwSignProfiles.Items)
			{
				if (item.Text.ToLower() == name.ToLower())
					return item;
			}
			return null;
		}

		public SignProfile GetSignProfile()
		{
			if (CheckedItem != null)
				return GetSignProfile(CheckedItem);
			return null;
		}

		/// <summary>
		/// Parses row text back into a profile. Colour must be a SignColors name and the three
		/// numeric columns must be integers, or Enum.Parse or Int32.Parse throws.
		/// </summary>
		SignProfile GetSignProfile(ListViewItem item)
		{
			SignProfile signProfile = new SignProfile();
			signProfile.Name = item.Text;
			signProfile.SignColor = (SignColors)Enum.Parse(typeof(SignColors), item.SubItems[1].Text);
			signProfile.PixelWidth = Int32.Parse(item.SubItems[2].Text);
			signProfile.PixelHeight = Int32.Parse(item.SubItems[3].Text);
			signProfile.FrameRate = Int32.Parse(item.SubItems[4].Text);
			signProfile.Selected = item.Checked;
			signProfile.Tile = TileSizeCollection.Collection.LookupTileSize(item.SubItems[5].Text);
			return signProfile;
		}

		/// <summary>
		/// Takes the editor text as it stands, without trimming the name, and clears the editor
		/// afterwards. Run ValidateProfile(true) before calling this.
		/// </summary>
		private void InsertSignProfile()
		{
			ListViewItem item = this.lvwSignProfiles.Items.Add(this.tbxProfileName.Text);
			item.Selected = true;
			item.SubItems.Add(this.cboSignColor.Text);
			item.SubItems.Add(this.tbxPixelWidth.Text);
			item.SubItems.Add(this.tbxPixelHeight.Text);
			item.SubItems.Add(this.cboFrameRate.Text);
			item.SubItems.Add(cboTileSize.Text);

			ResetEditPanel();
		}

		/// <summary>
		/// If no profiles file exists, it first offers to create the default profile, then checks
		/// again because the user may cancel. Child elements are read in order. When several are
		/// marked selected, the last one gets the check.
		/// </summary>
		public void LoadXmlFile()
		{
			if (!File.Exists(ProfilesPath))
				CreateDefaultProfile();
			if (!File.Exists(ProfilesPath))
				return;
			ListViewItem selectedItem = null;
			string xml = Encryption.FileLoad(ProfilesPath, null);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlElement top = doc.DocumentElement;
			for (XmlElement child = (XmlElement) top.FirstChild; child != null; child = (XmlElement) child.NextSibling)
			{
				SignProfile signProfile = new SignProfile(child);
				ListViewItem item = AddSignProfile(signProfile);
				if (signProfile.Selected)
					selectedItem = item;
			}
			if (selectedItem != null)
				selectedItem.Checked = true;
		}

		/// <summary>
		/// Picks the lowest free number. For example, with "Sign Profile 1" and "Sign Profile 3"
		/// present, the loop stops at n = 2.
		/// </summary>
		private string NewProfileName()
		{
			int n = 1;
			string format = "Sign Profile {0}";
			while (FindProfileName(String.Format(format, n)) != null)
				n += 1;
			return String.Format(format, n);
		}

		/// <summary>
		/// Prefills the editor for a new profile with zero sizes, which ValidateProfile rejects.
		/// Showing btnInsert hides btnUpdate, so the panel commits through Insert.
		/// </summary>
		private void NewSignProfile()
		{
			this.tbxProfileName.Text = NewProfileName();
			this.cboSignColor.SelectedIndex = 0;

			this.pnlEditor.Enabled = true;
			this.tbxPixelHeight.Text = "0";
			this.tbxPixelWidth.Text = "0";
			this.cboFrameRate.SelectedIndex = 0;
			this.cboTileSize.SelectedIndex = 0;
			
			this.btnInsert.Show();

			SetControlStates();
		}

		/// <summary>
		/// Clears the editor and disables it, which re-enables the list and the outer buttons. The
		/// tile combo goes back to the first entry rather than to no selection.
		/// </summary>
		void ResetEditPanel()
		{
			this.tbxProfileName.Text = null;
			this.cboSignColor.SelectedIndex = -1;
			this.tbxPixelHeight.Text = null;
			this.tbxPixelWidth.Text = null;
			this.cboFrameRate.SelectedIndex = -1;
			this.cboTileSize.SelectedIndex = 0;

			this.pnlEditor.Enabled = false;
			this.btnInsert.Hide();

			SetControlStates();
		}

		/// <summary>
		/// Overwrites the selected row in place. Run ValidateProfile(false) before calling this.
		/// </summary>
		void SaveSignProfile()
		{
			ListViewItem item = this.lvwSignProfiles.SelectedItems[0];
			item.Text = this.tbxProfileName.Text;
			item.SubItems[1].Text = this.cboSignColor.Text;
			item.SubItems[2].Text = this.tbxPixelWidth.Text;
			item.SubItems[3].Text = this.tbxPixelHeight.Text;
			item.SubItems[4].Text = this.cboFrameRate.Text;
			item.SubItems[5].Text = cboTileSize.Text;

			ResetEditPanel();
		}

		/// <summary>
		/// While the editor is enabled, all five outer buttons stay disabled. OK and Cancel
		/// therefore need Update, Insert or Reset first. Delete also needs a selection and more
		/// than one row.
		/// </summary>
		void SetControlStates()
		{
			bool editState = false;
			bool newState = false;
			bool deleteState = false;
			bool okState = false;
			bool cancelState = false;

			if (!pnlEditor.Enabled)
			{
				editState = (lvwSignProfiles.SelectedItems.Count > 0);
				newState = true;
				deleteState = (editState == true && lvwSignProfiles.Items.Count > 1);
				okState = true;
				cancelState = true;
			}

			this.btnEdit.Enabled = editState;
			this.btnNew.Enabled = newState;
			this.btnDelete.Enabled = deleteState;
			this.btnOk.Enabled = okState;
			this.btnCancel.Enabled = cancelState;
		}

		/// <summary>
		/// Keeps one row checked whenever the list is non-empty. It also selects the checked row
		/// when nothing is selected, so Edit is available right after loading or deleting.
		/// </summary>
		void SetSelectedItem()
		{
			if (lvwSignProfiles.Items.Count > 0 &&
				lvwSignProfiles.CheckedItems.Count == 0)
				lvwSignProfiles.Items[0].Checked = true;
			if (lvwSignProfiles.SelectedItems.Count == 0 &&
				lvwSignProfiles.CheckedItems.Count > 0)
				lvwSignProfiles.CheckedItems[0].Selected = true;
		}

		/// <summary>
		/// The name is trimmed and lowercased before comparison. On insert, any match counts as a
		/// duplicate. On update, a match is allowed only when it is the row being edited. textBox
		/// records which field is being parsed, so a parse exception (empty or out-of-range text)
		/// moves focus to that field. A value of zero is rejected for both width and height.
		/// </summary>
		bool ValidateProfile(bool insert)
		{
			TextBox textBox = null;
			string profileName = this.tbxProfileName.Text.Trim().ToLower();
			if (profileName.Length == 0)
				return Common.ShowErrorMessage(this, "Invalid Profile Name");
			foreach (ListViewItem item in lvwSignProfiles.Items)
			{
				if (item.Text.ToLower() == profileName)
				{
					if (insert || item.Index != lvwSignProfiles.SelectedIndices[0])
						return Common.ShowErrorMessage(this, "Duplicate Profile Name");
				}
			}
			try
			{
				textBox = this.tbxPixelWidth;
				int i = Int32.Parse(textBox.Text);
				if (i == 0)
					return Common.ShowErrorMessage(this, "Invalid Pixel Width");
				textBox = this.tbxPixelHeight;
				i = Int32.Parse(textBox.Text);
				if (i == 0)
					return Common.ShowErrorMessage(this, "Invalid Pixel Height");
				return true;
			}
			catch (Exception ex)
			{
				Common.ShowErrorMessage(this, ex.Message);
			}
			textBox.Focus();
			return false;
		}

		/// <summary>
		/// With a profile given, only that profile is written. With null, every list row is
		/// written. The writer is flushed and the stream rewound to position 0 before reading, or
		/// the text read back would be incomplete or empty.
		/// </summary>
		void WriteXmlFile(SignProfile signProfile)
		{
			MemoryStream stream = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(stream, null);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement("SignProfiles");
			if (signProfile != null)
				signProfile.WriteXmlFile(writer);
			else
			{
				foreach (ListViewItem item in lvwSignProfiles.Items)
				{
					SignProfile profile = GetSignProfile(item);
					profile.WriteXmlFile(writer);
				}
			}
			writer.WriteEndElement();
			writer.Flush();
			StreamReader streamReader = new StreamReader(stream);
			stream.Position = 0;
			string xml = streamReader.ReadToEnd();
			streamReader.Close();
			writer.Close();
			Encryption.FileSave(this.ProfilesPath, xml);
		}

		/// <summary>
		/// Loading comes first so that SetSelectedItem has rows to check, and SetControlStates then
		/// sees the final selection.
		/// </summary>
		private void SignProfiles_Load(object sender, System.EventArgs e)
		{
			LoadXmlFile();
			SetSelectedItem();
			SetControlStates();
		}

		/// <summary>
		/// Saving happens only for DialogResult.OK, which btnOk sets. Cancel discards all changes
		/// made in the dialog.
		/// </summary>
		private void SignProfiles_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				WriteXmlFile(null);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string profileName = this.lvwSignProfiles.SelectedItems[0].Text;
			string message = "Are you sure you want to delete Sign Profile" + Environment.NewLine + Environment.NewLine;
			message += ("\"" + profileName + "\"" + "?");
			if (Common.ShowConfirmMessage(this, message))
				DeleteSignProfile();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			EditSignProfile();
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			if (ValidateProfile(true))
				InsertSignProfile();
		}

		private void btnInsert_VisibleChanged(object sender, System.EventArgs e)
		{
			this.btnUpdate.Visible = !btnInsert.Visible;
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			NewSignProfile();
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			ResetEditPanel();
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if (ValidateProfile(false))
				SaveSignProfile();
		}

		/// <summary>
		/// Makes the check boxes behave like radio buttons. Checking one row unchecks every other
		/// row.
		/// </summary>
		private void lvwSignProfiles_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (busy)
				return;
			busy = true;
			foreach (ListViewItem item in lvwSignProfiles.Items)
				item.Checked = (item == e.Item);
			busy = false;
		}

		private void lvwSignProfiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetControlStates();
		}

		/// <summary>
		/// While the editor is active, the list is disabled so the row being edited stays selected.
		/// </summary>
		private void pnlEditor_EnabledChanged(object sender, EventArgs e)
		{
			this.lvwSignProfiles.Enabled = !pnlEditor.Enabled;
		}

		/// <summary>
		/// Setting Handled suppresses each key that Common.NumericChar rejects in the width and
		/// height boxes.
		/// </summary>
		private void tbxNumberBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			e.Handled = !Common.NumericChar(e.KeyChar);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnInsert and btnUpdate share one location and are toggled by visibility. The frame-rate
		/// combo offers only 30 and 60. The editor panel starts disabled, and OK and Cancel are the
		/// dialog's Accept and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lvwSignProfiles = new System.Windows.Forms.ListView();
			this.hdrProfileName = new System.Windows.Forms.ColumnHeader();
			this.hdrSignColor = new System.Windows.Forms.ColumnHeader();
			this.hdrPixelWidth = new System.Windows.Forms.ColumnHeader();
			this.hdrPixelHeight = new System.Windows.Forms.ColumnHeader();
			this.hdrFrameRate = new System.Windows.Forms.ColumnHeader();
			this.hdrTileSize = new System.Windows.Forms.ColumnHeader();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.pnlEditor = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.cboTileSize = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboFrameRate = new System.Windows.Forms.ComboBox();
			this.tbxPixelHeight = new System.Windows.Forms.TextBox();
			this.tbxPixelWidth = new System.Windows.Forms.TextBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cboSignColor = new System.Windows.Forms.ComboBox();
			this.tbxProfileName = new System.Windows.Forms.TextBox();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.pnlEditor.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(392, 302);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(470, 302);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lvwSignProfiles
			// 
			this.lvwSignProfiles.CheckBoxes = true;
			this.lvwSignProfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrProfileName,
            this.hdrSignColor,
            this.hdrPixelWidth,
            this.hdrPixelHeight,
            this.hdrFrameRate,
            this.hdrTileSize});
			this.lvwSignProfiles.FullRowSelect = true;
			this.lvwSignProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwSignProfiles.HideSelection = false;
			this.lvwSignProfiles.Location = new System.Drawing.Point(12, 12);
			this.lvwSignProfiles.MultiSelect = false;
			this.lvwSignProfiles.Name = "lvwSignProfiles";
			this.lvwSignProfiles.Size = new System.Drawing.Size(595, 217);
			this.lvwSignProfiles.TabIndex = 0;
			this.lvwSignProfiles.UseCompatibleStateImageBehavior = false;
			this.lvwSignProfiles.View = System.Windows.Forms.View.Details;
			this.lvwSignProfiles.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwSignProfiles_ItemChecked);
			this.lvwSignProfiles.SelectedIndexChanged += new System.EventHandler(this.lvwSignProfiles_SelectedIndexChanged);
			// 
			// hdrProfileName
			// 
			this.hdrProfileName.Text = "      Profile Name";
			this.hdrProfileName.Width = 133;
			// 
			// hdrSignColor
			// 
			this.hdrSignColor.Text = "Sign Color";
			this.hdrSignColor.Width = 77;
			// 
			// hdrPixelWidth
			// 
			this.hdrPixelWidth.Text = "Pixel Width";
			this.hdrPixelWidth.Width = 75;
			// 
			// hdrPixelHeight
			// 
			this.hdrPixelHeight.Text = "Pixel Height";
			this.hdrPixelHeight.Width = 75;
			// 
			// hdrFrameRate
			// 
			this.hdrFrameRate.Text = "FPS";
			this.hdrFrameRate.Width = 40;
			// 
			// hdrTileSize
			// 
			this.hdrTileSize.Text = "Tile";
			this.hdrTileSize.Width = 136;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(12, 302);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 1;
			this.btnEdit.Text = "Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(93, 302);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(75, 23);
			this.btnNew.TabIndex = 2;
			this.btnNew.Text = "New";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// pnlEditor
			// 
			this.pnlEditor.Controls.Add(this.label5);
			this.pnlEditor.Controls.Add(this.cboTileSize);
			this.pnlEditor.Controls.Add(this.label6);
			this.pnlEditor.Controls.Add(this.cboFrameRate);
			this.pnlEditor.Controls.Add(this.tbxPixelHeight);
			this.pnlEditor.Controls.Add(this.tbxPixelWidth);
			this.pnlEditor.Controls.Add(this.btnReset);
			this.pnlEditor.Controls.Add(this.label4);
			this.pnlEditor.Controls.Add(this.label3);
			this.pnlEditor.Controls.Add(this.label2);
			this.pnlEditor.Controls.Add(this.label1);
			this.pnlEditor.Controls.Add(this.cboSignColor);
			this.pnlEditor.Controls.Add(this.tbxProfileName);
			this.pnlEditor.Controls.Add(this.btnUpdate);
			this.pnlEditor.Controls.Add(this.btnInsert);
			this.pnlEditor.Enabled = false;
			this.pnlEditor.Location = new System.Drawing.Point(12, 235);
			this.pnlEditor.Name = "pnlEditor";
			this.pnlEditor.Size = new System.Drawing.Size(595, 57);
			this.pnlEditor.TabIndex = 7;
			this.pnlEditor.EnabledChanged += new System.EventHandler(this.pnlEditor_EnabledChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(377, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 13);
			this.label5.TabIndex = 27;
			this.label5.Text = "Tile";
			// 
			// cboTileSize
			// 
			this.cboTileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTileSize.FormattingEnabled = true;
			this.cboTileSize.Location = new System.Drawing.Point(379, 26);
			this.cboTileSize.Name = "cboTileSize";
			this.cboTileSize.Size = new System.Drawing.Size(132, 21);
			this.cboTileSize.TabIndex = 26;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(333, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(27, 13);
			this.label6.TabIndex = 25;
			this.label6.Text = "FPS";
			// 
			// cboFrameRate
			// 
			this.cboFrameRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFrameRate.FormattingEnabled = true;
			this.cboFrameRate.Items.AddRange(new object[] {
            "30",
            "60"});
			this.cboFrameRate.Location = new System.Drawing.Point(335, 26);
			this.cboFrameRate.Name = "cboFrameRate";
			this.cboFrameRate.Size = new System.Drawing.Size(38, 21);
			this.cboFrameRate.TabIndex = 6;
			// 
			// tbxPixelHeight
			// 
			this.tbxPixelHeight.Location = new System.Drawing.Point(272, 26);
			this.tbxPixelHeight.Name = "tbxPixelHeight";
			this.tbxPixelHeight.Size = new System.Drawing.Size(57, 20);
			this.tbxPixelHeight.TabIndex = 3;
			this.tbxPixelHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxNumberBox_KeyPress);
			// 
			// tbxPixelWidth
			// 
			this.tbxPixelWidth.Location = new System.Drawing.Point(209, 25);
			this.tbxPixelWidth.Name = "tbxPixelWidth";
			this.tbxPixelWidth.Size = new System.Drawing.Size(57, 20);
			this.tbxPixelWidth.TabIndex = 2;
			this.tbxPixelWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxNumberBox_KeyPress);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(517, 2);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 23);
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(270, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "Pixel Height";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(208, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Pixel Width";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(124, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Sign Color";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Profile Name";
			// 
			// cboSignColor
			// 
			this.cboSignColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSignColor.FormattingEnabled = true;
			this.cboSignColor.Location = new System.Drawing.Point(126, 25);
			this.cboSignColor.Name = "cboSignColor";
			this.cboSignColor.Size = new System.Drawing.Size(77, 21);
			this.cboSignColor.TabIndex = 1;
			// 
			// tbxProfileName
			// 
			this.tbxProfileName.Location = new System.Drawing.Point(0, 25);
			this.tbxProfileName.Name = "tbxProfileName";
			this.tbxProfileName.Size = new System.Drawing.Size(120, 20);
			this.tbxProfileName.TabIndex = 0;
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(517, 31);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.TabIndex = 5;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(517, 31);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(75, 23);
			this.btnInsert.TabIndex = 23;
			this.btnInsert.Text = "Insert";
			this.btnInsert.UseVisualStyleBackColor = true;
			this.btnInsert.Visible = false;
			this.btnInsert.VisibleChanged += new System.EventHandler(this.btnInsert_VisibleChanged);
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(174, 302);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// SignProfiles
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(619, 334);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.pnlEditor);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.lvwSignProfiles);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SignProfiles";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sign Profiles";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignProfiles_FormClosing);
			this.Load += new System.EventHandler(this.SignProfiles_Load);
			this.pnlEditor.ResumeLayout(false);
			this.pnlEditor.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
