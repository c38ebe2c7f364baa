/*
 * Runs a modal dialog for editing a list of named colors. The entries are copied from a combo box
 * into a tree view. The user adjusts a working color with RGB track bars or with one-percent
 * luminance steps, and can insert, modify, rename or delete entries. The working color lives in
 * the preview panel's BackColor and is mirrored in an HSLColor, which the luminance steps use.
 * Selecting a node reloads the working color from that node. Closing with OK writes every node's
 * UserColor as XML and passes it to Encryption.FileSave. ColorNames must be set, as LoadUserColors
 * does, before any insert or rename, because DuplicateName loops over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace SolviTra
{
	/// <summary>
	/// Summary description for CreateColors.
	/// </summary>
	public class CreateColors : System.Windows.Forms.Form
	{
	
		/// <summary>
		/// Reentrancy guard for GetColorValues and SetColorValues; while it is true, either method
		/// returns at once, so neither can run nested inside the other.
		/// </summary>
		private bool				m_GetSetColor;
		/// <summary>
		/// HSL copy of the working color. It is rebuilt whenever the color comes from the sliders
		/// or from SetInitalColor, so a luminance step always starts from the color on screen.
		/// </summary>
		private HSLColor			hslColor;
		/// <summary>
		/// Extra names that DuplicateName rejects, compared case-insensitively, besides the names
		/// already in the tree.
		/// </summary>
		private string[]			m_ColorNames;
		/// <summary>
		/// The color Reset returns to. Only a non-empty color passed to SetInitalColor replaces it,
		/// with alpha forced to 255.
		/// </summary>
		private System.Drawing.Color	m_InitialColor;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel stlColorValue;
		private System.Windows.Forms.ToolStripStatusLabel stlColorValueR;
		private System.Windows.Forms.ToolStripStatusLabel stlColorValueG;
		private System.Windows.Forms.ToolStripStatusLabel stlColorValueB;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TrackBar tkbColorR;
		private System.Windows.Forms.TrackBar tkbColorG;
		private System.Windows.Forms.TrackBar tkbColorB;
		private System.Windows.Forms.Button btnDarken;
		private System.Windows.Forms.Button btnLighten;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Panel pnlUserColor;
		private System.Windows.Forms.ToolStripStatusLabel stlLuminance;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TreeView tvwUserColors;
		private System.Windows.Forms.ImageList imlUserColors;
		private System.Windows.Forms.Timer tmrUserColors;

		#region Constructor
		//***************************************************************
		// public Constructor
		//***************************************************************
		public CreateColors()
		{
			InitializeComponent();
		}
		#endregion

		#region Public Properties
		// ************************************************************
		// public Properties
		// ************************************************************
		public String[] ColorNames
		{
			get {return m_ColorNames;}
			set {m_ColorNames = value;}
		}
		#endregion

		#region Private Properties
		// ************************************************************
		// private Properties
		// ************************************************************
		private Color	CurrentColor
		{
			// Setting this raises the panel's BackColorChanged event, which is what refreshes the
			// status line after slider moves.
			get {return pnlUserColor.BackColor;}
			set {pnlUserColor.BackColor = value;}
		}
		private Color InitialColor
		{
			get {return m_InitialColor;}
			set {m_InitialColor = value;}
		}
		public int SelectedIndex
		{
			// The getter needs a selected node; the setter indexes the top-level nodes only.
			get {return tvwUserColors.SelectedNode.Index;}
			set {tvwUserColors.SelectedNode = tvwUserColors.Nodes[value];}
		}
		#endregion

		#region Private Methods
		// ************************************************************
		//
		// private methods
		//
		// ************************************************************
		private TreeNode AddUserColor(Color color, string name)
		{
			// The node's Name key equals its text so that Nodes.Find in DuplicateName can locate
			// it. Its Tag holds the UserColor that selection, Modify and WriteXmlFile read.
			UserColor nc = new UserColor(color);
			nc.Name = name;
			TreeNode node = tvwUserColors.Nodes.Add(name, name);
			node.Tag = nc;
			node.ImageIndex = AddColorImage(color);
			node.SelectedImageIndex = node.ImageIndex;
			return node;
		}
		private int AddColorImage(Color color)
		{
			// The new swatch's index is the count before Add; with 3 images it lands at index 3.
			// Images are only ever appended, so a modified color gets a fresh swatch.
			int index = imlUserColors.Images.Count;
			Bitmap bitmap = new Bitmap(16,16);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(color);
			// Width-1 and height-1 keep the one-pixel black border inside the 16x16 bitmap, at
			// pixels 0 to 15.
			Rectangle rect = new Rectangle(0,0,bitmap.Width-1,bitmap.Height-1);
			graphics.DrawRectangle(Pens.Black,rect);
			graphics.Dispose();
			imlUserColors.Images.Add(bitmap);
			return index;
		}
		private void AdjustLuminance(double incr)
		{
			// Each click moves L by 0.01 on its 0 to 1 scale. The result is converted back to RGB,
			// then sliders, status line and buttons are refreshed.
			hslColor.L += incr;
			CurrentColor = hslColor.Color;
			GetColorValues();
			SetControlStates();
		}
		private bool DuplicateName(String name, TreeNode ignore)
		//********************************************************
		// rudimentary attempt to test for duplicate color names
		//********************************************************
		{
			bool isDuplicate = false;
			// Both sides are lower-cased, so "Red" and "red" count as the same name.
			foreach (String s in ColorNames)
			{
				if (s.ToLower() == name.ToLower()) 
				{
					isDuplicate = true;
					break;
				}
			}
			if (!isDuplicate)
			{
				// Only the first top-level match is checked. Passing the renamed node as ignore
				// lets it keep its own name.
				TreeNode[] nodes = tvwUserColors.Nodes.Find(name,false);
				if (nodes.Length > 0)
				{
					TreeNode node = nodes[0];
					if (node != ignore) { isDuplicate = true; }
				}
			}
			// The error is shown here, so callers only need to cancel their action.
			if (isDuplicate)
			{
				Common.ShowErrorMessage(this,"Color Name \"" + name + "\" already exists");
				return true;
			}
			return false;
		}
		// ************************************************************
		//
		// GetColorValues
		//	get current color values into controls, and status line
		//
		// ************************************************************
		private void GetColorValues()
		{
			if (m_GetSetColor) {return;}
			m_GetSetColor = true;
			// The track bars run from 0 to 255, which matches the byte range of each channel.
			tkbColorR.Value = (int)CurrentColor.R;
			tkbColorG.Value = (int)CurrentColor.G;
			tkbColorB.Value = (int)CurrentColor.B;
			SetStatusLine();
			SetControlStates();
			m_GetSetColor = false;
		}
		public void LoadUserColors(ComboBox comboBox, string[] colorNames)
		{
			ColorNames = colorNames;
			// Every combo box item is cast to UserColor by the foreach.
			foreach(UserColor c in comboBox.Items) { AddUserColor(c.Color,c.Name);}				
			tvwUserColors.Sort();
		}
		
		// ************************************************************
		//
		// SetColorValues
		//	get current color values from controls, and status line
		//
		// ************************************************************
		private void SetColorValues()
		{
			if (m_GetSetColor) {return;}
			m_GetSetColor = true;
			int r = tkbColorR.Value;
			int g = tkbColorG.Value;
			int b = tkbColorB.Value;
			// The alpha is forced to 255, and hslColor is rebuilt so that later Darken and Lighten
			// steps start from the slider color. The status line updates through the panel's
			// BackColorChanged event, not here.
			Color c1 = System.Drawing.Color.FromArgb(r,g,b);
			CurrentColor = System.Drawing.Color.FromArgb(255,c1);
			hslColor = new HSLColor(CurrentColor);
			m_GetSetColor = false;
		}
		// ************************************************************
		//
		// public SetControlStates
		//	set the state of the various buttons
		//
		// ************************************************************
		public void SetControlStates()
		{
			// Modify, Delete, Rename and Ok all need a selected node.
			bool enabled = (tvwUserColors.SelectedNode != null);
			btnModify.Enabled		= enabled;
			btnDelete.Enabled		= enabled;
			btnRename.Enabled		= enabled;
			// GetBrightness ranges from 0 to 1, so black (0) disables Darken and white (1)
			// disables Lighten.
			btnDarken.Enabled		= (CurrentColor.GetBrightness() > 0);
			btnLighten.Enabled		= (CurrentColor.GetBrightness() < 1);
			btnOk.Enabled			= enabled;
		}
		public void SetInitalColor(Color color)
		//*******************************************
		// SetInitalColor
		//*******************************************
		{
			// Color.Empty, which Reset passes, keeps the previous InitialColor, so Reset goes back
			// to the last color loaded by selection or Modify.
			if (color != Color.Empty) {InitialColor = Color.FromArgb(255,color);}
			hslColor = new HSLColor(InitialColor);
			CurrentColor = InitialColor;
			GetColorValues();
		}
		// ************************************************************
		//
		// SetStatusLine
		//	put current color values in a status line type control
		//
		// ************************************************************
		private void SetStatusLine()
		{
			stlColorValue.Text = Common.HexColorName(CurrentColor);
			stlColorValueR.Text = "R = " + CurrentColor.R.ToString();
			stlColorValueG.Text = "G = " + CurrentColor.G.ToString();
			stlColorValueB.Text = "B = " + CurrentColor.B.ToString();
			// Brightness is scaled to a percentage, so 0.504 becomes "Lum = 50%".
			int lum = (int)Math.Round(CurrentColor.GetBrightness()*100);
			stlLuminance.Text = "Lum = " + lum.ToString() + "%";
		}
		// ************************************************************
		//
		// UserColorDelete
		//	
		// ************************************************************
		private void UserColorDelete()
		{
			TreeNode node = tvwUserColors.SelectedNode;
			string prompt = "Delete User Color \"" + node.Text + "\"?";
			if (Common.ShowConfirmMessage(this,prompt))
			{
				// After removal, the same index points at the following node; if the last node was
				// removed, the index is clamped. Deleting index 4 of 5 selects index 3. An empty
				// list gives -1, and the working color falls back to white.
				int index = node.Index;
				node.Remove();
				if (index >= tvwUserColors.Nodes.Count) { index = tvwUserColors.Nodes.Count - 1; }
				if (index >= 0)
				{
					node = tvwUserColors.Nodes[index];
					tvwUserColors.SelectedNode = node;
				}
				else
				{
					SetInitalColor(Color.White);
					SetControlStates();
				}
			}
		}
		// ************************************************************
		//
		// UserColorInsert
		//	
		// ************************************************************
		private void UserColorInsert()
		{
			InputPrompt prompt = new InputPrompt("Enter new color name", true);
			// The proposed name is the hex form of the working color.
			prompt.Input = Common.HexColorName(CurrentColor);
			DialogResult result = prompt.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				string name = prompt.Input;
				if (!DuplicateName(name, null))
				{
					TreeNode node = AddUserColor(CurrentColor,name);
					// The list is sorted before selecting, and selecting fires AfterSelect, which
					// loads the new node's color.
					tvwUserColors.Sort();
					tvwUserColors.SelectedNode = node;
				}
			}
		}
		// ************************************************************
		//
		// UserColorModify
		//	
		// ************************************************************
		private void UserColorModify()
		{
			TreeNode node = tvwUserColors.SelectedNode;
			UserColor nc = (UserColor)node.Tag;
			string prompt = "Change \"" + nc.Name + "\" to Adjusted Color Value?";
			if (Common.ShowConfirmMessage(this,prompt))
			{
				// The UserColor in the node's Tag is changed in place. SetInitalColor then makes
				// this color the new Reset target.
				nc.Color = pnlUserColor.BackColor;
				node.ImageIndex = AddColorImage(nc.Color);
				node.SelectedImageIndex = node.ImageIndex;
				SetInitalColor(nc.Color);
			}
		}
		// ************************************************************
		//
		// UserColorRename
		//	
		// ************************************************************
		private void UserColorRename()
		{
			// Label editing is enabled only for this rename; AfterLabelEdit switches it off again.
			tvwUserColors.LabelEdit = true;
			TreeNode node = tvwUserColors.SelectedNode;
			node.BeginEdit();
		}
		#endregion

		#region File Methods
		// ************************************************************
		//
		// File Methods
		//
		// ************************************************************
		private void WriteXmlFile()
		{
			string fileName = Common.DatabasePath("Program","UserColors.csx");
			// The XML is built in memory; after Flush, the stream is rewound to position 0 so the
			// reader sees the whole document, which is then saved as a string.
			MemoryStream stream = new MemoryStream();
			XmlTextWriter xmlW  = new XmlTextWriter(stream,null);
			xmlW.Formatting = System.Xml.Formatting.Indented;

			xmlW.WriteStartElement("UserColors");
			UserColor nc;
			foreach (TreeNode node in tvwUserColors.Nodes)
			{
				nc = (UserColor)node.Tag;
				nc.WriteXmlFile(xmlW);
			}
			xmlW.WriteEndElement();
			xmlW.Flush();

			StreamReader reader = new StreamReader(stream);
			stream.Position = 0;
			String xml = reader.ReadToEnd();
			reader.Close();
			xmlW.Close();
			Encryption.FileSave(fileName,xml);
		}
		#endregion
		
		private void CreateColors_Load(object sender, System.EventArgs e)
		{
			SetControlStates();
		}
		private void CreateColors_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Edits are saved only when the dialog closes with OK. A save error is reported, but
			// the close still goes ahead because e.Cancel is never set.
			if (DialogResult == DialogResult.OK)
			{
				try { WriteXmlFile(); }
				catch (Exception error)
				{
					String s = "Error occured saving User Defined Colors\r\n\r\n";
					Common.ShowErrorMessage(this,s + error.Message);
				}
			}
		}
		private void btnDarken_Click(object sender, System.EventArgs e)
		{
			AdjustLuminance(-0.01);
		}
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			UserColorDelete();
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			UserColorInsert();
		}

		private void btnLighten_Click(object sender, System.EventArgs e)
		{
			AdjustLuminance(0.01);
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			UserColorModify();
		}

		private void btnRename_Click(object sender, System.EventArgs e)
		{
			UserColorRename();
		}
		
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			SetInitalColor(Color.Empty);
		}

		private void pnlUserColor_BackColorChanged(object sender, System.EventArgs e)
		{
			SetStatusLine();
		}

		private void tkbColor_Scroll(object sender, System.EventArgs e)
		{
			SetColorValues();
		}
		private void tmrUserColors_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so it acts once per rename. Sorting here, outside the
			// label-edit handler, also restores the selection to the renamed node.
			tmrUserColors.Stop();
			TreeNode node = tvwUserColors.SelectedNode;
			tvwUserColors.Sort();
			tvwUserColors.SelectedNode = node;

		}
		private void tvwUserColors_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			tvwUserColors.LabelEdit = false;

			// Label is null when the user cancels the edit or leaves the text unchanged.
			if (e.Label == null) return;
			if (e.CancelEdit) return;
				
			string name = e.Label.Trim();
			// A name that is blank after trimming, or that belongs to another node or is in
			// ColorNames, cancels the edit and keeps the old label.
			if (name == "") {e.CancelEdit = true;}
			if (DuplicateName(name,e.Node)) {e.CancelEdit = true;} 
			if (e.CancelEdit) return;

			// The text, the Name key and the UserColor name are all updated, so later Find lookups
			// and the saved XML use the new name.
			e.Node.Text = name;
			e.Node.Name = name;
			UserColor nc = (UserColor)e.Node.Tag;
			nc.Name = name;
			tmrUserColors.Start();
		}

		private void tvwUserColors_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// With no selection, the working color resets to white.
			if (tvwUserColors.SelectedNode == null)
			{
				SetInitalColor(Color.White);
			}
			else
			{
				UserColor nc = (UserColor)tvwUserColors.SelectedNode.Tag;
				SetInitalColor(nc.Color);
			}
			SetControlStates();
		}
		#region Dispose Method
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing components releases the image list and the timer created with it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Lays out the dialog. All three track bars share one Scroll handler, and the Ok and
		/// Cancel buttons close the form by their DialogResult values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.stlColorValue = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlColorValueR = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlColorValueG = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlColorValueB = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlLuminance = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.tkbColorR = new System.Windows.Forms.TrackBar();
			this.tkbColorG = new System.Windows.Forms.TrackBar();
			this.tkbColorB = new System.Windows.Forms.TrackBar();
			this.btnDarken = new System.Windows.Forms.Button();
			this.btnLighten = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.pnlUserColor = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.tvwUserColors = new System.Windows.Forms.TreeView();
			this.imlUserColors = new System.Windows.Forms.ImageList(this.components);
			this.tmrUserColors = new System.Windows.Forms.Timer(this.components);
			this.statusStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorG)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorB)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "User Defined Color List";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlColorValue,
            this.stlColorValueR,
            this.stlColorValueG,
            this.stlColorValueB,
            this.stlLuminance});
			this.statusStrip.Location = new System.Drawing.Point(0, 424);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(632, 22);
			this.statusStrip.TabIndex = 44;
			this.statusStrip.Text = "statusStrip1";
			// 
			// stlColorValue
			// 
			this.stlColorValue.AutoSize = false;
			this.stlColorValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.stlColorValue.Name = "stlColorValue";
			this.stlColorValue.Size = new System.Drawing.Size(60, 17);
			this.stlColorValue.Text = "#FFFFFF";
			// 
			// stlColorValueR
			// 
			this.stlColorValueR.AutoSize = false;
			this.stlColorValueR.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.stlColorValueR.Name = "stlColorValueR";
			this.stlColorValueR.Size = new System.Drawing.Size(60, 17);
			this.stlColorValueR.Text = "R = 255";
			// 
			// stlColorValueG
			// 
			this.stlColorValueG.AutoSize = false;
			this.stlColorValueG.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.stlColorValueG.Name = "stlColorValueG";
			this.stlColorValueG.Size = new System.Drawing.Size(60, 17);
			this.stlColorValueG.Text = "G = 255";
			// 
			// stlColorValueB
			// 
			this.stlColorValueB.AutoSize = false;
			this.stlColorValueB.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.stlColorValueB.Name = "stlColorValueB";
			this.stlColorValueB.Size = new System.Drawing.Size(60, 17);
			this.stlColorValueB.Text = "B = 255";
			// 
			// stlLuminance
			// 
			this.stlLuminance.AutoSize = false;
			this.stlLuminance.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.stlLuminance.Name = "stlLuminance";
			this.stlLuminance.Size = new System.Drawing.Size(80, 17);
			this.stlLuminance.Text = "Lum = 100%";
			// 
			// btnModify
			// 
			this.btnModify.Location = new System.Drawing.Point(202, 169);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(100, 23);
			this.btnModify.TabIndex = 46;
			this.btnModify.Text = "Modify Selected";
			this.btnModify.UseVisualStyleBackColor = true;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(202, 131);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(100, 23);
			this.btnInsert.TabIndex = 47;
			this.btnInsert.Text = "Insert This Color";
			this.btnInsert.UseVisualStyleBackColor = true;
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(202, 198);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(100, 23);
			this.btnDelete.TabIndex = 48;
			this.btnDelete.Text = "Delete Selected";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(202, 227);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(100, 23);
			this.btnRename.TabIndex = 49;
			this.btnRename.Text = "Rename Selected";
			this.btnRename.UseVisualStyleBackColor = true;
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(545, 398);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 51;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(464, 398);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 50;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// tkbColorR
			// 
			this.tkbColorR.AutoSize = false;
			this.tkbColorR.BackColor = System.Drawing.Color.Red;
			this.tkbColorR.Location = new System.Drawing.Point(12, 272);
			this.tkbColorR.Maximum = 255;
			this.tkbColorR.Name = "tkbColorR";
			this.tkbColorR.Size = new System.Drawing.Size(608, 28);
			this.tkbColorR.TabIndex = 52;
			this.tkbColorR.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tkbColorR.Scroll += new System.EventHandler(this.tkbColor_Scroll);
			// 
			// tkbColorG
			// 
			this.tkbColorG.AutoSize = false;
			this.tkbColorG.BackColor = System.Drawing.Color.Lime;
			this.tkbColorG.Location = new System.Drawing.Point(12, 312);
			this.tkbColorG.Maximum = 255;
			this.tkbColorG.Name = "tkbColorG";
			this.tkbColorG.Size = new System.Drawing.Size(608, 28);
			this.tkbColorG.TabIndex = 53;
			this.tkbColorG.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tkbColorG.Scroll += new System.EventHandler(this.tkbColor_Scroll);
			// 
			// tkbColorB
			// 
			this.tkbColorB.AutoSize = false;
			this.tkbColorB.BackColor = System.Drawing.Color.Blue;
			this.tkbColorB.Location = new System.Drawing.Point(12, 352);
			this.tkbColorB.Maximum = 255;
			this.tkbColorB.Name = "tkbColorB";
			this.tkbColorB.Size = new System.Drawing.Size(608, 28);
			this.tkbColorB.TabIndex = 54;
			this.tkbColorB.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tkbColorB.Scroll += new System.EventHandler(this.tkbColor_Scroll);
			// 
			// btnDarken
			// 
			this.btnDarken.Location = new System.Drawing.Point(12, 398);
			this.btnDarken.Name = "btnDarken";
			this.btnDarken.Size = new System.Drawing.Size(75, 23);
			this.btnDarken.TabIndex = 55;
			this.btnDarken.Text = "Darken";
			this.btnDarken.UseVisualStyleBackColor = true;
			this.btnDarken.Click += new System.EventHandler(this.btnDarken_Click);
			// 
			// btnLighten
			// 
			this.btnLighten.Location = new System.Drawing.Point(93, 398);
			this.btnLighten.Name = "btnLighten";
			this.btnLighten.Size = new System.Drawing.Size(75, 23);
			this.btnLighten.TabIndex = 56;
			this.btnLighten.Text = "Lighten";
			this.btnLighten.UseVisualStyleBackColor = true;
			this.btnLighten.Click += new System.EventHandler(this.btnLighten_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(174, 398);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 23);
			this.btnReset.TabIndex = 57;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// pnlUserColor
			// 
			this.pnlUserColor.BackColor = System.Drawing.Color.White;
			this.pnlUserColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlUserColor.Location = new System.Drawing.Point(202, 25);
			this.pnlUserColor.Name = "pnlUserColor";
			this.pnlUserColor.Size = new System.Drawing.Size(100, 100);
			this.pnlUserColor.TabIndex = 58;
			this.pnlUserColor.BackColorChanged += new System.EventHandler(this.pnlUserColor_BackColorChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(199, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(105, 13);
			this.label2.TabIndex = 59;
			this.label2.Text = "Adjusted Color Value";
			// 
			// tvwUserColors
			// 
			this.tvwUserColors.HideSelection = false;
			this.tvwUserColors.ImageIndex = 0;
			this.tvwUserColors.ImageList = this.imlUserColors;
			this.tvwUserColors.ItemHeight = 20;
			this.tvwUserColors.Location = new System.Drawing.Point(12, 25);
			this.tvwUserColors.Name = "tvwUserColors";
			this.tvwUserColors.SelectedImageIndex = 0;
			this.tvwUserColors.ShowLines = false;
			this.tvwUserColors.Size = new System.Drawing.Size(173, 225);
			this.tvwUserColors.TabIndex = 60;
			this.tvwUserColors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvwUserColors_AfterLabelEdit);
			this.tvwUserColors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwUserColors_AfterSelect);
			// 
			// imlUserColors
			// 
			this.imlUserColors.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imlUserColors.ImageSize = new System.Drawing.Size(16, 16);
			this.imlUserColors.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tmrUserColors
			// 
			this.tmrUserColors.Tick += new System.EventHandler(this.tmrUserColors_Tick);
			// 
			// CreateColors
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.tvwUserColors);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pnlUserColor);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnLighten);
			this.Controls.Add(this.btnDarken);
			this.Controls.Add(this.tkbColorB);
			this.Controls.Add(this.tkbColorG);
			this.Controls.Add(this.tkbColorR);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateColors";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create / Edit User Defined Colors";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateColors_FormClosing);
			this.Load += new System.EventHandler(this.CreateColors_Load);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorG)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tkbColorB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
