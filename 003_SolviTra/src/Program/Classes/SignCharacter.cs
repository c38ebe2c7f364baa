/*
 * Renders one character, from a system font or a sign font bitmap, into a white-on-transparent
 * bitmap cropped to its inked pixels, then paints that bitmap in the requested colors. Both
 * constructors crop with ComputeRectangle and keep the crop's offset in BitmapRectangle, which the
 * private Draw uses to place the glyph vertically. The public Draw layers an optional border, an
 * optional shadow and the main color by calling the private Draw repeatedly. The private Draw
 * swaps white pixels for the wanted color through a color remap table. The color objects are held
 * by reference and can be replaced between draws.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SolviTra.Classes
{
    internal class SignCharacter
    {
        private char m_Character;
        private int m_FontHeight;
        private Rectangle m_BitmapRectangle;
        private Bitmap m_Bitmap;
        private Bitmap m_SignFontOutlineInnerBitmap;
        private Size m_Size;
        private ColorValue m_ColorMain;
        private ColorValue m_ColorBorder;
        private ColorValue m_ColorShadow;
        private BitmapArray m_BitmapArray;
        /// <summary>
        /// Single-bit rendering without anti-aliasing leaves each glyph pixel either pure white or
        /// transparent. The exact-color remap in the private Draw depends on that.
        /// </summary>
        private readonly System.Drawing.Text.TextRenderingHint m_TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

        public SignCharacter(char character, FontFamily family, float size, FontStyle style, ColorValue colorMain, ColorValue colorBorder, ColorValue colorShadow)
        {
            m_ColorMain = colorMain;
            m_ColorBorder = colorBorder;
            m_ColorShadow = colorShadow;
            m_Character = character;
            m_SignFontOutlineInnerBitmap = null;

            // The 100x100 bitmap only provides a Graphics for measuring; the glyph itself is drawn
            // on workBitmap2.
            using (Bitmap workBitmap = new Bitmap(100, 100))
            using (Graphics workGraphics = Graphics.FromImage(workBitmap))
            using (Font workFont = new Font(family, size, style, GraphicsUnit.Point))
            {
                String ch = character.ToString();
                workGraphics.TextRenderingHint = m_TextRenderingHint;
                workGraphics.Clear(Color.Transparent);

                using (StringFormat format = StringFormat.GenericTypographic)
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    // The typographic format measures without the usual padding. A character with
                    // no extent falls back to the size of "x", and an exception is thrown only if
                    // that also measures empty.
                    SizeF sizeF = workGraphics.MeasureString(ch, workFont, PointF.Empty, format);
                    m_Size = Size.Ceiling(sizeF);
                    if ((m_Size.Width <= 0) || (m_Size.Height <= 0))
                    {
                        sizeF = workGraphics.MeasureString("x", workFont, PointF.Empty, format);
                        m_Size = Size.Ceiling(sizeF);
                        if ((m_Size.Width <= 0) || (m_Size.Height <= 0))
                        {
                            throw (new SignCharacterException("Error rendering character"));
                        }
                    }
                    // The work bitmap is twice the measured size, so ink drawn at x = 1 that
                    // reaches past the measured box still lands on it.
                    using (Bitmap workBitmap2 = new Bitmap((m_Size.Width * 2), (m_Size.Height * 2)))
                    {
                        // FontHeight keeps the measured height from before cropping, so in this
                        // constructor it can differ from Size.Height.
                        m_FontHeight = m_Size.Height;
                        // A blank character draws no pixels to crop to, so the box of a "-" drawn
                        // at the same spot is used instead. The blank glyph is later cut out with
                        // that box, giving an empty bitmap with the dash's width and vertical
                        // offset.
                        if (String.IsNullOrWhiteSpace(ch))
                        {
                            using (Graphics graphics2 = Graphics.FromImage(workBitmap2))
                            {
                                graphics2.TextRenderingHint = m_TextRenderingHint;
                                graphics2.Clear(Color.Transparent);
                                graphics2.DrawString("-", workFont, brush, 1f, 0f, format);
                                m_BitmapRectangle = ComputeRectangle(workBitmap2);
                                m_Size.Width = BitmapRectangle.Width;
                                m_Size.Height = BitmapRectangle.Height;
                            }
                        }
                        using (Graphics graphics = Graphics.FromImage(workBitmap2))
                        {
                            graphics.TextRenderingHint = m_TextRenderingHint;
                            graphics.Clear(Color.Transparent);
                            graphics.DrawString(ch, workFont, brush, 1f, 0f, format);
                            try
                            {
                                if (!String.IsNullOrWhiteSpace(ch))
                                {
                                    m_BitmapRectangle = ComputeRectangle(workBitmap2);
                                    m_Size.Width = BitmapRectangle.Width;
                                    m_Size.Height = BitmapRectangle.Height;
                                }
                                // The new Bitmap only supplies a pixel format for Clone, and the
                                // clone replaces it.
                                m_Bitmap = new Bitmap(m_Size.Width, m_Size.Height);
                                m_Bitmap = workBitmap2.Clone(BitmapRectangle, m_Bitmap.PixelFormat);
                                m_BitmapArray = new BitmapArray(m_Bitmap);
                            }
                            // Some hosts cannot render certain font characters into a bitmap.
                            catch (Exception e)
                            {
                                // The error is shown to the user and then rethrown, so the caller
                                // still sees the failure.
                                System.Windows.Forms.MessageBox.Show("Error creating character '" + ch + "' :" + e.Message,
                                    "Character Creation Error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                                throw;
                            }
                        }
                    }
                }
            }
        }

        public SignCharacter(char character, string signFontName, float size, FontStyle style, ColorValue colorMain, ColorValue colorBorder, ColorValue colorShadow, 
                             bool outline)
        {
            m_ColorMain = colorMain;
            m_ColorBorder = colorBorder;
            m_ColorShadow = colorShadow;
            m_Character = character;
            // Here FontHeight equals the cropped height, unlike in the system-font constructor.
            using (Bitmap bitmap = SignFonts.CreateCharacterBitmap(signFontName, character, size, outline))
            {
                m_BitmapRectangle = ComputeRectangle(bitmap);
                m_Size.Width = BitmapRectangle.Width;
                m_Size.Height = BitmapRectangle.Height;
                m_FontHeight = m_Size.Height;

                m_Bitmap = new Bitmap(m_Size.Width, m_Size.Height);
                m_Bitmap = bitmap.Clone(BitmapRectangle, m_Bitmap.PixelFormat);
            }

            m_SignFontOutlineInnerBitmap = null;
            m_BitmapArray = new BitmapArray(m_Bitmap);
        }

        public char Character
        {
            get { return m_Character; }
        }

        public int FontHeight
        {
            get { return m_FontHeight; }
        }

        public Rectangle BitmapRectangle
        {
            get { return m_BitmapRectangle; }
        }

        public Size Size
        {
            get { return m_Size; }
        }

        public Bitmap CharacterBitmap
        {
            get { return m_Bitmap; }
            set { m_Bitmap = value; }
        }

        public ColorValue ColorMain
        {
            set { m_ColorMain = value; }
            get { return m_ColorMain; }
        }

        public ColorValue ColorBorder
        {
            set { m_ColorBorder = value; }
            get { return m_ColorBorder; }
        }

        public ColorValue ColorShadow
        {
            set { m_ColorShadow = value; }
            get { return m_ColorShadow; }
        }

        /// <summary>
        /// Returns the advance width: the cropped glyph width plus 2 for a border and 2 for a
        /// shadow, so a 5-pixel glyph with both gives 9. A negative alpha selects mask mode and is
        /// decoded as |alpha + 1|, so -1 means 0 and -256 means 255.
        /// </summary>
        public int Draw(Graphics g, int x, int y, int alpha)
        {
            int topX = x;
            int topY = y;
            int addWidth = 0;
            int newWidth = 0;
            bool mask = false;

            if (alpha < 0)
            {
                alpha = Math.Abs(alpha + 1);
                mask = true;
            }

            // The bitmap reference is saved because the inner-outline branch swaps m_Bitmap; it is
            // restored before returning.
            Bitmap bitmap = m_Bitmap;
            if (m_ColorBorder != null)
            {
                Color color = m_ColorBorder.GetColor(alpha);

                if (m_SignFontOutlineInnerBitmap != null)
                {
                    newWidth = this.Draw(g, topX, topY, color, mask);
                    m_Bitmap = m_SignFontOutlineInnerBitmap;
                }
                else
                {
                    // Draws the glyph at the eight offsets around (x, y) in a 3x3 grid, skipping
                    // the center. Once the main glyph is drawn at (x + 1, y + 1), this leaves a
                    // one-pixel ring.
                    for (int i = 0; i <= 2; i++)
                    {
                        for (int j = 0; j <= 2; j++)
                        {
                            if ((i != 1) || (j != 1))
                            {
                                this.Draw(g, x + i, y + j, color, false);
                            }
                        }
                    }
                    addWidth += 2;
                }

                // Shifts the main glyph one pixel right and down so it sits inside the border.
                topX++;
                topY++;
            }
            if (m_ColorShadow != null)
            {
                Color color = m_ColorShadow.GetColor(alpha);

                // Shadow copies go at offsets 1 and 2 from the unshifted position. They are drawn
                // before the main glyph, so the main color stays on top.
                for (int i = 1; i <= 2; i++)
                {
                    this.Draw(g, (x + i), (y + i), color, false);
                }
                addWidth += 2;
            }

            {
                Color color = m_ColorMain.GetColor(alpha);

                // With an inner bitmap, the width already comes from the border pass and addWidth
                // is not added.
                if (m_SignFontOutlineInnerBitmap != null)
                {
                    this.Draw(g, topX, topY, color, mask);
                }
                else
                {
                    newWidth = this.Draw(g, topX, topY, color, mask) + addWidth;
                }

            }
            m_Bitmap = bitmap;
            return newWidth;
        }

        /// <summary>
        /// Paints the current m_Bitmap at (x, y + BitmapRectangle.Y), mapping opaque white to the
        /// given color. In mask mode, fully transparent pixels also become the color at full
        /// opacity, and SourceCopy overwrites the destination instead of blending. Returns the
        /// bitmap width even when the area lies outside the visible clip and nothing is drawn.
        /// </summary>
        private int Draw(Graphics g, int x, int y, Color color, bool mask)
        {
            int width = m_Bitmap.Width;
            int height = m_Bitmap.Height;

            y += BitmapRectangle.Y;

            Rectangle rect = new Rectangle(x, y, width, height);

            if (g.IsVisible(rect))
            {
                ColorMap[] colorMap = new ColorMap[mask ? 2 : 1];
                colorMap[0] = new ColorMap();
                colorMap[0].OldColor = Color.FromArgb(255, 255, 255, 255);
                colorMap[0].NewColor = color;

                if (mask)
                {
                    Color colorMask = Color.FromArgb(255, color);
                    colorMap[1] = new ColorMap();
                    colorMap[1].OldColor = Color.FromArgb(0, 0, 0, 0);
                    colorMap[1].NewColor = colorMask;

                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                }

                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetRemapTable(colorMap);

                g.DrawImage(m_Bitmap, rect, 0, 0, width, height, GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.Dispose();
                // Compositing is reset after every draw, so mask mode does not carry over into
                // later drawing on the same Graphics.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                g.ResetClip();
            }

            return width;
        }

        /// <summary>
        /// Finds the tightest box around nonzero BitmapArray entries by scanning columns from the
        /// left and right and rows from the top and bottom; y ends up holding the width, x2 the top
        /// and y2 the height. Ink in columns 3 to 7 and rows 2 to 10 gives Rectangle(3, 2, 5, 9). A
        /// bitmap with no ink yields the whole bitmap, and the width is at least 1.
        /// </summary>
        private static Rectangle ComputeRectangle(Bitmap bitmap)
        {
            BitmapArray bitmapArray = new BitmapArray(bitmap);
            int x = 0;
            int y = bitmap.Width;
            bool done = false;

            for (int i = 0; (i < bitmapArray.Size.Width) && (!done); i++)
            {
                for (int j = 0; (j < bitmapArray.Size.Height) && (!done); j++)
                {
                    if (bitmapArray[i, j] != 0)
                    {
                        x = i;
                        done = true;
                    }
                }
            }

            done = false;

            for (int i = bitmapArray.Size.Width - 1; (i >= 0) && (!done); i--)
            {
                for (int j = 0; (j < bitmapArray.Size.Height) && (!done); j++)
                {
                    if (bitmapArray[i, j] != 0)
                    {
                        done = true;
                        y = (i - x) + 1;
                    }
                }
            }

            y = Math.Max(y, 1);

            int x2 = 0; 
            int y2 = bitmap.Height;

            done = false;

            for (int i = 0; (i < bitmapArray.Size.Height) && (!done); i++)
            {
                for (int j = 0; (j < bitmapArray.Size.Width) && (!done); j++)
                {
                    if (bitmapArray[j, i] != 0)
                    {
                        x2 = i;
                        done = true;
                    }
                }
            }

            done = false;

            for (int i = bitmapArray.Size.Height - 1; (i >= 0) && (!done); i--)
            {
                for (int j = 0; (j < bitmapArray.Size.Width) && (!done); j++)
                {
                    if (bitmapArray[j, i] != 0)
                    {
                        y2 = (i - x2) + 1;
                        done = true;
                    }
                }
            }
            return new Rectangle(x, x2, y, y2);
        }
    }
}
