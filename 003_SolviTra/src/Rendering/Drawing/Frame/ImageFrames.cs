using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace SolviTra
{
	/// <summary>
	/// The frames of a picture: one for a still image, several for an animated GIF, whose
	/// frame delays are turned into sign frames.
	/// </summary>
	public class ImageFrames : IDisposable
	{
		#region Fields (4) 

		private const int                       PropertyTagFrameDelay = 0x5100;

		private Bitmap[]                        m_Frames;

		private int[]                           m_SignFrames;

		private int                             m_ActiveFrame;

		#endregion Fields 

		#region Constructors (2) 

		public ImageFrames(string path)
		{
			using (Image image = Image.FromFile(path))
			{
				LoadFrames(image);
			}
		}

		public ImageFrames(Bitmap bitmap)
		{
			LoadFrames(bitmap);
		}

		#endregion Constructors 

		#region Properties (3) 

		public int ActiveFrame
		{
			set { m_ActiveFrame = Math.Max(0, Math.Min(value, m_Frames.Length - 1)); }
		}

		public int FrameCount
		{
			get { return m_Frames.Length; }
		}

		/// <summary>
		/// The sign frame at which each image frame ends; the last is the length of one loop.
		/// </summary>
		public int[] SignFrames
		{
			get { return m_SignFrames; }
		}

		#endregion Properties 

		#region Methods (3) 

		private void LoadFrames(Image image)
		{
			int count = 1;
			if (Array.IndexOf(image.FrameDimensionsList, FrameDimension.Time.Guid) >= 0)
			{
				count = image.GetFrameCount(FrameDimension.Time);
			}

			int frameRate = Global.SignProfile.FrameRate;
			int signFrames = 0;
			m_Frames = new Bitmap[count];
			m_SignFrames = new int[count];
			for (int i = 0; i < count; i++)
			{
				if (count > 1)
				{
					image.SelectActiveFrame(FrameDimension.Time, i);
				}
				m_Frames[i] = new Bitmap(image);

				// GIF delays are in hundredths of a second, all frames' in one list (or, as Mono
				// reads them, the active frame's alone); browsers show a zero delay as 1/10 s.
				int delay = 0;
				if (Array.IndexOf(image.PropertyIdList, PropertyTagFrameDelay) >= 0)
				{
					byte[] delays = image.GetPropertyItem(PropertyTagFrameDelay).Value;
					delay = BitConverter.ToInt32(delays, delays.Length >= count * 4 ? i * 4 : 0);
				}
				delay = delay > 0 ? delay : 10;
				signFrames += Math.Max(1, Common.DivideRounded(delay * frameRate, 100));
				m_SignFrames[i] = signFrames;
			}
		}

		public void Draw(Graphics g, Rectangle rect, bool transparent)
		{
			Bitmap frame = m_Frames[m_ActiveFrame];
			if (transparent)
			{
				// The colour of the top left pixel is the background, left out.
				using (ImageAttributes attributes = new ImageAttributes())
				{
					Color key = frame.GetPixel(0, 0);
					attributes.SetColorKey(key, key);
					g.DrawImage(frame, rect, 0, 0, frame.Width, frame.Height, GraphicsUnit.Pixel, attributes);
				}
			}
			else
			{
				g.DrawImage(frame, rect);
			}
		}

		public void Dispose()
		{
			foreach (Bitmap frame in m_Frames)
			{
				frame.Dispose();
			}
		}

		#endregion Methods 
	}
}
