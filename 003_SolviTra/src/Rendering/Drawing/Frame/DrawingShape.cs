/*
 * Layer content that draws a filled or outlined geometric shape in a single color inside the frame
 * rectangle. Draw picks a helper by Shape: Circle shares the ellipse path and Square shares the
 * rectangle path, while an empty rectangle or an unlisted shape leaves the bitmap untouched. Each
 * helper fills the shape when LineWidth is zero or less and strokes it with a pen of that width
 * otherwise; lines are the exception and are always stroked. Shape, LineAngle, LineWidth and the
 * color are saved as XML attributes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace SolviTra
{
	public class DrawingShape : DrawingFrame
	{
		#region Fields (4) 

        private ColorValue                      m_ColorValue;

		private int                             m_LineAngle;

        private int                             m_LineWidth;

        private DrawingShapes                   m_Shape;

		#endregion Fields 

		#region Constructors (3) 

		public DrawingShape()
		{
		}

		public DrawingShape(DrawingShape fromDrawingShape)
			: base(fromDrawingShape)
		{
			Shape = fromDrawingShape.Shape;
			LineAngle = fromDrawingShape.LineAngle;
			LineWidth = fromDrawingShape.LineWidth;
			// Copies the color value instead of sharing the source's ColorValue object.
			ColorValue = new ColorValue(fromDrawingShape.ColorValue.Value);
		}

		public DrawingShape(XmlElement xmlElement)
			: base(xmlElement)
		{
			Shape = (DrawingShapes) Attributes.GetValue("Shape", (object) DrawingShapes.Rectangle);
			LineAngle = Attributes.GetValue("LineAngle", 0);
			LineWidth = Attributes.GetValue("LineWidth", 0);
			string colorValue = Attributes.GetValue("Color");
			ColorValue = new ColorValue(colorValue);
		}

		#endregion Constructors 

		#region Properties (5) 

        public ColorValue ColorValue
        {
            get
            {
                return m_ColorValue;
            }
            set
            {
                m_ColorValue = value;
                IsModified = true;
            }
        }

        public override Elements Element
        {
            get
            {
                return Elements.DrawingShape;
            }
        }

		public int LineAngle
		{
			get
			{
				return m_LineAngle;
			}
			set
			{
				m_LineAngle = value;
			}
		}

		public int LineWidth
		{
			get
			{
				return m_LineWidth;
			}
			set
			{
				// Only a real change reports a modification; the LineAngle and Shape setters
				// report none.
				if (m_LineWidth != value)
				{
					m_LineWidth = value;
					IsModified = true;
				}
			}
		}

		public DrawingShapes Shape
		{
			get
			{
				return m_Shape;
			}
			set
			{
				m_Shape = value;
			}
		}

		#endregion Properties 

		#region Methods (11) 

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
		{
			Rectangle rect = FrameRect;
            SolidBrush brush = new SolidBrush(ColorValue.GetColor());
			Graphics g = Graphics.FromImage(bitmap);

			// IsEmpty holds only when position and size are all zero, so a zero-size rectangle
			// placed elsewhere still reaches the helpers.
			if (!FrameRect.IsEmpty)
			{
				switch (Shape)
				{
					case DrawingShapes.Circle:
					case DrawingShapes.Ellipse:
						DrawEllipse(g, brush, rect);
						break;

					case DrawingShapes.Line:
						DrawLine(g, brush, rect);
						break;

					case DrawingShapes.Rectangle:
					case DrawingShapes.Square:
						DrawRectangle(g, brush, rect);
						break;

					case DrawingShapes.RoundRect:
						DrawRoundRect(g, brush, rect);
						break;
				}
			}
			g.Dispose();
			brush.Dispose();
		}

		private void DrawEllipse(Graphics g, SolidBrush brush, Rectangle rect)
		{
			if (LineWidth > 0)
			{
				using (Pen pen = new Pen(brush, LineWidth))
				{
					g.DrawEllipse(pen, rect);
				}
			}
			else
			{
				g.FillEllipse(brush, rect);
			}
		}

		private void DrawLine(Graphics g, SolidBrush brush, Rectangle rect)
		{
			// The default, for angle 0 or any unlisted value, is a horizontal line across the
			// vertical middle: a 20x10 rectangle at the origin gives (0,5) to (20,5). Angle 1 runs
			// from top-left to bottom-right, 2 is vertical through the horizontal middle, and 3
			// runs from top-right to bottom-left.
			Point start = new Point(rect.X, rect.Y + rect.Height / 2);
			Point end = new Point(rect.X + rect.Width, start.Y);

			switch (LineAngle)
			{
				case 1:
					start = rect.Location;
					end = new Point(rect.X + rect.Width, rect.Y + rect.Height);
					break;

				case 2:
					start = new Point(rect.X + rect.Width / 2, rect.Y);
					end = new Point(start.X, rect.Y + rect.Height);
					break;

				case 3:
					start = new Point(rect.X + rect.Width, rect.Y);
					end = new Point(rect.X, rect.Y + rect.Height);
					break;
			}

			Pen pen = new Pen(brush, LineWidth);
			g.DrawLine(pen, start, end);
			pen.Dispose();
		}

		private void DrawRectangle(Graphics g, SolidBrush brush, Rectangle rect)
		{
			if (LineWidth > 0)
			{
				using (Pen pen = new Pen(brush, LineWidth))
				{
					g.DrawRectangle(pen, rect);
				}
			}
			else
			{
				g.FillRectangle(brush, rect);
			}
		}

		private void DrawRoundRect(Graphics g, SolidBrush brush, Rectangle rect)
		{
			// The radius is the shorter side divided by 4 through Common.DivideRounded; a 40x20
			// rectangle gives 5.
			int cornerRadius = Common.DivideRounded(Math.Min(rect.Width,rect.Height),4.0);

            GraphicsPath path = Common.RoundedRect(rect, cornerRadius);

			if (LineWidth > 0)
			{
				using (Pen pen = new Pen(brush, LineWidth))
				{
					g.DrawPath(pen, path);
				}
			}
			else
			{
				g.FillPath(brush, path);
			}
			path.Dispose();
		}

		public override void InflateOutline(ref Rectangle outline)
		{
			// The outline grows with the stroke: LineWidth 6 gives 12/3 = 4, plus 1, so 5 on each
			// side; LineWidth 0 gives 1.
			int inflate = Common.DivideRounded(LineWidth*2, 3.0) + 1;
			outline.Inflate(inflate,inflate);
		}

		// Save the class attributes to a node for later loading
		public override void WriteAttributes(XmlTextWriter writer)
		{
			base.WriteAttributes(writer);

			// Shape is saved as its enum name.
			SolviTra.Attributes.SetValue(writer, "Shape", Shape.ToString());
            SolviTra.Attributes.SetValue(writer, "LineAngle", LineAngle);
            SolviTra.Attributes.SetValue(writer, "LineWidth", LineWidth);
            SolviTra.Attributes.SetValue(writer, "Color", ColorValue.ToString());
		}

		#endregion Methods 
	}
}
