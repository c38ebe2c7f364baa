/*
 * Finds the brightest tile across one or more bitmaps and turns its gamma-corrected colour sums
 * into one packed brightness value with a byte per channel. The constructor builds a 256-entry
 * gamma table and a tiled view of the sign. FindBrightestTile walks every tile, sums the
 * gamma-corrected red, green and blue of its pixels, and keeps the channel sums of the tile with
 * the largest total. MaximumBrightness scales those sums down to one byte per channel. The maxima
 * and the per-channel found flags persist across FindBrightestTile calls until Reset, so several
 * frames can be scanned and the result covers all of them.
 */
using System;
using System.Drawing;

namespace SolviTra
{
    class MessageBrightnessCalculator
    {
        const double GammaScale = 65535.0;
        const double Gamma = 2.5;
        Size m_SignSize;
        Size m_TileSize;
        /// <summary>
        /// Set when any pixel in any scanned tile has a nonzero value in that channel, not only a
        /// pixel in the brightest tile.
        /// </summary>
        bool m_FoundRed;
        bool m_FoundGreen;
        bool m_FoundBlue;

        double   m_MaxTileRGBSum;    //Maximum brightness for any tile in the image
        double   m_MaxTileRedSum;	   //Red portion from above tile
        double   m_MaxTileGreenSum;  //Green portion from above tile
        double   m_MaxTileBlueSum;   //Blue portion from above tile
        double[] m_GammaTable;

        EMCTiledBitmap m_TiledBitmap;

        public MessageBrightnessCalculator(Size signSize, Size tileSize)
        {
            m_SignSize = signSize;
            m_TileSize = tileSize;
            Reset();
            
            CreateGammaTable();
            m_TiledBitmap = new EMCTiledBitmap(signSize, m_TileSize);
        }
        public void Reset()
        {
            m_FoundRed = false;
            m_FoundGreen = false;
            m_FoundBlue = false;

            m_MaxTileRGBSum = 0;
            m_MaxTileRedSum = 0;
            m_MaxTileGreenSum = 0;
            m_MaxTileBlueSum = 0;
        }

        void CreateGammaTable()
        {
            // Entry i holds (i/255)^2.5, so 0 maps to 0, 255 maps to 1 and 128 maps to about
            // 0.178.
            m_GammaTable = new double[256];

            for (int i = 0; i < m_GammaTable.Length; i++)
            {
                double x = (double)i / 255.0;  //has range 0 - 1
                m_GammaTable[i] = Math.Pow(x, Gamma);
            }
        }
        double ComputeGammaCorrection(byte ColorValue)
        {
            return m_GammaTable[ColorValue];
        }
        /// <summary>
        /// Rounds the value, then keeps its bits 17 to 24, which is the same as dividing by 131072
        /// and taking the low byte; a sum of 256 scaled by 65535 gives 16,776,960, which becomes
        /// 127.
        /// </summary>
        byte ColorValueToByte(double ColorValue)
        {
            UInt32 iValue = (UInt32)Math.Round(ColorValue);
            byte colorByte = (byte)((iValue << 7) >> 24);

            return colorByte;
        }

        /// <summary>
        /// A channel seen anywhere in the scanned frames is held at 1 or more so it never reports
        /// zero, and a channel never seen is forced to 0 whatever its sum.
        /// </summary>
        byte ContrainColorByte(byte ColorValue, bool found)
        {
            if (found)
            {
                if(ColorValue == 0) ColorValue = 1;
            }
            else
            {
                ColorValue = 0;
            }
            return ColorValue;
        }

        public void FindBrightestTile(BitmapArray bitmapArray)
        {
            m_TiledBitmap.SetBitmapArray(bitmapArray);

            // Each (tile, pixel) pair goes through the coordinate tables of the tiled bitmap to an
            // x,y position in the array set just above.
            for (int tile = 0; tile < m_TiledBitmap.NumTiles; tile++)
            {
                double r, g, b;
                r = g = b = 0;

                for (int pixel = 0; pixel < m_TiledBitmap.PixelsPerTile; pixel++)
                {
                    int iRGB = m_TiledBitmap.m_BitmapArray[m_TiledBitmap.m_CoordX[tile,pixel], m_TiledBitmap.m_CoordY[tile,pixel]];
                    // Pixels are read as 0xRRGGBB integers, and any bits above 23 are masked off.
                    byte r8 = (byte)((iRGB & 0x00FF0000) >> 16);
                    byte g8 = (byte)((iRGB & 0x0000FF00) >> 8);
                    byte b8 = (byte) (iRGB & 0x000000FF);

                    double r64 = ComputeGammaCorrection(r8);  //has range 0 - 1
                    double g64 = ComputeGammaCorrection(g8);  //has range 0 - 1
                    double b64 = ComputeGammaCorrection(b8);  //has range 0 - 1

                    r = r + r64;
                    g = g + g64;
                    b = b + b64;

                    if (r8 > 0) m_FoundRed = true;
                    if (b8 > 0) m_FoundBlue = true;
                    if (g8 > 0) m_FoundGreen = true;
                }

                double t = r + g + b;
                // Strict greater-than keeps the first tile when totals tie, and an all-black input
                // never replaces the zero maximum.
                if (t > m_MaxTileRGBSum)
                {
                    m_MaxTileRGBSum = t;
                    m_MaxTileRedSum = r;
                    m_MaxTileGreenSum = g;
                    m_MaxTileBlueSum = b;
                }
            }
        }

        public UInt32 MaximumBrightness
        {
            get
            {
                UInt32 iMaxBrightness = 0;
                double r64, g64, b64;

                r64 = m_MaxTileRedSum;
                g64 = m_MaxTileGreenSum;
                b64 = m_MaxTileBlueSum;

                r64 = r64 * GammaScale;   //scale to gamma range
                g64 = g64 * GammaScale;
                b64 = b64 * GammaScale;

                //apply bit shifting to round and drop to 8 bits per color
                byte r8 = ColorValueToByte(r64);
                byte g8 = ColorValueToByte(g64);
                byte b8 = ColorValueToByte(b64);

                r8 = ContrainColorByte(r8, m_FoundRed);
                g8 = ContrainColorByte(g8, m_FoundGreen);
                b8 = ContrainColorByte(b8, m_FoundBlue);

                // Packs red into bits 8-15, green into bits 16-23 and blue into bits 24-31,
                // leaving the low byte zero.
                iMaxBrightness = (UInt32)r8 << 8;
                iMaxBrightness = iMaxBrightness | ((UInt32)g8 << 16);
                iMaxBrightness = iMaxBrightness | ((UInt32)b8 << 24);

                return iMaxBrightness;
            }
        }
    }
}
