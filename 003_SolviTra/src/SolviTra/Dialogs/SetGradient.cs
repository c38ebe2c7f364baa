/*
 * A dialog for editing a layer's gradient fill. On load it keeps the message layer's current
 * content as SavedContent, builds an editable ContentGrad from it, and copies that gradient's
 * repeat, rotation and up to four colors into the controls. Each user change writes the controls
 * back into ContentGrad and repaints the preview. Holding Try Gradient puts the gradient on the
 * message layer and releasing it restores the saved content, raising Redraw both times; closing
 * with OK commits the gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolviTra;

namespace SolviTra {
	public partial class SetGradient : Form {
		private Color[] SelectColors;
		ColorValue[] ColorValues;
		ComboBox[] ColorCombos;
		/// <summary>
		/// Re-entry guard shared by GetProperties and SetProperties: setting a combo's
		/// SelectedIndex in GetProperties raises SelectedIndexChanged, which without this flag
		/// would run SetProperties and clear ContentGrad.ColorValues while they are still being
		/// read.
		/// </summary>
		bool GetSetProperties = false;
		ContentGrad m_ContentGrad;
		LayerContent m_SavedContent;

		public SetGradient() {
			InitializeComponent();
		}

		public event EventHandler Redraw;

		public ContentGrad ContentGrad {
			// Built lazily from SavedContent, so SavedContent must be set before first access;
			// edits then go to this copy, not to the saved content.
			get {
				if (m_ContentGrad == null) {
					if (this.SavedContent is ContentGrad) {
						m_ContentGrad = new ContentGrad((ContentGrad) this.SavedContent);
					} else {
						m_ContentGrad = new ContentGrad(this.SavedContent);
					}
				}
				return m_ContentGrad;
			}
			set { m_ContentGrad = value; }
		}

		public LayerContent SavedContent {
			get { return m_SavedContent; }
			set { m_SavedContent = value; }
		}

		private void DrawGradient() {
			if (pbxGradient.Image == null) {
				pbxGradient.Image = new Bitmap(pbxGradient.Width, pbxGradient.Height);
			}
			ContentGrad.Draw((Bitmap) pbxGradient.Image, Phases.Design, 0);
			pbxGradient.Refresh();
		}

		/// <summary>
		/// Linear search by Value; returns the first match, or -1 when the color is not in the
		/// palette.
		/// </summary>
		private int GetColorValueIndex(ColorValue colorValue) {
			for (int c = 0; c < ColorValues.Length; c++) {
				if (ColorValues[c].Value == colorValue.Value) {
					return c;
				}
			}
			return -1;
		}

		private void GetProperties() {
			if (!GetSetProperties) {
				GetSetProperties = true;
				// TrackBar.Value throws outside its Minimum..Maximum, so Repeat must round into
				// 1..20 and the scaled Rotate into 0..35.
				tkbRepeat.Value = (int) Math.Round((double) ContentGrad.Repeat);
				tkbRotate.Value = Common.DivideRounded(ContentGrad.Rotate, 10d);
				for (int x = 0; x < ColorCombos.Length; x++) {
					int y = -1;
					ComboBox combo = ColorCombos[x];
					if (x < ContentGrad.ColorValues.Count) {
						ColorValue cValue = (ColorValue) ContentGrad.ColorValues[x];
						y = GetColorValueIndex(cValue);
					}
					// The first combo has 39 items, so its last item (38) is a real color; the
					// other three have 40, and their last item (39) is drawn as No Color.
					if (y < 0) {
						combo.SelectedIndex = combo.Items.Count - 1;
					} else {
						combo.SelectedIndex = y;
					}
				}
				GetSetProperties = false;
			}
		}

		private void LoadColorValues() {
			// Reads the source list in strides of eight, starting at offsets 0 to 7; index 32 is
			// skipped, leaving 39 entries. The source list needs at least 40 colors.
			SelectColors = SelectColor.ColorList;
			ColorValues = new ColorValue[]{
				new ColorValue(SelectColors[0].ToArgb()),
				new ColorValue(SelectColors[8].ToArgb()),
				new ColorValue(SelectColors[16].ToArgb()),
				new ColorValue(SelectColors[24].ToArgb()),
				new ColorValue(SelectColors[1].ToArgb()),
				new ColorValue(SelectColors[9].ToArgb()),
				new ColorValue(SelectColors[17].ToArgb()),
				new ColorValue(SelectColors[25].ToArgb()),
				new ColorValue(SelectColors[33].ToArgb()),
				new ColorValue(SelectColors[2].ToArgb()),
				new ColorValue(SelectColors[10].ToArgb()),
				new ColorValue(SelectColors[18].ToArgb()),
				new ColorValue(SelectColors[26].ToArgb()),
				new ColorValue(SelectColors[34].ToArgb()),
				new ColorValue(SelectColors[3].ToArgb()),
				new ColorValue(SelectColors[11].ToArgb()),
				new ColorValue(SelectColors[19].ToArgb()),
				new ColorValue(SelectColors[27].ToArgb()),
				new ColorValue(SelectColors[35].ToArgb()),
				new ColorValue(SelectColors[4].ToArgb()),
				new ColorValue(SelectColors[12].ToArgb()),
				new ColorValue(SelectColors[20].ToArgb()),
				new ColorValue(SelectColors[28].ToArgb()),
				new ColorValue(SelectColors[36].ToArgb()),
				new ColorValue(SelectColors[5].ToArgb()),
				new ColorValue(SelectColors[13].ToArgb()),
				new ColorValue(SelectColors[21].ToArgb()),
				new ColorValue(SelectColors[29].ToArgb()),
				new ColorValue(SelectColors[37].ToArgb()),
				new ColorValue(SelectColors[6].ToArgb()),
				new ColorValue(SelectColors[14].ToArgb()),
				new ColorValue(SelectColors[22].ToArgb()),
				new ColorValue(SelectColors[30].ToArgb()),
				new ColorValue(SelectColors[38].ToArgb()),
				new ColorValue(SelectColors[7].ToArgb()),
				new ColorValue(SelectColors[15].ToArgb()),
				new ColorValue(SelectColors[23].ToArgb()),
				new ColorValue(SelectColors[31].ToArgb()),
				new ColorValue(SelectColors[39].ToArgb())
			};
		}

		private void SetProperties() {
			if (!GetSetProperties) {
				GetSetProperties = true;
				ContentGrad.Repeat = tkbRepeat.Value;
				// The track bar counts tens of degrees: a value of 12 stores 120.
				ContentGrad.Rotate = tkbRotate.Value * 10;
				ContentGrad.ColorValues.Clear();
				foreach (ComboBox combo in ColorCombos) {
					int x = combo.SelectedIndex;
					// The No Color item (index 39) fails this test, so the gradient can end up
					// with fewer than four colors.
					if ((0 <= x) && (x < ColorValues.Length)) {
						ContentGrad.ColorValues.Add(ColorValues[x]);
					}
				}
				DrawGradient();
				GetSetProperties = false;
			}
		}

		private void TryNewContent(bool change) {
			if (change) {
				Global.MessageLayer.LayerContent = ContentGrad;
			} else {
				Global.MessageLayer.LayerContent = this.SavedContent;
			}
			if (this.Redraw != null) this.Redraw(this, System.EventArgs.Empty);
		}

		private void SetGradient_Load(object sender, EventArgs e) {
			// The order matters: GetProperties needs both ColorCombos and ColorValues, and
			// ContentGrad needs SavedContent. GetProperties does not repaint, because
			// SetProperties is blocked during it, so DrawGradient runs afterwards.
			ColorCombos = new ComboBox[]{cboColor1, cboColor2, cboColor3, cboColor4};
			this.SavedContent = Global.MessageLayer.LayerContent;
			LoadColorValues();
			GetProperties();
			DrawGradient();
		}

		private void SetGradient_FormClosing(object sender, FormClosingEventArgs e) {
			if (this.DialogResult == DialogResult.OK) {
				Global.MessageLayer.LayerContent = this.ContentGrad;
			}
		}

		private void btnTryGradient_MouseDown(object sender, MouseEventArgs e) {
			this.TryNewContent(true);
		}

		private void btnTryGradient_MouseUp(object sender, MouseEventArgs e) {
			this.TryNewContent(false);
		}

		private void cboColor_DrawItem(object sender, DrawItemEventArgs e) {
			ComboBox combo = (ComboBox) sender;
			if (e.Index >= 0) {
				if (e.Index < ColorValues.Length) {
					Rectangle rect = e.Bounds;
					// The swatch is shrunk because DrawRectangle draws one pixel past the width,
					// and this keeps the outline inside the item bounds.
					rect.Inflate(-1, -1);
					rect.Width = rect.Width - 1;
					ColorValue cValue = ColorValues[e.Index];
					// Forces the swatch to be fully opaque. An index of -1 (no selection) draws
					// nothing.
					Color cc = Color.FromArgb(255, cValue.GetColor());
					SolidBrush brush = new SolidBrush(cc);
					e.Graphics.FillRectangle(brush, rect);
					brush.Dispose();
					e.Graphics.DrawRectangle(Pens.Black, rect);
				} else {
					e.Graphics.DrawString("No Color", Font, Brushes.Black, e.Bounds);
				}
			}
		}

		private void cboColor_SelectedIndexChanged(object sender, EventArgs e) {
			SetProperties();
		}

		private void cbxGamma_CheckedChanged(object sender, EventArgs e) {
			SetProperties();
		}

		private void cbxStretch_CheckedChanged(object sender, EventArgs e) {
			SetProperties();
		}

		private void tkbRepeat_Scroll(object sender, EventArgs e) {
			SetProperties();
		}

		private void tkbRepeat_ValueChanged(object sender, EventArgs e) {
			// ValueChanged also fires when GetProperties sets the value, so the label follows
			// loaded values as well; only Scroll writes back to the gradient.
			lblRepeat.Text = "Repeat = " + tkbRepeat.Value;
		}

		private void tkbRotate_Scroll(object sender, EventArgs e) {
			SetProperties();
		}

		private void tkbRotate_ValueChanged(object sender, EventArgs e) {
			lblRotate.Text = "Rotate = " + tkbRotate.Value * 10;
		}
	}
}
