/*
 * Builds, during type initialization, the static tables for the built-in sign fonts. Two character
 * maps turn a 7-bit code into a glyph index. Each font gets a height, a words-per-strip count, a
 * 97-entry width table and a glyph array. The VTI Narrow fonts also carry a character spacing,
 * which the Sans Condensed Bold outline fonts do not. Every glyph array is sized by BlankGlyphs
 * from that font's own width table, so each table field has to be initialized before its font
 * field. CharacterMap, GlyphWidths and BlankGlyphs are the only helpers, and they are called only
 * from field initializers here.
 */
using System;
using System.Linq;

namespace SolviTra
{
    /// <summary>
    /// The data of the built-in sign fonts, in the format described at the top of SignFonts.cs.
    /// The glyph bitmaps are blank placeholders (the original font art is not available):
    /// every character has the right strip count for its size and no pixels set.
    /// </summary>
    static partial class SignFonts
    {
        /// <summary>
        /// Every Sans Condensed Bold entry's words per strip equals its height divided by this
        /// value, rounded up. Heights 6 through 28 give 1, and 36 and 44 give 2.
        /// </summary>
        private const uint bitmap_font_word_size = 32;
        /// <summary>
        /// Every VTI Narrow entry's words per strip equals its height divided by this value,
        /// rounded up. For example, 16 gives 1, 19 gives 2, and 98 gives 7 (6.125 rounded up).
        /// </summary>
        private const uint emc_controller_word_size = 16;

        // Index 0 is the invalid character, 1 is space, and the characters follow in ASCII order up to Delete.
        private static readonly int[] ascii_character_map = CharacterMap();
        /// <summary>
        /// Built by the same method as ascii_character_map, but ToArray makes a separate array, so
        /// the two maps start equal without sharing storage.
        /// </summary>
        private static readonly int[] emc_controller_character_map = CharacterMap();

        /// <summary>
        /// Maps each of the 128 codes to an index into a 97-entry width table. Codes below space (0
        /// to 31) all collapse to 0, and from space upward the index is the code minus 31. For
        /// example, space (32) gives 1, 'A' (65) gives 34, and Delete (127) gives 96, the last
        /// width index. A code of 128 or more falls outside the returned array.
        /// </summary>
        private static int[] CharacterMap()
        {
            return Enumerable.Range(0, 128).Select(c => c < ' ' ? 0 : c - ' ' + 1).ToArray();
        }

        /// <summary>
        /// Gives each of the 97 glyph slots (invalid, space, and codes 33 to 127) the same width,
        /// which matches the 0 to 96 range CharacterMap produces. Every font built from this table
        /// is therefore monospaced.
        /// </summary>
        private static uint[] GlyphWidths(uint width)
        {
            return Enumerable.Repeat(width, 97).ToArray();
        }

        /// <summary>
        /// Sizes a glyph array as the total width of all glyphs times the words in one strip, so
        /// each unit of width accounts for wordsPerStrip words. The array is newly allocated, so
        /// every word is zero. Example: VTI Narrow 7 has 97 × 4 = 388 strips at 1 word each, giving
        /// 388 words.
        /// </summary>
        private static uint[] BlankGlyphs(uint[] widths, uint wordsPerStrip)
        {
            return new uint[widths.Sum(width => width) * wordsPerStrip];
        }

        /// <summary>
        /// The VTI Narrow entries below share one pattern: width is half the height rounded up (7
        /// gives 4, 23 gives 12), words per strip is the height over 16 rounded up, and spacing
        /// grows from 1 to 10 as the size increases.
        /// </summary>
        private const uint VTI_Narrow_007_Height = 7;
        private const uint VTI_Narrow_007_WordsPerStrip = 1;
        private const uint VTI_Narrow_007_CharacterSpacing = 1;
        /// <summary>
        /// The table field must stay above the font field. Static initializers in a file run in
        /// textual order, and BlankGlyphs would throw on a table that is still null.
        /// </summary>
        private static readonly uint[] vti_narrow_007_table = GlyphWidths(4);
        private static readonly uint[] vti_narrow_007_font = BlankGlyphs(vti_narrow_007_table, VTI_Narrow_007_WordsPerStrip);

        private const uint VTI_Narrow_009_Height = 9;
        private const uint VTI_Narrow_009_WordsPerStrip = 1;
        private const uint VTI_Narrow_009_CharacterSpacing = 1;
        private static readonly uint[] vti_narrow_009_table = GlyphWidths(5);
        private static readonly uint[] vti_narrow_009_font = BlankGlyphs(vti_narrow_009_table, VTI_Narrow_009_WordsPerStrip);

        private const uint VTI_Narrow_012_Height = 12;
        private const uint VTI_Narrow_012_WordsPerStrip = 1;
        private const uint VTI_Narrow_012_CharacterSpacing = 1;
        private static readonly uint[] vti_narrow_012_table = GlyphWidths(6);
        private static readonly uint[] vti_narrow_012_font = BlankGlyphs(vti_narrow_012_table, VTI_Narrow_012_WordsPerStrip);

        private const uint VTI_Narrow_014_Height = 14;
        private const uint VTI_Narrow_014_WordsPerStrip = 1;
        private const uint VTI_Narrow_014_CharacterSpacing = 1;
        private static readonly uint[] vti_narrow_014_table = GlyphWidths(7);
        private static readonly uint[] vti_narrow_014_font = BlankGlyphs(vti_narrow_014_table, VTI_Narrow_014_WordsPerStrip);

        private const uint VTI_Narrow_016_Height = 16;
        private const uint VTI_Narrow_016_WordsPerStrip = 1;
        private const uint VTI_Narrow_016_CharacterSpacing = 1;
        private static readonly uint[] vti_narrow_016_table = GlyphWidths(8);
        private static readonly uint[] vti_narrow_016_font = BlankGlyphs(vti_narrow_016_table, VTI_Narrow_016_WordsPerStrip);

        private const uint VTI_Narrow_019_Height = 19;
        /// <summary>
        /// This is the first VTI size needing a second word per strip, since 19 over 16 rounds up
        /// to 2. Its array holds 97 × 10 × 2 = 1940 words.
        /// </summary>
        private const uint VTI_Narrow_019_WordsPerStrip = 2;
        private const uint VTI_Narrow_019_CharacterSpacing = 1;
        private static readonly uint[] vti_narrow_019_table = GlyphWidths(10);
        private static readonly uint[] vti_narrow_019_font = BlankGlyphs(vti_narrow_019_table, VTI_Narrow_019_WordsPerStrip);

        private const uint VTI_Narrow_023_Height = 23;
        private const uint VTI_Narrow_023_WordsPerStrip = 2;
        /// <summary>
        /// Spacing rises to 2 here. Spacing is a separate constant that is not passed to
        /// BlankGlyphs, so changing it leaves the glyph array size unchanged.
        /// </summary>
        private const uint VTI_Narrow_023_CharacterSpacing = 2;
        private static readonly uint[] vti_narrow_023_table = GlyphWidths(12);
        private static readonly uint[] vti_narrow_023_font = BlankGlyphs(vti_narrow_023_table, VTI_Narrow_023_WordsPerStrip);

        private const uint VTI_Narrow_026_Height = 26;
        private const uint VTI_Narrow_026_WordsPerStrip = 2;
        private const uint VTI_Narrow_026_CharacterSpacing = 2;
        private static readonly uint[] vti_narrow_026_table = GlyphWidths(13);
        private static readonly uint[] vti_narrow_026_font = BlankGlyphs(vti_narrow_026_table, VTI_Narrow_026_WordsPerStrip);

        private const uint VTI_Narrow_030_Height = 30;
        private const uint VTI_Narrow_030_WordsPerStrip = 2;
        private const uint VTI_Narrow_030_CharacterSpacing = 3;
        private static readonly uint[] vti_narrow_030_table = GlyphWidths(15);
        private static readonly uint[] vti_narrow_030_font = BlankGlyphs(vti_narrow_030_table, VTI_Narrow_030_WordsPerStrip);

        private const uint VTI_Narrow_035_Height = 35;
        /// <summary>
        /// 35 over 16 rounds up to 3 words per strip, so this array holds 97 × 18 × 3 = 5238 words.
        /// </summary>
        private const uint VTI_Narrow_035_WordsPerStrip = 3;
        private const uint VTI_Narrow_035_CharacterSpacing = 3;
        private static readonly uint[] vti_narrow_035_table = GlyphWidths(18);
        private static readonly uint[] vti_narrow_035_font = BlankGlyphs(vti_narrow_035_table, VTI_Narrow_035_WordsPerStrip);

        private const uint VTI_Narrow_040_Height = 40;
        private const uint VTI_Narrow_040_WordsPerStrip = 3;
        private const uint VTI_Narrow_040_CharacterSpacing = 4;
        private static readonly uint[] vti_narrow_040_table = GlyphWidths(20);
        private static readonly uint[] vti_narrow_040_font = BlankGlyphs(vti_narrow_040_table, VTI_Narrow_040_WordsPerStrip);

        private const uint VTI_Narrow_044_Height = 44;
        private const uint VTI_Narrow_044_WordsPerStrip = 3;
        private const uint VTI_Narrow_044_CharacterSpacing = 4;
        private static readonly uint[] vti_narrow_044_table = GlyphWidths(22);
        private static readonly uint[] vti_narrow_044_font = BlankGlyphs(vti_narrow_044_table, VTI_Narrow_044_WordsPerStrip);

        private const uint VTI_Narrow_048_Height = 48;
        private const uint VTI_Narrow_048_WordsPerStrip = 3;
        private const uint VTI_Narrow_048_CharacterSpacing = 4;
        private static readonly uint[] vti_narrow_048_table = GlyphWidths(24);
        private static readonly uint[] vti_narrow_048_font = BlankGlyphs(vti_narrow_048_table, VTI_Narrow_048_WordsPerStrip);

        private const uint VTI_Narrow_052_Height = 52;
        /// <summary>
        /// 52 over 16 is 3.25, which rounds up to 4 words per strip, giving 97 × 26 × 4 = 10088
        /// words.
        /// </summary>
        private const uint VTI_Narrow_052_WordsPerStrip = 4;
        private const uint VTI_Narrow_052_CharacterSpacing = 5;
        private static readonly uint[] vti_narrow_052_table = GlyphWidths(26);
        private static readonly uint[] vti_narrow_052_font = BlankGlyphs(vti_narrow_052_table, VTI_Narrow_052_WordsPerStrip);

        private const uint VTI_Narrow_062_Height = 62;
        private const uint VTI_Narrow_062_WordsPerStrip = 4;
        private const uint VTI_Narrow_062_CharacterSpacing = 6;
        private static readonly uint[] vti_narrow_062_table = GlyphWidths(31);
        private static readonly uint[] vti_narrow_062_font = BlankGlyphs(vti_narrow_062_table, VTI_Narrow_062_WordsPerStrip);

        private const uint VTI_Narrow_070_Height = 70;
        private const uint VTI_Narrow_070_WordsPerStrip = 5;
        private const uint VTI_Narrow_070_CharacterSpacing = 7;
        private static readonly uint[] vti_narrow_070_table = GlyphWidths(35);
        private static readonly uint[] vti_narrow_070_font = BlankGlyphs(vti_narrow_070_table, VTI_Narrow_070_WordsPerStrip);

        private const uint VTI_Narrow_078_Height = 78;
        private const uint VTI_Narrow_078_WordsPerStrip = 5;
        private const uint VTI_Narrow_078_CharacterSpacing = 7;
        private static readonly uint[] vti_narrow_078_table = GlyphWidths(39);
        private static readonly uint[] vti_narrow_078_font = BlankGlyphs(vti_narrow_078_table, VTI_Narrow_078_WordsPerStrip);

        private const uint VTI_Narrow_090_Height = 90;
        private const uint VTI_Narrow_090_WordsPerStrip = 6;
        private const uint VTI_Narrow_090_CharacterSpacing = 9;
        private static readonly uint[] vti_narrow_090_table = GlyphWidths(45);
        private static readonly uint[] vti_narrow_090_font = BlankGlyphs(vti_narrow_090_table, VTI_Narrow_090_WordsPerStrip);

        private const uint VTI_Narrow_098_Height = 98;
        /// <summary>
        /// 98 over 16 rounds up to 7, giving 97 × 49 × 7 = 33271 words.
        /// </summary>
        private const uint VTI_Narrow_098_WordsPerStrip = 7;
        private const uint VTI_Narrow_098_CharacterSpacing = 9;
        private static readonly uint[] vti_narrow_098_table = GlyphWidths(49);
        private static readonly uint[] vti_narrow_098_font = BlankGlyphs(vti_narrow_098_table, VTI_Narrow_098_WordsPerStrip);

        private const uint VTI_Narrow_108_Height = 108;
        private const uint VTI_Narrow_108_WordsPerStrip = 7;
        private const uint VTI_Narrow_108_CharacterSpacing = 10;
        /// <summary>
        /// This is the largest array in the class, at 97 × 54 × 7 = 36666 words. Width and words
        /// per strip both scale it, so any edit to either changes the size proportionally.
        /// </summary>
        private static readonly uint[] vti_narrow_108_table = GlyphWidths(54);
        private static readonly uint[] vti_narrow_108_font = BlankGlyphs(vti_narrow_108_table, VTI_Narrow_108_WordsPerStrip);

        /// <summary>
        /// The Sans Condensed Bold outline entries define only a height and words per strip, with
        /// no spacing constant. Their width is exactly half the height (6 gives 3, 44 gives 22).
        /// Their table and font field names leave out the Outline part that appears in their
        /// constants.
        /// </summary>
        private const uint Sans_Condensed_Bold_006_Outline_Height = 6;
        private const uint Sans_Condensed_Bold_006_Outline_WordsPerStrip = 1;
        /// <summary>
        /// The smallest array in the class, at 97 × 3 × 1 = 291 words.
        /// </summary>
        private static readonly uint[] sans_condensed_bold_006_table = GlyphWidths(3);
        private static readonly uint[] sans_condensed_bold_006_font = BlankGlyphs(sans_condensed_bold_006_table, Sans_Condensed_Bold_006_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_008_Outline_Height = 8;
        private const uint Sans_Condensed_Bold_008_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_008_table = GlyphWidths(4);
        private static readonly uint[] sans_condensed_bold_008_font = BlankGlyphs(sans_condensed_bold_008_table, Sans_Condensed_Bold_008_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_010_Outline_Height = 10;
        private const uint Sans_Condensed_Bold_010_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_010_table = GlyphWidths(5);
        private static readonly uint[] sans_condensed_bold_010_font = BlankGlyphs(sans_condensed_bold_010_table, Sans_Condensed_Bold_010_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_012_Outline_Height = 12;
        private const uint Sans_Condensed_Bold_012_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_012_table = GlyphWidths(6);
        private static readonly uint[] sans_condensed_bold_012_font = BlankGlyphs(sans_condensed_bold_012_table, Sans_Condensed_Bold_012_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_014_Outline_Height = 14;
        private const uint Sans_Condensed_Bold_014_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_014_table = GlyphWidths(7);
        private static readonly uint[] sans_condensed_bold_014_font = BlankGlyphs(sans_condensed_bold_014_table, Sans_Condensed_Bold_014_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_016_Outline_Height = 16;
        private const uint Sans_Condensed_Bold_016_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_016_table = GlyphWidths(8);
        private static readonly uint[] sans_condensed_bold_016_font = BlankGlyphs(sans_condensed_bold_016_table, Sans_Condensed_Bold_016_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_020_Outline_Height = 20;
        private const uint Sans_Condensed_Bold_020_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_020_table = GlyphWidths(10);
        private static readonly uint[] sans_condensed_bold_020_font = BlankGlyphs(sans_condensed_bold_020_table, Sans_Condensed_Bold_020_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_024_Outline_Height = 24;
        private const uint Sans_Condensed_Bold_024_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_024_table = GlyphWidths(12);
        private static readonly uint[] sans_condensed_bold_024_font = BlankGlyphs(sans_condensed_bold_024_table, Sans_Condensed_Bold_024_Outline_WordsPerStrip);

        /// <summary>
        /// This is the last single-word Sans size, since 28 over 32 rounds up to 1. Its array holds
        /// 97 × 14 = 1358 words.
        /// </summary>
        private const uint Sans_Condensed_Bold_028_Outline_Height = 28;
        private const uint Sans_Condensed_Bold_028_Outline_WordsPerStrip = 1;
        private static readonly uint[] sans_condensed_bold_028_table = GlyphWidths(14);
        private static readonly uint[] sans_condensed_bold_028_font = BlankGlyphs(sans_condensed_bold_028_table, Sans_Condensed_Bold_028_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_036_Outline_Height = 36;
        /// <summary>
        /// 36 exceeds 32, so words per strip becomes 2, giving 97 × 18 × 2 = 3492 words.
        /// </summary>
        private const uint Sans_Condensed_Bold_036_Outline_WordsPerStrip = 2;
        private static readonly uint[] sans_condensed_bold_036_table = GlyphWidths(18);
        private static readonly uint[] sans_condensed_bold_036_font = BlankGlyphs(sans_condensed_bold_036_table, Sans_Condensed_Bold_036_Outline_WordsPerStrip);

        private const uint Sans_Condensed_Bold_044_Outline_Height = 44;
        private const uint Sans_Condensed_Bold_044_Outline_WordsPerStrip = 2;
        private static readonly uint[] sans_condensed_bold_044_table = GlyphWidths(22);
        /// <summary>
        /// This is the largest Sans Condensed Bold array, at 97 × 22 × 2 = 4268 words.
        /// </summary>
        private static readonly uint[] sans_condensed_bold_044_font = BlankGlyphs(sans_condensed_bold_044_table, Sans_Condensed_Bold_044_Outline_WordsPerStrip);
    }
}
