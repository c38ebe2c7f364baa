/*
 * Holds a bitmap as a flat array of 32-bit ARGB pixels so they can be read and rewritten without
 * going back through GDI+ for each pixel. An instance is filled once, from a locked Bitmap, from
 * another instance, or from separate red, green and blue byte planes, and is never changed
 * afterwards. Every output method builds a new pixel array, locks the target Bitmap for writing,
 * block-copies the array in and unlocks it. Pixels are stored row by row, so (x, y) sits at index
 * x + y * Width.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SolviTra
{
	internal class BitmapArray
	{
		/// <summary>
		/// Dimensions used to map (x, y) onto the flat pixel array.
		/// </summary>
		private Size m_Size;
		/// <summary>
		/// One int per pixel, packed as 0xAARRGGBB.
		/// </summary>
		private int[] m_Pixels;

		public BitmapArray(Bitmap bitmap)
		{
			Rectangle rectangle;
			BitmapData bitmapData;

			rectangle = new Rectangle(Point.Empty, bitmap.Size);
			// Asking for Format32bppArgb makes GDI+ hand back 32-bit ARGB pixels whatever the
			// source format is, so each one fits in a single int.
			bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			m_Size = new Size(bitmapData.Width, bitmapData.Height);
			Pixels = new int[Size.Width * Size.Height];

			Marshal.Copy(bitmapData.Scan0, m_Pixels, 0, Pixels.Length);

			// The bits have to be unlocked to release the bitmap again; the pixels have already
			// been copied into the managed array by this point.
			bitmap.UnlockBits(bitmapData);
		}

		public BitmapArray(BitmapArray bitmapArray)
		{
			m_Size = bitmapArray.Size;
			Pixels = new int[bitmapArray.Pixels.Length];
			// Copies element by element, so the new instance does not share its array with the
			// source.
			for (int i = 0; i < Pixels.Length; ++i)
			{
				Pixels[i] = bitmapArray.Pixels[i];
			}
		}

		/// <summary>
		/// Passing the same plane as red, green and blue gives a gray image.
		/// </summary>
		public BitmapArray(Size size, Byte[] channel)
			: this(size, channel, channel, channel)
		{
		}

		public BitmapArray(Size size, Byte[] channelR, Byte[] channelG, Byte[] channelB)
		{
			m_Size = size;
			// The pixel count comes from the red plane's length and not from size, so all three
			// planes must hold at least that many bytes.
			Pixels = new int[channelR.Length];
			for (int i = 0; i < Pixels.Length; ++i)
			{
				// Alpha is forced to fully opaque; for example R 0x12, G 0x34, B 0x56 gives
				// 0xFF123456.
				Pixels[i] = unchecked((int)0xFF000000) | channelR[i] << 16 | channelG[i] << 8 | channelB[i];
			}
		}

		public int this[int x, int y]
		{
			// Row-major lookup, with no bounds check beyond the array's own.
			get { return Pixels[x + y * m_Size.Width]; }
		}

		public Size Size
		{
			get { return m_Size; }
		}

		public int Width
		{
			get { return m_Size.Width; }
		}

		public int Height
		{
			get { return m_Size.Height; }
		}

		private int[] Pixels
		{
			get { return m_Pixels; }
			set { m_Pixels = value; }
		}

		public byte[] ChannelArray(ColorChannel colorChannel)
		{
			byte channelValue = 0;
			byte[] channelArray;

			channelArray = new byte[Pixels.Length];
			for (int i = 0; i < channelArray.Length; ++i)
			{
				int pixel = Pixels[i];
				switch (colorChannel)
				{
				// For example a pixel of 0xFF123456 gives 0x12 for R, 0x34 for G and 0x56 for B.
				case ColorChannel.R: channelValue = (byte)((pixel >> 0x10) & 0xFF); break;
				case ColorChannel.G: channelValue = (byte)((pixel >> 0x08) & 0xFF); break;
				case ColorChannel.B: channelValue = (byte)((pixel >> 0x00) & 0xFF); break;
				}
				channelArray[i] = channelValue;
			}
			return channelArray;
		}

		/// <summary>
		/// Magnifies the image into bitmap, turning each source pixel into a square block and
		/// optionally drawing a black grid line along the top and left edge of each block.
		/// </summary>
		public void DrawScaled(Bitmap bitmap, bool showGrid)
		{
			int width, height;
			int scaleSize;
			int borderColor;
			int[] newPixels;

			width = Size.Width;
			height = Size.Height;

			// The block size is the integer ratio of the widths and is used for both axes. For
			// example, drawing 32 columns into 100 gives 3, so the last 4 columns are never
			// written and stay 0, which is transparent black.
			scaleSize =  bitmap.Width / width;
			borderColor = Color.Black.ToArgb();
			newPixels = new int[bitmap.Width * bitmap.Height];

			// Grid lines are only drawn when blocks are at least 4 pixels wide, so a 1-pixel line
			// does not swallow most of a small block.
			bool drawGrid = showGrid && scaleSize >= 4;

			for (int x = 0; x < width; x++)
			{
				int offsetX = x * scaleSize;
				for (int y = 0; y < height; y++)
				{
					int offsetY = y * scaleSize;
					int color = this[x, y];
					for (int a = 0; a < scaleSize; a++)
					{
						for (int b = 0; b < scaleSize; b++)
						{
							if (drawGrid && (a == 0 || b == 0))
							{
								newPixels[(offsetX + a) + ((offsetY + b) * bitmap.Width)] = borderColor;
							}
							else
							{
								newPixels[(offsetX + a) + ((offsetY + b) * bitmap.Width)] = color;
							}
						}
					}
				}
			}

			Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

			// The whole target is overwritten, including any area that the blocks do not cover.
			BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

			Marshal.Copy(newPixels, 0, bitmapData.Scan0, newPixels.Length);

			bitmap.UnlockBits(bitmapData);
		}

		public bool EqualTo(BitmapArray comp)
		{
			if (comp == null)
			{
				return false;
			}

			// The same instance matches itself without any pixel comparison.
			if (comp == this)
			{
				return true;
			}

			// Equal sizes are enough for the loop to use this array's length on both arrays.
			if (Size == comp.Size)
			{
				for (int i = 0; i < Pixels.Length; ++i)
				{
					if (Pixels[i] != comp.Pixels[i])
					{
						return false;
					}
				}
				return true;
			}

			return false;
		}

		public Bitmap GetBitmap()
		{
			Rectangle rectangle = new Rectangle(Point.Empty, Size);
			Bitmap bitmap = new Bitmap(Size.Width, Size.Height);
			BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

			Marshal.Copy(Pixels, 0, bitmapData.Scan0, Pixels.Length);

			bitmap.UnlockBits(bitmapData);

			return bitmap;
		}

		public Bitmap GrayScale()
		{
			int[] newPixels = new int[Pixels.Length];

			for (int i = 0; i < Pixels.Length; ++i)
			{
				// The same gray level goes into red, green and blue, and alpha is forced opaque.
				int gray = Common.GrayLevel(Pixels[i]);
				newPixels[i] = unchecked((int)0xFF000000) | gray << 0x10 | gray << 0x08 | gray;
			}

			Rectangle rectangle = new Rectangle(Point.Empty, Size);
			Bitmap bitmap = new Bitmap(Size.Width, Size.Height);
			BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(newPixels, 0, bitmapData.Scan0, newPixels.Length);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}

		public Bitmap Monochrome(SignColors signColor)
		{
			int[] newPixels = new int[Pixels.Length];

			for (int i = 0; i < Pixels.Length; ++i)
			{
				// Each pixel is converted on its own by Common.Monochrome for the given sign
				// color.
				newPixels[i] = Common.Monochrome(Pixels[i], signColor);
			}

			Rectangle rectangle = new Rectangle(Point.Empty, Size);
			Bitmap bitmap = new Bitmap(Size.Width, Size.Height);
			BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(newPixels, 0, bitmapData.Scan0, newPixels.Length);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}

	}
}
