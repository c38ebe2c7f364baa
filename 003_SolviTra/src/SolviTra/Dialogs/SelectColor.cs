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
        #region Fields (2) 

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

        #endregion Fields 

        #region Properties (1) 

        public static Color[] ColorList
        {
            get { return Array.ConvertAll(m_ColorValues, value => Color.FromArgb(255, Color.FromArgb(value))); }
        }

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// The palette name of a colour value, or its hex code when it is not in the palette.
        /// </summary>
        public static string GetColorName(int value)
        {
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
