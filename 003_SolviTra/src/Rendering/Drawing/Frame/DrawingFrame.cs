/*
 * Layer content that occupies a rectangle and serves as the base for the shape and image elements.
 * FrameRect is saved as an XML attribute only when it is non-empty, and it is read back with
 * Rectangle.Empty as the default, so an empty frame round-trips. Changing FrameRect reports a
 * modification to the owning LayerContent if one is attached. The frame itself draws nothing.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace SolviTra
{
	public class DrawingFrame : LayerContent
	{
		#region Fields (2) 

        private Rectangle                       m_FrameRect;
	    private LayerContent                    m_Owner;

		#endregion Fields 

		#region Constructors (3) 

		public DrawingFrame()
		{
		}

		public DrawingFrame(DrawingFrame fromDrawFrame)
			: base(fromDrawFrame)
        {
			// The copy gets no Owner, so this assignment marks nothing as modified.
			FrameRect = fromDrawFrame.FrameRect;
        }

		public DrawingFrame(XmlElement xmlElement)
			: base(xmlElement)
		{
			FrameRect = Attributes.GetValue("FrameRect", Rectangle.Empty);
		}

		#endregion Constructors 

		#region Properties (4) 

        public override Elements Element
        {
            get
            {
                return Elements.DrawingFrame;
            }
        }

		/// <summary>
		/// Surface area
		/// </summary>
		public int FrameArea
		{
			get
			{
				return FrameRect.Width * FrameRect.Height;
            }
		}

        /// <summary>
        /// Rectangle in which shape is drawn.
        /// </summary>
        public Rectangle FrameRect
        {
            get
            {
                return m_FrameRect;
            }
            set
            {
                m_FrameRect = value;
                IsModified = true;
            }
        }

        public bool IsModified
        {
            // Write-only: the flag is forwarded to Owner and dropped when there is no owner.
            set
            {
                if (Owner != null)
                {
                    Owner.IsModified = value;
                }
            }
        }

        public LayerContent Owner
        {
            get
            {
                return m_Owner;
            }
            set
            {
                m_Owner = value;
            }
        }

		#endregion Properties 

		#region Methods (7) 

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
		{
		}

		public void Draw(Graphics g, int scaleFactor)
		{
		}

		public virtual void InflateOutline(ref Rectangle outline)
		{
			// Grows the rectangle by 2 on every side; for example, 10x10 at (5,5) becomes 14x14 at
			// (3,3).
			outline.Inflate(2, 2);
		}

		/// <summary>
		/// Save the class attributes to a node for later loading
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteAttributes(XmlTextWriter writer)
		{
			base.WriteAttributes(writer);

			if (!FrameRect.IsEmpty)
			{
				SolviTra.Attributes.SetValue(writer, "FrameRect", FrameRect);
			}
		}

		#endregion Methods 
	}
}
