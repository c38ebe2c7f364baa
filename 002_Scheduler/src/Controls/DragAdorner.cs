/*
 * Draws a filled rectangle of a given size and brush on an element's adorner layer, shifted by the
 * two offsets. Each offset setter stores its value and asks the layer to update the adorned
 * element, so the layer calls GetDesiredTransform again and picks up the new shift. Offsets set
 * before the adorner is in a layer are only stored.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Scheduler.Controls
{
    /// <summary>
    /// The picture of a dragged list item that follows the mouse.
    /// </summary>
    public class DragAdorner : Adorner
    {
        private readonly Size m_Size;
        private readonly Brush m_Brush;
        private double m_OffsetLeft;
        private double m_OffsetTop;

        public DragAdorner(UIElement adornedElement, Size size, Brush brush)
            : base(adornedElement)
        {
            m_Size = size;
            m_Brush = brush;
            // Without hit testing, mouse events during the drag reach the elements beneath instead
            // of this rectangle.
            IsHitTestVisible = false;
        }

        public double OffsetLeft
        {
            set
            {
                m_OffsetLeft = value;
                UpdatePosition();
            }
        }

        public double OffsetTop
        {
            set
            {
                m_OffsetTop = value;
                UpdatePosition();
            }
        }

        private void UpdatePosition()
        {
            AdornerLayer adornerLayer = Parent as AdornerLayer;
            if (adornerLayer != null)
            {
                adornerLayer.Update(AdornedElement);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(m_Brush, null, new Rect(m_Size));
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            // The shift is applied after the layer's own transform, so offsets 10 and 5 draw the
            // rectangle 10 right and 5 down from the adorned element.
            result.Children.Add(new TranslateTransform(m_OffsetLeft, m_OffsetTop));
            return result;
        }
    }
}
