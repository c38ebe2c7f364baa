/*
 * Lists the installed font families, previews the selected one both as text in its real font and
 * as a bitmap rendering scaled up four times, and on Import builds a BitmapFont for the chosen
 * family. Load fills the size list and the font list while m_Initializing holds back the change
 * handlers, then selects the first font, which runs SetBitmapFont, SetBitmapStyle, SetViewerFont
 * and DrawFontChars in that order. Size and style changes rerun only part of that chain. Closing
 * with OK asks before replacing an existing font folder, then imports with a progress bar that
 * moves once per size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Text;

namespace SolviTra
{
	public partial class ImportFonts : Form
	{
		#region Class Methods

		public ImportFonts()
		{
			InitializeComponent();
		}

		#endregion

		#region Instance Members

		private bool m_Initializing = false;
		private BitmapFont m_BitmapFont = null;
		private string m_ImportName = "";
		private string m_CaptionText = "";

		private bool cboFontSize_SelectedIndexChanged_busy = false;
		private bool lbxFontNames_SelectedIndexChanged_busy = false;

		#endregion

		#region Instance Properties

		private BitmapFont BitmapFont
		{
			get { return m_BitmapFont; }
			set { m_BitmapFont = value; }
		}

		public string ImportName
		{
			get { return m_ImportName; }
			set { m_ImportName = value; }
		}

		#endregion

		#region Instance Methods

		/// <summary>
		/// Width is the sum of each glyph width plus one pixel of spacing, plus one, plus a
		/// two-pixel border; two glyphs 5 wide give W = 6 + 6 + 1 = 13, a 15-pixel-wide bitmap and
		/// a 60-pixel-wide picture. Scrolling is reset so the new image is shown from its origin.
		/// </summary>
		private void DrawFontChars()
		{
			int X;
			int W = 0;
			int Y;
			int H;
			FontStyle S = SelectedStyle();
			Bitmap B;
			Graphics G;

			BitmapFont.ColorValue = new ColorValue(0x00FFFFFF);
			pnlDisplay.HorizontalScroll.Value = 0;
			pnlDisplay.VerticalScroll.Value = 0;

			foreach (char c in tbxFontView.Text)
			{
				W += BitmapFont.GetBitmapWidth(c, S) + 1;
			}
			W++;

			H = BitmapFont.GetBitmapHeight(S);
			B = new Bitmap(W + 2, H + 2);
			G = Graphics.FromImage(B);
			G.Clear(Color.Black);
			Y = 1;
			X = 1;
			// Starts at 1 to skip the border column; DrawChar's returned advance plus one gap must
			// match the widths summed above, or glyphs run past the bitmap's edge.
			foreach (char c in tbxFontView.Text)
			{
				X += BitmapFont.DrawChar(G, c, X, Y, S) + 1;
			}
			G.Dispose();

			// Resizing fires pbxFontChars_SizeChanged, which grows the panel inside the scrolling
			// pnlDisplay.
			pbxFontChars.Width = B.Width * 4;
			pbxFontChars.Height = B.Height * 4;
			// The old image is disposed before it is replaced, so each redraw frees the previous
			// bitmap.
			if (pbxFontChars.Image != null)
			{
				pbxFontChars.Image.Dispose();
			}
			pbxFontChars.Image = new Bitmap(pbxFontChars.Width, pbxFontChars.Height);
			BitmapArray C1 = new BitmapArray(B);
			B.Dispose();
			C1.DrawScaled(pbxFontChars.Image as Bitmap, true);
			pbxFontChars.Refresh();
		}

		/// <summary>
		/// Uses a new BitmapFont, not the preview one; each Imported event moves the progress bar
		/// through the size range.
		/// </summary>
		public void ImportFont()
		{
			FontFamily fontFamily = lbxFontNames.SelectedItem as FontFamily;
			BitmapFont bitmapFont = new BitmapFont();

			bitmapFont.Imported += bitmapFont_Imported;
			pgbImportAll.Minimum = (int)BitmapFont.FontSizeMin;
			pgbImportAll.Maximum = (int)BitmapFont.FontSizeMax;
			pgbImportAll.Value = pgbImportAll.Minimum;
			pgbImportAll.Show();
			Graphics G = CreateGraphics();
			bitmapFont.Import(G, fontFamily);
			G.Dispose();
		}

		private void bitmapFont_Imported(object sender, EventArgs e)
		{
			BitmapFont BitmapFont = sender as BitmapFont;
			pgbImportAll.Value = (int)BitmapFont.FontSize;
			// DoEvents lets the progress bar repaint while the form is disabled during the import.
			Application.DoEvents();
		}

		private void LoadFontList()
		{
			InstalledFontCollection ifc = new InstalledFontCollection();
			FontFamily[] ff = ifc.Families;

			foreach (FontFamily c in ff)
			{
				lbxFontNames.Items.Add(c);
			}
		}

		/// <summary>
		/// Both sets both flags, giving Bold | Italic.
		/// </summary>
		private FontStyle SelectedStyle()
		{
			FontStyle FontStyle = FontStyle.Regular;

			if (rbnStyleBold.Checked || rbnStyleBoth.Checked)
			{
				FontStyle |= FontStyle.Bold;
			}
			if (rbnStyleItalic.Checked || rbnStyleBoth.Checked)
			{
				FontStyle |= FontStyle.Italic;
			}

			return FontStyle;
		}

		private void SetBitmapFont()
		{
			Graphics G = CreateGraphics();
			FontFamily FF = lbxFontNames.SelectedItem as FontFamily;
			float FS = (float)cboFontSize.SelectedItem;

			BitmapFont = new BitmapFont(G, FF, FS);
			this.Text = m_CaptionText + " - " + FF.Name;
			G.Dispose();
		}

		/// <summary>
		/// Enables only the styles the font supports and checks the first enabled one in the order
		/// Normal, Italic, Bold, Both; checking it fires rbnFontStyle_CheckedChanged, which
		/// redraws.
		/// </summary>
		private void SetBitmapStyle()
		{
			rbnStyleNormal.Enabled = BitmapFont.IsValidStyle(FontStyle.Regular);
			rbnStyleBold.Enabled = BitmapFont.IsValidStyle(FontStyle.Bold);
			rbnStyleItalic.Enabled = BitmapFont.IsValidStyle(FontStyle.Italic);
			rbnStyleBoth.Enabled = BitmapFont.IsValidStyle(FontStyle.Bold | FontStyle.Italic);

			foreach (RadioButton B in new RadioButton[] { rbnStyleNormal, rbnStyleItalic, rbnStyleBold, rbnStyleBoth })
			{
				if (B.Enabled)
				{
					B.Checked = true;
					break;
				}
			}
		}

		private void SetViewerFont()
		{
			FontFamily FF = lbxFontNames.SelectedItem as FontFamily;
			FontStyle FS = SelectedStyle();
			tbxFontView.Font = new Font(FF, tbxFontView.Font.Size, FS);
			tbxFontView.Refresh();
		}

		#endregion

		#region Control Events

		/// <summary>
		/// The first index change runs the full update once, after the flag is cleared; this needs
		/// at least one installed family.
		/// </summary>
		private void ImportFonts_Load(object sender, EventArgs e)
		{
			m_Initializing = true;
			m_CaptionText = this.Text;
			for (float i = BitmapFont.FontSizeMin; i <= BitmapFont.FontSizeMax; i++)
			{
				cboFontSize.Items.Add(i);
			}
			cboFontSize.SelectedIndex = 0;
			LoadFontList();
			m_Initializing = false;
			lbxFontNames.SelectedIndex = 0;
		}

		/// <summary>
		/// Declining the replace prompt sets e.Cancel so the dialog stays open; a failed import
		/// sets DialogResult to Cancel so the caller does not treat it as imported.
		/// </summary>
		private void ImportFonts_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				string p = Common.DatabasePath("FontFiles", ImportName);
				if (Directory.Exists(p))
				{
					string s = string.Format("Replace all existing \"{0}\" font files?", ImportName);

					if (!Common.ShowConfirmMessage(this, s))
					{
						e.Cancel = true;
						return;
					}
				}
				try
				{
					this.Enabled = false;
					this.Cursor = Cursors.WaitCursor;
					ImportFont();
				}
				catch (Exception ex)
				{
					string s = "Error - Unable to import \"" + ImportName + "\"";
					Common.ShowErrorMessage(this, s + "\r\n\r\n" + ex.Message);
					DialogResult = DialogResult.Cancel;
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// The size handler disables these buttons at either end, which keeps the index in range.
		/// </summary>
		private void btnFontDown_Click(object sender, EventArgs e)
		{
			cboFontSize.SelectedIndex--;
		}

		private void btnFontUp_Click(object sender, EventArgs e)
		{
			cboFontSize.SelectedIndex++;
		}

		private void cboFontSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The busy flag stops the handler from running again while it is already running.
			if (cboFontSize_SelectedIndexChanged_busy)
			{
				return;
			}
			cboFontSize_SelectedIndexChanged_busy = true;

			btnFontUp.Enabled = cboFontSize.SelectedIndex < (cboFontSize.Items.Count - 1);
			btnFontDown.Enabled = cboFontSize.SelectedIndex > 0;
			if (!m_Initializing)
			{
				SetBitmapFont();
				DrawFontChars();
			}

			cboFontSize_SelectedIndexChanged_busy = false;
		}

		private void lbxFontNames_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lbxFontNames_SelectedIndexChanged_busy)
			{
				return;
			}
			lbxFontNames_SelectedIndexChanged_busy = true;

			if (!m_Initializing)
			{
				ImportName = lbxFontNames.Text;
				SetBitmapFont();
				SetBitmapStyle();
				SetViewerFont();
				DrawFontChars();
			}

			lbxFontNames_SelectedIndexChanged_busy = false;
		}

		private void pbxFontChars_SizeChanged(object sender, EventArgs e)
		{
			// Eight pixels larger, matching the picture box's 4-pixel offset on each side.
			pnlFontChars.Size = new Size(pbxFontChars.Width + 8, pbxFontChars.Height + 8);
		}

		private void rbnFontStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_Initializing)
			{
				SetViewerFont();
				DrawFontChars();
			}
		}


		#endregion
	}
}
