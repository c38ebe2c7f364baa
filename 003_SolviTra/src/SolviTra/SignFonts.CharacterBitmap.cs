using System;
using System.Drawing;

namespace SolviTra
{
    static partial class SignFonts
    {
        public static Bitmap CreateCharacterBitmap(string fontName, char c, float fontSize, bool outline)
        {
            Bitmap v = null;

            font_size_entry fi = GetFontSizeData(fontName, fontSize);
            if (fi != null)
            {
                uint[] widths = GetFontWidths(fi, outline);
                uint[] data = GetFontdata(fi, outline);
                uint height = GetFontHeight(fi, outline);
                uint wordsPerStrip = GetFontWordsPerStrip(fi, outline);

                Color transparent = Color.FromArgb(0, 0, 0, 0);

                if (height <= 0) throw new ArgumentException("Font Height must be greater than 0");

                if (c == (char)176) // For some reason, this weird character fails,
                    c = (char)96;  //  but it works with backquote.

                if ((data != null) && (widths != null) && (c >= 0))
                {
                    int index = GetCharacterIndex(fi, c);

                    uint width = 0;
                    if ((index >= 0) && (index < widths.Length))
                    {
                        width = widths[index];
                        if (width > 0)
                        {
                            uint data_index = GetFontDataIndexStart(index, data, widths, wordsPerStrip);

                            v = new Bitmap((int)width, (int)height);
                            if (fi.YInverted)
                            {
                                for (uint i = 0; i < width; i++)
                                {
                                    for (uint j = 0; j < height; j++)
                                    {
                                        uint test = j / fi.WordSize;
                                        if (test < wordsPerStrip)
                                        {
                                            test = wordsPerStrip - test - 1;
                                            uint d = (data_index + test + (i * wordsPerStrip));
                                            int b = (int)(j % fi.WordSize);

                                            bool colorThis = (c != 0x7f) && ((data[d] & (1 << b)) != 0);
                                            uint pos_j = j;
                                            pos_j = height - j - 1;
                                            v.SetPixel((int)i, (int)pos_j, colorThis ? Color.White : transparent);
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
                                        uint test = j / fi.WordSize;
                                        if (test < wordsPerStrip)
                                        {
                                            uint d = (data_index + test + (i * wordsPerStrip));
                                            int b = (int)(j % fi.WordSize);

                                            bool colorThis = (((data[d] & (1 << b)) != 0));
                                            v.SetPixel((int)i, (int)j, colorThis ? Color.White : transparent);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (v == null)
                {
                    if (widths != null)
                    {
                        if (fi != null)
                        {
                            int index = GetCharacterIndex(fi, '.');
                            if (index < 0)
                                index = GetCharacterIndex(fi, ' ');
                            if ((index >= 0) && (index < widths.Length))
                            {
                                Color blackish = Color.White;
                                uint width = widths[index];
                                v = new Bitmap((int)width, (int)height);
                                for (int j = 0; j < v.Width; j++)
                                    for (int i = 0; i < v.Height; i++)
                                        v.SetPixel(j, i, blackish);
                            }
                        }
                    }
                }
            }
            return v;
        }
    }
}
