/*
 * Image layer content that draws one frame of an ImageFrames set into the frame rectangle.
 * FrameSelect chooses the frame: a positive value pins frame FrameSelect-1, zero loops the
 * animation during the Show phase, and a negative value plays the animation once and then holds
 * the last frame. Outside the Show phase, a zero or negative selection uses the first frame.
 * ImageFrames is rebuilt from the resource whenever the resource changes or the object is copied.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;

namespace SolviTra
{
	public class DrawingImage : DrawingFrame
	{
		#region Fields (3) 
		
		private int                             m_FrameSelect;

        private ImageFrames                     m_ImageFrames;

		private bool                            m_Transparent;
		#endregion Fields 

		#region Constructors (3) 

		public DrawingImage()
		{
		}

		public DrawingImage(DrawingImage fromDrawImage)
			: base(fromDrawImage)
		{
            // Cannot share ImageFrames because it gets disposed
            // when the Layer is cleared and then the original frame
            // becomes unusable.
			ImageFrames = new ImageFrames(ResourcePath);

			Transparent = fromDrawImage.Transparent;
			FrameSelect = fromDrawImage.FrameSelect;
		}

		public DrawingImage(XmlElement xmlElement)
			: base(xmlElement)
		{
			string imagePath = this.ResourcePath;

			// Loading fails with an error naming the resource file when the image file is absent.
			if (!File.Exists(imagePath))
			{
				throw new Exception("Resource not found \"" + Path.GetFileName(imagePath) + "\"");
			}

			ImageFrames = new ImageFrames(imagePath);
			Transparent = Attributes.GetValue("Transparent", false);
			FrameSelect = Attributes.GetValue("FrameSelect", 0);
		}

		#endregion Constructors 

		#region Properties (4) 

        public override Elements Element
        {
            get
            {
                return Elements.DrawingImage;
            }
        }

		public int FrameSelect
		{
			get
			{
				return m_FrameSelect;
			}
			set
			{
				m_FrameSelect = value;
			}
		}

        public ImageFrames ImageFrames
        {
            get
            {
                return m_ImageFrames;
            }
            set
            {
                m_ImageFrames = value;
            }
        }

		public bool Transparent
		{
			get
			{
				return m_Transparent;
			}
			set
			{
				m_Transparent = value;
			}
		}

		#endregion Properties 

		#region Methods (5) 

		public override void MakeResource(string filePath)
		{
			// ImageFrames is built after the base call so that it reads ResourcePath as that call
			// leaves it.
			base.MakeResource(filePath);
			ImageFrames = new ImageFrames(ResourcePath);
		}

		public override void MakeResource(Bitmap bitmap)
		{
			base.MakeResource(bitmap);
			ImageFrames = new ImageFrames(bitmap);
		}

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
		{
			Graphics g = Graphics.FromImage(bitmap);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

			if (FrameSelect > 0)
			{
				// Use selected frame
				ImageFrames.ActiveFrame = (FrameSelect - 1);
			}
			else if (phase == Phases.Show)
			{
				// Animate when showing message
				if (ImageFrames.FrameCount > 1)
				{
					// A negative FrameSelect asks GetActiveFrame to stop on the last frame instead
					// of looping.
					ImageFrames.ActiveFrame = GetActiveFrame(frame, FrameSelect < 0);
				}
				else
				{
					ImageFrames.ActiveFrame = 0;
				}
			}
			else
			{
				// Use base frame
				ImageFrames.ActiveFrame = 0;
			}
			
			ImageFrames.Draw(g, FrameRect, Transparent);
			g.Dispose();
		}

        private int GetActiveFrame(int signFrame, bool stop)
        {
            // The SignFrames entries act as running end positions, and the last entry is the loop
            // length. With {3,5,9}, sign frame 4 gives 4 % 9 = 4; the first entry above 4 is 5, so
            // the result is frame 1. Sign frame 11 wraps to 2, which gives frame 0. With stop set,
            // sign frame 10 returns 2.
            int ix = ImageFrames.SignFrames.Length - 1;
            int loopFrames = ImageFrames.SignFrames[ix];

            if (stop && signFrame >= loopFrames)
            {
                return ix;
            }

            int loopFrame = signFrame % loopFrames;

            for (int i = 0; i < ImageFrames.SignFrames.Length; i++)
            {
                if (loopFrame < ImageFrames.SignFrames[i])
                {
                    return i;
                }
            }

            return 0;
        }

		// Save the class attributes to a node for later loading
		public override void WriteAttributes(XmlTextWriter writer)
		{
			base.WriteAttributes(writer);

            // Transparent is written only when true, which matches the false default used when
            // loading.
            SolviTra.Attributes.SetValueIfTrue(writer, "Transparent", Transparent);
            SolviTra.Attributes.SetValue(writer, "FrameSelect", FrameSelect);
		}

		#endregion Methods 
	}
}
