/*
 * Keeps a registry of built-in bitmap fonts and answers queries against it. Two dictionaries are
 * built on first use; each maps a point size to a font_size_entry holding height, words per strip,
 * word size, character map, width table and glyph data. FontTable maps a typeface name to one of
 * these dictionaries, and it registers only "VTI Narrow", so the name-based queries see that
 * typeface alone. The private helpers chain together: GetFontSizeData yields the entry that
 * GetFontWidths, GetFontData, GetFontHeight and GetFontWordsPerStrip read, GetCharacterIndex turns
 * a char into a glyph index, and GetFontDataIndexStart turns that index and the width table into a
 * word offset into the glyph data. A name that isn't registered, or a point size that isn't in the
 * dictionary, throws rather than returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace SolviTra
{
    static partial class SignFonts
    {
        //****Font format
        //Height (pixels): single root
        //Number of Words/Strip: single root
        //  Indicates the number of words in each vertical strip
        //  A vertical strip is preceeded and followed by a space column
        //  At end of each string of characters is a column with a single 1 bit (only set for
        //  root array). Root array should always have a single 1 bit column after each
        //  character.
        //Character indices: only for root
        //  Int, each has starting index
        //  Space is always first character, so index is 1 by default.
        //  Delete character is nearly always last character

        //Definition of a font size
        private static Dictionary<float, font_size_entry> m_FontSizesSansCondensedBold = null;
        /// <summary>
        /// Built on the first read and cached in m_FontSizesSansCondensedBold, so every later read
        /// returns that same dictionary. The keys are the point sizes 6, 8, 10, 12, 14, 16, 20, 24,
        /// 28, 36 and 44. Each entry uses bitmap_font_word_size and ascii_character_map, sets
        /// YInverted to false and leaves CharacterSpacing unassigned. FontTable registers only the
        /// VTI Narrow dictionary, so the name-based lookups below do not return these entries.
        /// </summary>
        private static Dictionary<float, font_size_entry> FontSizesSansCondensedBold
        {
            get
            {
                // Null means the dictionary has not been built yet. The field is assigned before
                // the Add calls, so once the first read has run, every later read skips this block
                // and reuses the filled dictionary.
                if (m_FontSizesSansCondensedBold == null)
                {
                    m_FontSizesSansCondensedBold = new Dictionary<float, font_size_entry>();
                    // The int literal 6 becomes the float key 6f, and lookups must match it
                    // exactly, so 6.5f is not found. Dictionary.Add throws ArgumentException on a
                    // repeated key, so each point size may appear only once in this block.
                    m_FontSizesSansCondensedBold.Add(6, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_006_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_006_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_006_table,
                        Data = sans_condensed_bold_006_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    // OutlineWidths and OutlineData are null in every entry here, so GetFontWidths
                    // and GetFontData hand back the plain Widths and Data even when an outline is
                    // requested.
                    m_FontSizesSansCondensedBold.Add(8, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_008_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_008_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_008_table,
                        Data = sans_condensed_bold_008_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(10, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_010_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_010_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_010_table,
                        Data = sans_condensed_bold_010_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(12, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_012_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_012_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_012_table,
                        Data = sans_condensed_bold_012_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(14, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_014_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_014_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_014_table,
                        Data = sans_condensed_bold_014_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(16, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_016_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_016_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_016_table,
                        Data = sans_condensed_bold_016_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(20, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_020_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_020_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_020_table,
                        Data = sans_condensed_bold_020_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(24, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_024_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_024_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_024_table,
                        Data = sans_condensed_bold_024_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(28, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_028_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_028_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_028_table,
                        Data = sans_condensed_bold_028_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(36, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_036_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_036_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_036_table,
                        Data = sans_condensed_bold_036_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesSansCondensedBold.Add(44, new font_size_entry()
                    {
                        Height = Sans_Condensed_Bold_044_Outline_Height,
                        WordsPerStrip = Sans_Condensed_Bold_044_Outline_WordsPerStrip,
                        YInverted = false,
                        WordSize = bitmap_font_word_size,
                        CharacterMap = ascii_character_map,
                        Widths = sans_condensed_bold_044_table,
                        Data = sans_condensed_bold_044_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                }
                // Hands back the cached instance, so every caller shares one dictionary rather
                // than getting a copy.
                return m_FontSizesSansCondensedBold;
            }
        }

        /// <summary>
        /// Cache for FontSizesVTINarrow; it stays null until that property is first read, which
        /// happens through FontTable.
        /// </summary>
        private static Dictionary<float, font_size_entry> m_FontSizesVTINarrow = null;
        /// <summary>
        /// Size table for the one typeface that FontTable registers. It has twenty point sizes,
        /// from 7 to 108. Every entry sets YInverted to true and uses emc_controller_word_size and
        /// emc_controller_character_map. Every entry also sets its own CharacterSpacing, which
        /// GetFontCharacterSpacing returns.
        /// </summary>
        private static Dictionary<float, font_size_entry> FontSizesVTINarrow
        {
            get
            {
                // Same build-once pattern as the Sans table. The field is set before the entries
                // are added, so a later read finds it non-null and returns the filled dictionary.
                if (m_FontSizesVTINarrow == null)
                {
                    m_FontSizesVTINarrow = new Dictionary<float, font_size_entry>();
                    // Unlike the Sans entries, each VTI entry assigns CharacterSpacing from its
                    // own per-size constant. That makes the tracking value depend on the point
                    // size chosen.
                    m_FontSizesVTINarrow.Add(7, new font_size_entry()
                    {
                        Height = VTI_Narrow_007_Height,
                        WordsPerStrip = VTI_Narrow_007_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_007_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_007_table,
                        Data = vti_narrow_007_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(9, new font_size_entry()
                    {
                        Height = VTI_Narrow_009_Height,
                        WordsPerStrip = VTI_Narrow_009_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_009_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_009_table,
                        Data = vti_narrow_009_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(12, new font_size_entry()
                    {
                        Height = VTI_Narrow_012_Height,
                        WordsPerStrip = VTI_Narrow_012_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_012_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_012_table,
                        Data = vti_narrow_012_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(14, new font_size_entry()
                    {
                        Height = VTI_Narrow_014_Height,
                        WordsPerStrip = VTI_Narrow_014_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_014_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_014_table,
                        Data = vti_narrow_014_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(16, new font_size_entry()
                    {
                        Height = VTI_Narrow_016_Height,
                        WordsPerStrip = VTI_Narrow_016_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_016_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_016_table,
                        Data = vti_narrow_016_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(19, new font_size_entry()
                    {
                        Height = VTI_Narrow_019_Height,
                        WordsPerStrip = VTI_Narrow_019_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_019_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_019_table,
                        Data = vti_narrow_019_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(23, new font_size_entry()
                    {
                        Height = VTI_Narrow_023_Height,
                        WordsPerStrip = VTI_Narrow_023_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_023_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_023_table,
                        Data = vti_narrow_023_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(26, new font_size_entry()
                    {
                        Height = VTI_Narrow_026_Height,
                        WordsPerStrip = VTI_Narrow_026_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_026_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_026_table,
                        Data = vti_narrow_026_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(30, new font_size_entry()
                    {
                        Height = VTI_Narrow_030_Height,
                        WordsPerStrip = VTI_Narrow_030_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_030_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_030_table,
                        Data = vti_narrow_030_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(35, new font_size_entry()
                    {
                        Height = VTI_Narrow_035_Height,
                        WordsPerStrip = VTI_Narrow_035_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_035_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_035_table,
                        Data = vti_narrow_035_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(40, new font_size_entry()
                    {
                        Height = VTI_Narrow_040_Height,
                        WordsPerStrip = VTI_Narrow_040_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_040_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_040_table,
                        Data = vti_narrow_040_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(44, new font_size_entry()
                    {
                        Height = VTI_Narrow_044_Height,
                        WordsPerStrip = VTI_Narrow_044_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_044_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_044_table,
                        Data = vti_narrow_044_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(48, new font_size_entry()
                    {
                        Height = VTI_Narrow_048_Height,
                        WordsPerStrip = VTI_Narrow_048_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_048_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_048_table,
                        Data = vti_narrow_048_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(52, new font_size_entry()
                    {
                        Height = VTI_Narrow_052_Height,
                        WordsPerStrip = VTI_Narrow_052_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_052_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_052_table,
                        Data = vti_narrow_052_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(62, new font_size_entry()
                    {
                        Height = VTI_Narrow_062_Height,
                        WordsPerStrip = VTI_Narrow_062_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_062_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_062_table,
                        Data = vti_narrow_062_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(70, new font_size_entry()
                    {
                        Height = VTI_Narrow_070_Height,
                        WordsPerStrip = VTI_Narrow_070_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_070_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_070_table,
                        Data = vti_narrow_070_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(78, new font_size_entry()
                    {
                        Height = VTI_Narrow_078_Height,
                        WordsPerStrip = VTI_Narrow_078_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_078_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_078_table,
                        Data = vti_narrow_078_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(90, new font_size_entry()
                    {
                        Height = VTI_Narrow_090_Height,
                        WordsPerStrip = VTI_Narrow_090_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_090_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_090_table,
                        Data = vti_narrow_090_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    m_FontSizesVTINarrow.Add(98, new font_size_entry()
                    {
                        Height = VTI_Narrow_098_Height,
                        WordsPerStrip = VTI_Narrow_098_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_098_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_098_table,
                        Data = vti_narrow_098_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                    // 108 is the largest key. A request for a larger size, or for a value between
                    // two listed sizes such as 100, is not found, and GetFontSizeData throws.
                    m_FontSizesVTINarrow.Add(108, new font_size_entry()
                    {
                        Height = VTI_Narrow_108_Height,
                        WordsPerStrip = VTI_Narrow_108_WordsPerStrip,
                        YInverted = true,
                        WordSize = emc_controller_word_size,
                        CharacterSpacing = VTI_Narrow_108_CharacterSpacing,
                        CharacterMap = emc_controller_character_map,
                        Widths = vti_narrow_108_table,
                        Data = vti_narrow_108_font,
                        OutlineWidths = null,
                        OutlineData = null
                    });
                }
                // Returns the one cached dictionary that FontTable stores under "VTI Narrow".
                return m_FontSizesVTINarrow;
            }
        }

        /// <summary>
        /// Cache for FontTable; null until the first read of that property.
        /// </summary>
        private static Dictionary<string,Dictionary<float,font_size_entry>> m_FontTable = null;
        /// <summary>
        /// Maps a typeface name to its size dictionary. The default string comparer is ordinal and
        /// case-sensitive, so callers must pass exactly "VTI Narrow", the only key and the only
        /// name GetFontNames returns.
        /// </summary>
        private static Dictionary<string, Dictionary<float, font_size_entry>> FontTable
        {
            get
            {
                // Built once; after the first read, this returns the same table on every call.
                if (m_FontTable == null)
                {
                    m_FontTable = new Dictionary<string, Dictionary<float, font_size_entry>>();
                    // Reading FontSizesVTINarrow here triggers that property's own lazy build, so
                    // the first read of FontTable also builds every VTI Narrow entry.
                    m_FontTable.Add("VTI Narrow", FontSizesVTINarrow);
                }
                return m_FontTable;
            }
        }

        //Get the name of any fonts that are included
        public static String[] GetFontNames()
        {
            // On a Dictionary, the LINQ Count() returns the collection's Count. With the table
            // shown that is 1, so the array has exactly one slot.
            String[] fontNames = new string[FontTable.Count()];
            int i = 0;
            foreach(var font in FontTable )
            {
                // Names are copied in the dictionary's enumeration order; with one registered
                // typeface the result is { "VTI Narrow" }.
                fontNames[i++] = font.Key;
            }
            return fontNames;
        }

        //Get the number of fonts present
        public static int NumFonts
        {
            // Always equals the length of the array GetFontNames returns, because both read the
            // same FontTable count.
            get { return FontTable.Count(); }
        }

        //Get the point sizes available for a specified typeface
        public static System.Collections.ArrayList GetPointSizes(String fontName)
        {
            // The indexer on the next statement throws KeyNotFoundException for an unregistered
            // name. An unknown typeface therefore raises an exception instead of producing an
            // empty list, and the null check only matters for a registered name mapped to null.
            Dictionary<float, font_size_entry> fontSizes = null;
            System.Collections.ArrayList pointSizes = new System.Collections.ArrayList();

            //Get the FontSizes for the specified font. Note that if we ever load fonts from file, this will have to change
            fontSizes = FontTable[fontName];

            //The names of the fonts are simply the point sizes
            if (fontSizes != null)
            {
                foreach (var fontSize in fontSizes)
                {
                    // Each float key becomes a string through float.ToString() in the current
                    // culture, so a whole size such as 12f becomes "12". The list holds strings,
                    // not numbers.
                    pointSizes.Add(fontSize.Key.ToString());
                }
            }
            // Sizes come out in the dictionary's enumeration order; this method does no sorting of
            // its own.
            return pointSizes;
        }
        //Get the point sizes available for a specified typeface
        public static float[] GetPointSizesFloat(String fontName)
        {
            Dictionary<float, font_size_entry> fontSizes = null;
            // Stays null unless the name maps to a non-null dictionary. An unregistered name
            // throws at the indexer before this value is used.
            float[] pointSizes = null;

            //Get the FontSizes for the specified font. Note that if we ever load fonts from file, this will have to change
            fontSizes = FontTable[fontName];

            //The names of the fonts are simply the point sizes
            if (fontSizes != null)
            {
                // Sized to the dictionary's count, so for VTI Narrow the array holds twenty
                // values, 7f through 108f.
                pointSizes = new float[fontSizes.Count()];
                int i = 0;
                foreach (var fontSize in fontSizes)
                {
                    // Keys are stored as floats, so callers can pass them straight back to
                    // GetFontCharacterSpacing without parsing.
                    pointSizes[i++] = fontSize.Key;
                }
            }

            return pointSizes;
        }
        
        //Check for availability of font style of specified point size
        public static bool IsStyleAvailable(FontStyle style)
        {
            // FontStyle is a flags enum with Regular equal to zero. Any set flag, such as Bold or
            // Bold | Italic, gives false. No font or size is taken, so the answer is the same for
            // every typeface.
            bool isAvailable = style == FontStyle.Regular;

            return isAvailable;
        }

        //Given a string, we return the data associated with that string
        private static font_size_entry GetFontSizeData(String fontName, float size)
        {
            // Resolves a name and size to one entry in two indexer steps. Each step throws
            // KeyNotFoundException on a miss, so the caller never gets null back for a bad name or
            // size.
            Dictionary<float, font_size_entry> fontSizes = null;

            //Get the FontSizes for the specified font. Note that if we ever load fonts from file, this will have to change
            fontSizes = FontTable[fontName];
            if (fontSizes != null)
            {
                // The size must be an exact float key. For VTI Narrow, 12f returns its entry,
                // while 13f or 12.5f throws KeyNotFoundException.
                return fontSizes[size];
            }
            // Reached only when a registered name maps to a null dictionary; an unknown name has
            // already thrown at the FontTable indexer.
            throw new ArgumentException("Font not found");
        }

        //Retrieve the widths, data, and height of a particular font point size
        private static UInt32[] GetFontWidths(font_size_entry fontSizeData, bool outline)
        {
            // Returns the outline width table only when outline is true and that table exists;
            // otherwise it returns Widths. A null entry yields null, which GetFontDataIndexStart
            // cannot take.
            if (fontSizeData != null)
            {
                if (outline && fontSizeData.OutlineWidths != null)
                {
                    return fontSizeData.OutlineWidths;
                }
                return fontSizeData.Widths;
            }
            return null;
        }
        private static UInt32[] GetFontData(font_size_entry fontSizeData, bool outline)
        {
            if (fontSizeData != null)
            {
                // Tests OutlineWidths, not OutlineData, so it makes exactly the same choice as
                // GetFontWidths. Widths and data therefore come from the same set for a given
                // entry and flag.
                if (outline && fontSizeData.OutlineWidths != null)
                {
                    return fontSizeData.OutlineData;
                }
                return fontSizeData.Data;
            }
            return null;
        }
        /// <summary>
        /// The outline flag does not affect the result: plain and outline forms share one Height. A
        /// null entry gives 0.
        /// </summary>
        private static UInt32 GetFontHeight(font_size_entry fontSizeData, bool outline)
        {
            if (fontSizeData != null)
            {
                return fontSizeData.Height;
            }
            return 0;
        }
        /// <summary>
        /// As with the height, the outline flag is ignored and one WordsPerStrip value serves both
        /// forms. A null entry gives 0, which would make every offset from GetFontDataIndexStart
        /// equal 0.
        /// </summary>
        private static UInt32 GetFontWordsPerStrip(font_size_entry fontSizeData, bool outline)
        {
            if (fontSizeData != null)
            {
                return fontSizeData.WordsPerStrip;
            }
            return 0;
        }

        //Sum up the data of all preceding characters
        //Right now it sums up the total number of words per strip
        private static UInt32 GetFontDataIndexStart(int characterIndex, UInt32[] data, UInt32[] widths, UInt32 wordsPerStrip)
        {
            // Each preceding character takes up widths[i] times wordsPerStrip words, so the start
            // is the sum of those products for every i below characterIndex. Example: widths {3,
            // 5, 4}, wordsPerStrip 2, characterIndex 2 gives 3*2 + 5*2 = 16, so that glyph's words
            // begin at index 16 of the data array.
            UInt32 index = 0;
            // A null widths array, which GetFontWidths returns for a null entry, makes Count()
            // throw ArgumentNullException.
            for (int i = 0; i < widths.Count(); i++)
            {
                // A characterIndex of 0 stops at once and returns 0. A negative index, or one at
                // or past the table length, never matches, so the loop sums the whole table and
                // returns the offset just past the last glyph.
                if (i == characterIndex)
                {
                    break;
                }
                // This is UInt32 arithmetic; in the default unchecked context, a total past
                // 4294967295 wraps around instead of throwing.
                index += widths[i] * wordsPerStrip;
            }

            return index;
        }

        //The character index
        private static int GetCharacterIndex(font_size_entry fontSizeData, char c)
        {
            //Erase is always the last character and has one more strip than normal
            if (c == 127)
            {
                // Code 127 is looked up through the ':' slot of the character map, so it gets
                // whatever glyph index that slot holds.
                c = ':';
            }

            // A char whose code is at or past the map length falls through to index 0, as does a
            // null entry. For example, with a 128-entry map, char 200 returns 0.
            if (fontSizeData != null && c < fontSizeData.CharacterMap.Length)
            {
                // The char's numeric code is the array position, so 'A' reads CharacterMap[65] and
                // a space reads CharacterMap[32].
                return fontSizeData.CharacterMap[c];
            }

            //Default to the invalid character in the font
            return 0;
        }

        //Get the character spacing (letter spacing "tracking") for a particular font size
        public static UInt32 GetFontCharacterSpacing(String fontName, float fontSize)
        {
            // GetFontSizeData throws for an unregistered name or an unlisted size, so those errors
            // reach the caller. The 0 set here is returned only if the dictionary holds a null
            // entry.
            UInt32 characterSpacing = 0;
			
            //Find it in the specified font data
            font_size_entry fontSizeData = GetFontSizeData(fontName, fontSize);
            if (fontSizeData != null)
            {
                // Every VTI Narrow entry sets this from its per-size constant; the Sans entries
                // leave it unassigned.
                characterSpacing = fontSizeData.CharacterSpacing;
            }
            return characterSpacing;
        }
    }
}
