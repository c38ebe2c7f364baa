/*
 * Fills one list with every SignColors value, preselecting RGB, and another with the tile sizes of
 * TileSizeCollection, preselecting the first. The properties read back these choices and the width
 * and height spinners.
 */
using System;
using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Asks for the colour, size and tile of the sign when the first sign profile is made.
    /// </summary>
    public partial class SignParams : Form
    {
        public SignParams()
        {
            InitializeComponent();
            foreach (SignColors signColor in Enum.GetValues(typeof(SignColors)))
            {
                cboSignColor.Items.Add(signColor);
            }
            cboSignColor.SelectedItem = SignColors.RGB;
            foreach (TileSize tileSize in TileSizeCollection.Collection)
            {
                cboTileSize.Items.Add(tileSize);
            }
            // Selecting index 0 needs at least one tile size in the collection; with an empty
            // collection this line throws.
            cboTileSize.SelectedIndex = 0;
        }

        public SignColors SignColor
        {
            get { return (SignColors)cboSignColor.SelectedItem; }
        }

        public int SignWidth
        {
            get { return (int)nudWidth.Value; }
        }

        public int SignHeight
        {
            get { return (int)nudHeight.Value; }
        }

        internal TileSize Tile
        {
            get { return (TileSize)cboTileSize.SelectedItem; }
        }
    }
}
