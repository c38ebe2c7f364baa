/*
 * Renders one character of a font entry into a Bitmap, drawing set bits as white pixels and clear
 * bits as transparent. It looks up the entry for the font name and size, then takes widths, packed
 * column data, height and words per strip from either the outline or the plain set. If the glyph
 * can't be drawn, it returns a solid white block as wide as the '.' glyph, or the ' ' glyph if
 * there is no '.'. It returns null when no size entry is found or no fallback glyph exists.
 */
using System;
using System.Drawing;

namespace SolviTra
{
    static partial class SignFonts
    {
        public static Bitmap CreateCharacterBitmap(string fontName, char c, float fontSize, bool outline)
        {
            Bitmap bitmap = null;

            font_size_entry fontSizeData = GetFontSizeData(fontName, fontSize);
            if (fontSizeData != null)
            {
                uint[] widths = GetFontWidths(fontSizeData, outline);
                uint[] data = GetFontData(fontSizeData, outline);
                uint height = GetFontHeight(fontSizeData, outline);
                uint wordsPerStrip = GetFontWordsPerStrip(fontSizeData, outline);

                Color transparent = Color.FromArgb(0, 0, 0, 0);

                // height is unsigned, so this only rejects a height of zero, before any bitmap is
                // created.
                if (height <= 0) throw new ArgumentException("Font Height must be greater than 0");

                if (c == (char)176) // For some reason, this weird character fails,
                    c = (char)96;  //  but it works with backquote.

                if ((data != null) && (widths != null) && (c >= 0))
                {
                    int index = GetCharacterIndex(fontSizeData, c);

                    uint width = 0;
                    // An unknown character gives a negative index and skips drawing, leaving
                    // bitmap null so the fallback below runs.
                    if ((index >= 0) && (index < widths.Length))
                    {
                        width = widths[index];
                        if (width > 0)
                        {
                            // Start word of this glyph's columns in data; each column then takes
                            // wordsPerStrip words from that point.
                            uint data_index = GetFontDataIndexStart(index, data, widths, wordsPerStrip);

                            bitmap = new Bitmap((int)width, (int)height);
                            if (fontSizeData.YInverted)
                            {
                                for (uint i = 0; i < width; i++)
                                {
                                    for (uint j = 0; j < height; j++)
                                    {
                                        // Row j is bit j % WordSize of word j / WordSize; with
                                        // WordSize 8, row 10 is bit 2 of word 1. Rows past
                                        // wordsPerStrip * WordSize stay transparent.
                                        uint word = j / fontSizeData.WordSize;
                                        if (word < wordsPerStrip)
                                        {
                                            // Inverted fonts store a column's words in reverse
                                            // order: with wordsPerStrip 2, word 0 reads data word
                                            // 1.
                                            word = wordsPerStrip - word - 1;
                                            uint d = (data_index + word + (i * wordsPerStrip));
                                            int b = (int)(j % fontSizeData.WordSize);

                                            // Character 0x7f is always drawn fully transparent
                                            // here, whatever its bits hold.
                                            bool colorThis = (c != 0x7f) && ((data[d] & (1 << b)) != 0);
                                            // Flips the row, so bit row 0 lands on the bottom
                                            // pixel row.
                                            uint pos_j = height - j - 1;
                                            bitmap.SetPixel((int)i, (int)pos_j, colorThis ? Color.White : transparent);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (uint i = 0; i < width; i++)
                                {
                                    for (uint j = 0; j < height; j++)
                                    {
                                        uint word = j / fontSizeData.WordSize;
                                        if (word < wordsPerStrip)
                                        {
                                            uint d = (data_index + word + (i * wordsPerStrip));
                                            int b = (int)(j % fontSizeData.WordSize);

                                            bool colorThis = (((data[d] & (1 << b)) != 0));
                                            bitmap.SetPixel((int)i, (int)j, colorThis ? Color.White : transparent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Fallback for a zero width, missing data or an unknown character: a white block
                // marks where a glyph would be.
                if (bitmap == null)
                {
                    if (widths != null)
                    {
                        if (fontSizeData != null)
                        {
                            int index = GetCharacterIndex(fontSizeData, '.');
                            if (index < 0)
                                index = GetCharacterIndex(fontSizeData, ' ');
                            if ((index >= 0) && (index < widths.Length))
                            {
                                Color white = Color.White;
                                uint width = widths[index];
                                bitmap = new Bitmap((int)width, (int)height);
                                // Here j walks the width and i the height, the reverse of the
                                // loops above.
                                for (int j = 0; j < bitmap.Width; j++)
                                    for (int i = 0; i < bitmap.Height; i++)
                                        bitmap.SetPixel(j, i, white);
                            }
                        }
                    }
                }
            }
            return bitmap;
        }
    }
}
