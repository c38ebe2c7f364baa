/*
 * Pre-renders the printable characters from '!' to 'z' of a font family into one horizontal strip
 * bitmap per style (regular, bold, italic, bold italic) and draws single characters from those
 * strips in a chosen color, with an optional border and shadow. A strip is either built by drawing
 * each glyph with GDI+, cropping it to its ink and packing the results side by side, or loaded
 * from a per-style file that holds a PNG image followed by one width byte per character. Each
 * strip keeps a start offset and a width per character, and a character is found by its offset
 * from '!'. Import renders and saves every size from FontSizeMin to FontSizeMax, and the file
 * constructor loads one size back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace SolviTra
{
	public class BitmapFont
	{
		/// <summary>
		/// Range of point sizes Import renders, inclusive, in whole-point steps: 6 through 72 gives
		/// 67 sizes.
		/// </summary>
		public static float FontSizeMin = 6;
		public static float FontSizeMax = 72;

		#region Declarations, Properties

		/// <summary>
		/// Holds one style's strip: CharStart[i] and CharWidth[i] locate character CharList[i]
		/// horizontally, and every character shares the full strip height CharHeight.
		/// </summary>
		private class BitmapStyle
		{
			private Bitmap m_BitmapChars;
			private int m_CharHeight;
			private int[] m_CharStart;
			private int[] m_CharWidth;
			private FontStyle m_FontStyle;
			private BitmapFont m_Owner;

			/// <summary>
			/// Owner and its FontSize must be set first, because the font size and the lazily sized
			/// CharStart and CharWidth arrays are read from the owner.
			/// </summary>
			public BitmapStyle(BitmapFont owner, Graphics g, FontFamily family, FontStyle style)
			{
				this.Owner = owner;
				this.FontStyle = style;

				Font font = new Font(family, this.Owner.FontSize, this.FontStyle, GraphicsUnit.Point);
				StringFormat format = StringFormat.GenericTypographic;
				// The cell is sized from the measurement of "A" only, and every glyph is drawn
				// into this same cell.
				SizeF textSize = g.MeasureString("A", font, PointF.Empty, format);
				Size bitmapSize = Size.Ceiling(textSize);

				// bitmap must be slightly larger than text to prevent clipping
				int margin = Common.DivideRounded(bitmapSize.Height, 4d);
				bitmapSize.Height += margin * 2;
				// The cell is twice as wide as its padded height, and each glyph is drawn a
				// quarter of that width in from the left, leaving blank space on both sides.
				bitmapSize.Width = bitmapSize.Height * 2;

				int totalWidth = 0;
				// minY and maxY are not reset per character: they accumulate the topmost and
				// bottommost inked rows over all glyphs, so the strip height fits the union of
				// every glyph's vertical extent.
				int minY = bitmapSize.Height - 1;
				int maxY = 0;

				Bitmap bmpOne = new Bitmap(bitmapSize.Width, bitmapSize.Height);
				Bitmap[] bmpAll = new Bitmap[owner.CharList.Length];
				SolidBrush brush = new SolidBrush(Color.White);
				Graphics gOne = Graphics.FromImage(bmpOne);
				// Single-bit rendering without antialiasing, so drawn pixels are solid white, the
				// exact color the remap table in the private DrawChar replaces.
				gOne.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

				// create one bitmap for each valid character
				for(int i = 0; i < owner.CharList.Length; i++)
				{
					// create a bitmap for one character
					string s = owner.CharList[i].ToString();
					gOne.Clear(Color.Transparent);
					gOne.DrawString(s, font, brush, (float)(bmpOne.Width / 4), (float)margin, format);

					// copy bitmap as array
					BitmapArray pixMatrix = new BitmapArray(bmpOne);

					// find left and right boundaries of character
					int ptL = -1;
					int ptR = -1;
					// Column scan: ptL becomes the first column holding any nonzero pixel, and ptR
					// holds a width, the distance from ptL to the latest inked column plus one.
					// Example: ink in columns 10 and 14 gives ptL 10 and ptR 5.
					for(int x = 0; x < pixMatrix.Size.Width; x++)
						for(int y = 0; y < pixMatrix.Size.Height; y++)
							if (pixMatrix[x, y] != 0)
							{
								if (ptL < 0) ptL = x;
								ptR = x - ptL + 1;
								break;
							}
					// A glyph with no ink keeps a one-pixel-wide blank column, so its width is
					// never zero.
					if (ptL < 0)
					{
						ptL = 0;
						ptR = 1;
					}

					// find vertical boundaries of character
					for(int y = 0; y < pixMatrix.Size.Height; y++)
						for(int x = ptL; x < ptL + ptR; x++)
							if (pixMatrix[x, y] != 0 && minY > y)
								minY = y;
					for(int y = pixMatrix.Size.Height - 1; y >= 0; y--)
						for(int x = ptL; x < ptL + ptR; x++)
							if (pixMatrix[x, y] != 0 && maxY < y)
								maxY = y;
					
					// crop bitmap to match left & right boundaries
					Rectangle cropOne = new Rectangle(ptL, 0, ptR, bmpOne.Height);
					// Each cropped glyph keeps the full cell height; rows outside minY..maxY are
					// dropped only when copying into the strip, after all glyphs are known.
					bmpAll[i] = bmpOne.Clone(cropOne, bmpOne.PixelFormat);
					totalWidth += ptR;
				}
				gOne.Dispose();
				brush.Dispose();
				font.Dispose();

				// Example: if the highest ink over all glyphs is row 3 and the lowest is row 22,
				// the strip is 20 pixels tall.
				this.CharHeight = maxY - minY + 1;
				this.BitmapChars = new Bitmap(totalWidth, this.CharHeight);
				Graphics gAll = Graphics.FromImage(this.BitmapChars);
				for(int i = 0; i < owner.CharList.Length; i++)
				{
					Bitmap bmp = bmpAll[i];
					Rectangle rSrc = new Rectangle(0, minY, bmp.Width, this.CharHeight);
					Rectangle rDest = new Rectangle(this.CharStart[i], 0, bmp.Width, this.CharHeight);
					gAll.DrawImage(bmp, rDest, rSrc, GraphicsUnit.Pixel);
					this.CharWidth[i] = bmp.Width;
					bmp.Dispose();
					// CharStart[0] stays 0 from the fresh array, and each next start is the
					// previous start plus width, so widths 5, 3 and 7 give starts 0, 5 and 8.
					if (i < this.CharStart.Length - 1)
						this.CharStart[i + 1] = this.CharStart[i] + this.CharWidth[i];
				}
				gAll.Dispose();
				bmpOne.Dispose();
			}

			/// <summary>
			/// Reads the layout written by SaveToFile: the image is decoded from the stream, then
			/// the last 90 bytes, one per character in CharList order, are read as widths and the
			/// starts rebuilt from them.
			/// </summary>
			public BitmapStyle(BitmapFont owner, string filePath, FontStyle style)
			{
				this.Owner = owner;
				this.FontStyle = style;

				System.IO.Stream s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				using (Bitmap bitmap = new Bitmap(s))
				{
					// Copied so BitmapChars does not depend on the stream, which is closed at the
					// end of the constructor.
					this.BitmapChars = new Bitmap(bitmap);
				}
				// The strip height is taken from the image itself, so no height is stored in the
				// trailing bytes.
				this.CharHeight = this.BitmapChars.Height;

				byte[] b = new byte[this.CharWidth.Length];
				// Seeks to the width block counted back from the end of the file, regardless of
				// where decoding left the stream.
				s.Position = s.Length - b.Length;
				s.Read(b, 0, b.Length);
				for(int i = 0; i < this.CharWidth.Length; i++)
				{
					this.CharWidth[i] = b[i];
					if (i < this.CharStart.Length - 1)
						this.CharStart[i + 1] = this.CharStart[i] + this.CharWidth[i];
				}
				s.Close();
			}

			public Bitmap BitmapChars
			{
				get { return m_BitmapChars; }
				set { m_BitmapChars = value; }
			}

			public int CharHeight
			{
				get { return m_CharHeight; }
				set { m_CharHeight = value; }
			}

			/// <summary>
			/// Allocated on first access with one entry per CharList entry, so Owner must be
			/// assigned before this is read.
			/// </summary>
			public int[] CharStart
			{
				get
				{
					if (m_CharStart == null)
						m_CharStart = new int[this.Owner.CharList.Length];
					return m_CharStart;
				}
				set { m_CharStart = value; }
			}

			public int[] CharWidth
			{
				get
				{
					if (m_CharWidth == null)
						m_CharWidth = new int[this.Owner.CharList.Length];
					return m_CharWidth;
				}
				set { m_CharWidth = value; }
			}

			public FontStyle FontStyle
			{
				get { return m_FontStyle; }
				set { m_FontStyle = value; }
			}

			public BitmapFont Owner
			{
				get { return m_Owner; }
				set { m_Owner = value; }
			}

			/// <summary>
			/// Characters outside '!'..'z', such as a space, yield a blank bitmap of the width
			/// GetCharWidth gives them, so they still advance the pen. A valid character maps by
			/// its offset from '!'; '^' and '`' land on the '¢' and '°' glyphs stored in their
			/// slots. Returns null when the stored width is zero.
			/// </summary>
			public Bitmap GetBitmapChar(char c)
			{
				if (!BitmapFont.IsValidChar(c))
					return new Bitmap(this.GetCharWidth(c), this.CharHeight);

				Bitmap bmp = null;
				int index = (int)(c - '!');

				if (index >= 0 && index < m_CharStart.Length)
				{
					Rectangle rect = new Rectangle(
						m_CharStart[index],
						0,
						m_CharWidth[index],
						m_CharHeight);

					if (rect.Width > 0 && rect.Height > 0)
						bmp = BitmapChars.Clone(rect, PixelFormat.Format32bppArgb);
				}
				return bmp;
			}

			/// <summary>
			/// Characters outside '!'..'z' get a width computed by Common.DivideRounded from
			/// CharHeight and 4, the same value GetBitmapChar uses for their blank bitmap.
			/// </summary>
			public int GetCharWidth(char c)
			{
				if (!BitmapFont.IsValidChar(c))
					return Common.DivideRounded(this.CharHeight, 4d);

				int width = 0;
				int index = (int)(c - '!');

				if (index >= 0 && index < m_CharWidth.Length)
				{
					width = m_CharWidth[index];
				}

				return width;
			}

			/// <summary>
			/// Writes the strip as PNG, then appends one byte per character width, replacing any
			/// existing file; widths are cast to byte, so a width above 255 keeps only its low
			/// eight bits.
			/// </summary>
			public void SaveToFile()
			{
				string path = BitmapFont.FilePath(this.Owner.FontName, this.Owner.FontSize, this.FontStyle);
				Stream s = new FileStream(path, FileMode.Create);
				this.BitmapChars.Save(s, ImageFormat.Png);

				// append widths of characters in bytes
				byte[] widths = new byte[this.CharWidth.Length];
				for(int i = 0; i < widths.Length; i++)
					widths[i] = (byte)this.CharWidth[i];
				s.Write(widths, 0, widths.Length);

				s.Close();
			}
		}

		private EventHandler m_Imported;

		/// <summary>
		/// Slots 0 to 3 hold regular, bold, italic and bold italic; SaveToFile walks this array
		/// while lookups go through the four named fields, so both must be assigned together as the
		/// constructors do.
		/// </summary>
		private BitmapStyle[] m_BitmapStyles = new BitmapStyle[4];
		private BitmapStyle m_BitmapNormal = null;
		private BitmapStyle m_BitmapBold = null;
		private BitmapStyle m_BitmapItalic = null;
		private BitmapStyle m_BitmapBoth = null;
		private char[] m_CharList;
		private ColorValue m_ColorBorder;
		private ColorValue m_ColorShadow;
		private ColorValue m_ColorValue;
		private string m_FontName;
		private float m_FontSize = 0;

		private BitmapStyle BitmapNormal
		{
			get { return m_BitmapNormal; }
			set { m_BitmapNormal = value; }
		}

		private BitmapStyle BitmapBold
		{
			get { return m_BitmapBold; }
			set { m_BitmapBold = value; }
		}

		private BitmapStyle BitmapItalic
		{
			get { return m_BitmapItalic; }
			set { m_BitmapItalic = value; }
		}

		private BitmapStyle BitmapBoth
		{
			get { return m_BitmapBoth; }
			set { m_BitmapBoth = value; }
		}

		private BitmapStyle[] BitmapStyles
		{
			get { return m_BitmapStyles; }
			set { m_BitmapStyles = value; }
		}

		private char[] CharList
		{
			get
			{
				// start with ! and end with z
				if (m_CharList == null)
				{
					// 90 entries, '!' at index 0 to 'z' at index 89, matching IsValidChar; index i
					// holds '!' + i except the two substitutions below, whose glyphs are rendered
					// and then shown in place of '^' and '`'.
					m_CharList = new char[90];
					for(int i = 0; i < m_CharList.Length; i++)
					{
						m_CharList[i] = (char)((ushort)i + '!');
					}
					m_CharList[61] = '¢'; // substitute for '^' (caret)
					m_CharList[63] = '°'; // substitute for '`' (backtick)
				}
				return m_CharList;
			}
		}

		public ColorValue ColorBorder
		{
			get { return m_ColorBorder; }
			set { m_ColorBorder = value; }
		}

		public ColorValue ColorShadow
		{
			get { return m_ColorShadow; }
			set { m_ColorShadow = value; }
		}

		public ColorValue ColorValue
		{
			get { return m_ColorValue; }
			set { m_ColorValue = value; }
		}

		public string FontName
		{
			get { return m_FontName; }
			set { m_FontName = value; }
		}

		public float FontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		#endregion Declarations, Properties

		#region Constructors

		public BitmapFont()
		{
		}

		/// <summary>
		/// FontSize is set before any BitmapStyle is built because the style constructor reads it;
		/// styles the family lacks stay null.
		/// </summary>
		public BitmapFont(Graphics g, FontFamily family, float fontSize)
		{
			this.FontName = family.Name;
			this.FontSize = fontSize;
			if (family.IsStyleAvailable(FontStyle.Regular))
			{
				BitmapStyles[0] =
					this.BitmapNormal = new BitmapStyle(this, g, family, FontStyle.Regular);
			}
			if (family.IsStyleAvailable(FontStyle.Bold))
			{
				BitmapStyles[1] =
					this.BitmapBold = new BitmapStyle(this, g, family, FontStyle.Bold);
			}
			if (family.IsStyleAvailable(FontStyle.Italic))
			{
				BitmapStyles[2] =
					this.BitmapItalic = new BitmapStyle(this, g, family, FontStyle.Italic);
			}
			if (family.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
			{
				BitmapStyles[3] =
					this.BitmapBoth = new BitmapStyle(this, g, family, FontStyle.Bold | FontStyle.Italic);
			}
		}

		/// <summary>
		/// If no file for this name at this size exists, the name switches to the fixed fallback
		/// family before the per-style paths are built; any style whose file is missing stays null,
		/// and if none exist the font has no styles at all.
		/// </summary>
		public BitmapFont(string fontName, float fontSize)
		{
			this.FontName = fontName;
			this.FontSize = fontSize;
			if (!Exists(fontName, this.FontSize))
				this.FontName = "Arial";
			string path = FilePath(this.FontName, this.FontSize, FontStyle.Regular);
			if (System.IO.File.Exists(path))
			{
				BitmapStyles[0] =
					this.BitmapNormal = new BitmapStyle(this, path, FontStyle.Regular);
			}
			path = FilePath(this.FontName, this.FontSize, FontStyle.Bold);
			if (System.IO.File.Exists(path))
			{
				BitmapStyles[1] =
					this.BitmapBold = new BitmapStyle(this, path, FontStyle.Bold);
			}
			path = FilePath(this.FontName, this.FontSize, FontStyle.Italic);
			if (System.IO.File.Exists(path))
			{
				BitmapStyles[2] =
					this.BitmapItalic = new BitmapStyle(this, path, FontStyle.Italic);
			}
			path = FilePath(this.FontName, this.FontSize, FontStyle.Bold | FontStyle.Italic);
			if (System.IO.File.Exists(path))
			{
				BitmapStyles[3] =
					this.BitmapBoth = new BitmapStyle(this, path, FontStyle.Bold | FontStyle.Italic);
			}
		}

		#endregion Constructors

		#region Event Handling

		public event EventHandler Imported
		{
			add	{ this.m_Imported += value; }
			remove { this.m_Imported -= value; }
		}

		#endregion Event Handling

		#region Methods

		public int DrawChar(Graphics g, char c, int x, int y, FontStyle style)
		{
			return DrawChar(g, c, x, y, style, 255);
		}

		/// <summary>
		/// Draws at the upper-left corner (x, y) and returns the horizontal advance: the glyph
		/// width plus 2 for a border and 2 for a shadow, so a 7-pixel glyph with both returns 11.
		/// ColorValue and the requested style are both dereferenced here, so both must exist.
		/// </summary>
		public int DrawChar(Graphics g, char c, int x, int y, FontStyle style, int alpha)
		{
			// x & y represent upper left corner of character
			int x2 = x; // x position of char in border
			int y2 = y; // y position of char in border
			int totalBorder = 0; // total width taken by the border

			// negative alpha draws black mask
			bool mask = false;
			int maskAlpha = alpha;
			// Negative alpha selects mask mode and maps back to a 0..255 alpha: -1 gives 0 and
			// -256 gives 255.
			if (maskAlpha < 0)
			{
				maskAlpha = Math.Abs(maskAlpha + 1);
				mask = true;
			}

			Color color;
			Bitmap bmpChar = GetCharBitmap(c, style);

			// draw border (if specified)
			if (this.ColorBorder != null)
			{
				color = this.ColorBorder.GetColor(maskAlpha);
				// Draws the glyph at the eight positions around (x + 1, y + 1), forming a
				// one-pixel outline, and the main glyph is then shifted to that center.
				for(int x1 = 0; x1 <= 2; x1++)
					for(int y1 = 0; y1 <= 2; y1++)
						if (!(x1 == 1 && y1 == 1)) // skip middle, draw later
							DrawChar(g, bmpChar, x + x1, y + y1, color, false);
				x2++;
				y2++;
				totalBorder += 2;
			}

			// draw shadow (if specified)
			if (this.ColorShadow != null)
			{
				color = this.ColorShadow.GetColor(maskAlpha);
				// Shadow copies sit 1 and 2 pixels diagonally down-right of (x, y), drawn after
				// the border and before the main glyph so the glyph stays on top; the shadow does
				// not shift the main glyph.
				for (int i = 1; i <= 2; i++)
					DrawChar(g, bmpChar, x + i, y + i, color, false);
				totalBorder += 2;
			}

			// draw char
			color = this.ColorValue.GetColor(maskAlpha);
			int width = DrawChar(g, bmpChar, x2, y2, color, mask);
			bmpChar.Dispose();
			return width + totalBorder;
		}

		/// <summary>
		/// Recolors a white-on-transparent glyph by remapping opaque white to color and draws it
		/// only when its rectangle is visible, yet always returns its width so layout advances
		/// either way.
		/// </summary>
		private int DrawChar(Graphics g, Bitmap bmpChar, int x, int y, Color color, bool mask)
		{
			int width = bmpChar.Width;
			int height = bmpChar.Height;

			Rectangle rect = new Rectangle(x, y, width, height);
			if (g.IsVisible(rect))
			{
				ColorMap[] map = new ColorMap[mask ? 2 : 1];

				// draw colored mask over char
				map[0] = new ColorMap();
				map[0].OldColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
				map[0].NewColor = color;

				// draw clear mask over parts of char that antialiased into the background surface
				// use compositing SourceCopy to mask

				Color colorClear;
				// In mask mode, transparent black pixels are also remapped, to color at full
				// opacity, and SourceCopy makes the drawn pixels replace the destination instead
				// of blending, so the whole glyph rectangle is overwritten.
				if (mask)
				{
					colorClear = Color.FromArgb(0xFF, color);
					map[1] = new ColorMap();
					map[1].OldColor = Color.FromArgb(0, 0, 0, 0);
					map[1].NewColor = colorClear;
					g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				}

				ImageAttributes attr = new ImageAttributes();
				attr.SetRemapTable(map);

				g.DrawImage(bmpChar, rect, 0, 0, width, height, GraphicsUnit.Pixel, attr);
				attr.Dispose();
				// Afterwards the Graphics is left in SourceOver with its clip reset, whatever
				// settings the caller had.
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

				g.ResetClip();
			}
			return width;

		}

		public static bool Exists(string fontName)
		{
			// Matches any file of this name in the font's folder, regardless of size or style.
			string fileName = fontName + ";*.bmf";
			string dir = Common.DatabasePath("FontFiles", fontName); 
			if (!Directory.Exists(dir))
				return false;

			string[] files = System.IO.Directory.GetFiles(dir, fileName);
			return (files.Length > 0);
		}

		public static bool Exists(string fontName, float points)
		{
			// Size is formatted with two digits, so 6 points matches "name;06;*.bmf"; this pattern
			// must stay in step with FileName.
			string fileName = fontName + ";" + points.ToString("00") + ";*.bmf";
			string dir = Common.DatabasePath("FontFiles", fontName); 
			if (!Directory.Exists(dir))
				return false;

			string[] files = System.IO.Directory.GetFiles(dir, fileName);
			return (files.Length > 0);
		}

		public static string FileName(string fontName, float points, FontStyle style)
		{
			// Style is written by its enum name, so Bold with Italic at 12 points gives
			// "name;12;Bold, Italic.bmf".
			return fontName + ";" + points.ToString("00") + ";" + style + ".bmf";
		}

		public static string FilePath(string fontName, float points, FontStyle style)
		{
			string fileName = FileName(fontName, points, style);
			return Common.DatabasePath(Path.Combine("FontFiles", fontName), fileName);
		}

		public static FontStyle FontStyleParse(string style)
		{
			 // Case-insensitive substring check, so "Bold Italic" or "bolditalic" give Bold |
			 // Italic, and text with neither word gives Regular.
			 FontStyle styleValue = FontStyle.Regular;
			if (style.ToLower().Contains("italic"))
				styleValue |= FontStyle.Italic;
			if (style.ToLower().Contains("bold"))
				styleValue |= FontStyle.Bold;
			return styleValue;
		}

		private BitmapStyle GetBitmapStyle(FontStyle style)
		{
			// Only exact combinations match; a style that includes Underline or Strikeout returns
			// null, which GetBitmapHeight and GetBitmapWidth turn into 0.
			switch (style)
			{
				case FontStyle.Regular :
					return m_BitmapNormal;
				case FontStyle.Bold :
					return m_BitmapBold;
				case FontStyle.Italic :
					return m_BitmapItalic;
				case (FontStyle.Bold | FontStyle.Italic) :
					return m_BitmapBoth;
				default :
					return null;
			}
		}

		public int GetBitmapHeight(FontStyle style)
		{
			int height = 0;
			BitmapStyle bmpStyle = GetBitmapStyle(style);
			if (bmpStyle != null)
				height = bmpStyle.CharHeight;
			return height;
		}

		public int GetBitmapWidth(char c, FontStyle style)
		{
			int width = 0;
			BitmapStyle bmpStyle = GetBitmapStyle(style);
			if (bmpStyle != null)
				width = bmpStyle.GetCharWidth(c);
			return width;
		}

		private Bitmap GetCharBitmap(char c, FontStyle style)
		{
			Bitmap bmp = null;
			BitmapStyle bmpStyle = GetBitmapStyle(style);
			if (bmpStyle != null)
				bmp = bmpStyle.GetBitmapChar(c);
			return bmp;
		}

		public void Import(Graphics g, FontFamily fontFamily)
		{
			// Each size gets a fresh BitmapFont written straight to files; this instance only
			// records the size for Imported handlers, and only when a handler is attached.
			for (float fontSizePoints = FontSizeMin; fontSizePoints <= FontSizeMax; fontSizePoints +=  1)
			{
				BitmapFont bmpFont = new BitmapFont(g, fontFamily, fontSizePoints);
				bmpFont.SaveToFile();
				if (this.m_Imported != null)
				{
					this.FontSize = fontSizePoints;
					this.m_Imported(this, EventArgs.Empty);
				}
			}
		}

		public static bool IsValidChar(char c)
		{
			// '{' is the character after 'z', so the valid range is exactly the 90 CharList slots.
			return (c >= '!' && c < '{');
		}

		public bool IsValidStyle(FontStyle style)
		{
			switch(style)
			{
				case FontStyle.Regular:
					return (this.BitmapNormal != null);
				case FontStyle.Bold:
					return (this.BitmapBold != null);
				case FontStyle.Italic:
					return (this.BitmapItalic != null);
				case (FontStyle.Bold | FontStyle.Italic):
					return (this.BitmapBoth != null);
				default:
					return false;
			}
		}

		/// <summary>
		/// Saves each style that was built, one file per style, at the path FilePath gives.
		/// </summary>
		public void SaveToFile()
		{
			foreach(BitmapStyle bmpStyle in this.BitmapStyles)
			{
				if (bmpStyle != null)
					bmpStyle.SaveToFile();
			}
		}

		#endregion Methods
	}
}
