/*
 * Builds a grid of 40 flat colour buttons from two parallel tables of names and RGB values, and a
 * list of user colours. Clicking either one sets SelectedColor, which forces full opacity and
 * shows the colour and its name. The user-colours button opens a colour editor; after OK it
 * reloads the list and selects the entry chosen there. GetColorName and ColorList let other code
 * name and list the palette colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// The colour picker: the standard palette of 40 colours in 5 rows of 8, and the user colours.
    /// </summary>
    public partial class SelectColor : Form
    {
        #region Fields (3) 

        /// <summary>
        /// Names and values are parallel, 40 each: index i of one matches index i of the other. The
        /// button grid and GetColorName both rely on that order.
        /// </summary>
        private static readonly string[] m_ColorNames = new string[] {
            "Black", "Brown", "Olive Green", "Dark Green", "Dark Teal", "Dark Blue", "Indigo", "Gray-80%",
            "Dark Red", "Orange", "Dark Yellow", "Green", "Teal", "Blue", "Blue-Gray", "Gray-50%",
            "Red", "Light Orange", "Lime", "Sea Green", "Aqua", "Light Blue", "Violet", "Gray-40%",
            "Pink", "Gold", "Yellow", "Bright Green", "Turquoise", "Sky Blue", "Plum", "Gray-25%",
            "Rose", "Tan", "Light Yellow", "Light Green", "Light Turquoise", "Pale Blue", "Lavender", "White"
        };

        private static readonly int[] m_ColorValues = new int[] {
            0x000000, 0x993300, 0x333300, 0x003300, 0x003366, 0x000080, 0x333399, 0x333333,
            0x800000, 0xFF6600, 0x808000, 0x008000, 0x008080, 0x0000FF, 0x666699, 0x808080,
            0xFF0000, 0xFF9900, 0x99CC00, 0x339966, 0x33CCCC, 0x3366FF, 0x800080, 0x969696,
            0xFF00FF, 0xFFCC00, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x00CCFF, 0x993366, 0xC0C0C0,
            0xFF99CC, 0xFFCC99, 0xFFFF99, 0xCCFFCC, 0xCCFFFF, 0x99CCFF, 0xCC99FF, 0xFFFFFF
        };

        private Color m_SelectedColor = Color.White;

        #endregion Fields 

        #region Constructors (1) 

        public SelectColor()
        {
            InitializeComponent();
            Color[] colors = ColorList;
            for (int i = 0; i < colors.Length; i++)
            {
                Button button = new Button();
                button.BackColor = colors[i];
                button.FlatStyle = FlatStyle.Flat;
                // Row-major grid in 26-pixel steps: index 13 lands in column 5, row 1, at (138,
                // 34).
                button.Location = new Point(8 + (i % 8) * 26, 8 + (i / 8) * 26);
                button.Name = "btnColor" + i;
                button.Size = new Size(22, 22);
                button.Tag = m_ColorNames[i];
                button.Click += new EventHandler(btnColor_Click);
                pnlColors.Controls.Add(button);
            }
            LoadUserColors();
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// The chosen colour.
        /// </summary>
        public Color SelectedColor
        {
            get { return m_SelectedColor; }
            set
            {
                // Forcing alpha to 255 makes a colour compare and name the same whether or not it
                // came with transparency.
                m_SelectedColor = Color.FromArgb(255, value);
                pnlSelected.BackColor = m_SelectedColor;
                lblSelected.Text = GetColorName(m_SelectedColor.ToArgb());
            }
        }

        public static Color[] ColorList
        {
            // Each int holds only RGB, and FromArgb(int) reads its top byte as alpha 0, so alpha
            // is set to 255 afterwards. Each read builds a new array.
            get { return Array.ConvertAll(m_ColorValues, value => Color.FromArgb(255, Color.FromArgb(value))); }
        }

        #endregion Properties 

        #region Methods (5) 

        private void LoadUserColors()
        {
            cboUserColors.Items.Clear();
            cboUserColors.Items.AddRange(UserColor.UserColors);
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            SelectedColor = ((Button)sender).BackColor;
        }

        private void cboUserColors_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUserColors.SelectedItem != null)
            {
                SelectedColor = ((UserColor)cboUserColors.SelectedItem).Color;
            }
        }

        private void btnUserColors_Click(object sender, EventArgs e)
        {
            using (CreateColors createColors = new CreateColors())
            {
                createColors.LoadUserColors(cboUserColors, m_ColorNames);
                createColors.SetInitalColor(SelectedColor);
                // The chosen user colour, read while the dialog still has its selection.
                int selectedIndex = -1;
                createColors.FormClosing += (s, args) =>
                {
                    if (createColors.DialogResult == DialogResult.OK) selectedIndex = createColors.SelectedIndex;
                };
                if (createColors.ShowDialog(this) == DialogResult.OK)
                {
                    LoadUserColors();
                    // Setting the index raises cboUserColors_SelectedIndexChanged, which makes
                    // that user colour the selected one; an index of -1 only clears the selection.
                    cboUserColors.SelectedIndex = selectedIndex;
                }
            }
        }

        /// <summary>
        /// The palette name of a colour value, or its hex code when it is not in the palette.
        /// </summary>
        public static string GetColorName(int value)
        {
            // Alpha is masked off before the lookup, so 0xFF993300 and 0x00993300 both give Brown;
            // a value not in the table falls back to its hex name.
            int i = Array.IndexOf(m_ColorValues, value & 0xFFFFFF);
            if (i >= 0)
            {
                return m_ColorNames[i];
            }
            return Common.HexColorName(Color.FromArgb(value));
        }

        #endregion Methods 
    }
}
