/*
 * One font size's glyph metrics and packed glyph data, with an optional outline variant, as held
 * by SignFonts.
 */
namespace SolviTra
{
	internal static partial class SignFonts
	{
		private class font_size_entry
		{
			public uint Height;
			public uint WordsPerStrip;
			public bool YInverted;
			public uint WordSize;
			public uint CharacterSpacing;
			public int[] CharacterMap;
			public uint[] Widths;
			public uint[] Data;
			public uint[] OutlineWidths;
			public uint[] OutlineData;
		}
	}
}
