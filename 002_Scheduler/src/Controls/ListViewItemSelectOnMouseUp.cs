using System.Windows.Controls;
using System.Windows.Input;

namespace Scheduler.Controls
{
    /// <summary>
    /// A list item that, when already selected, changes the selection on mouse-up instead of
    /// mouse-down, so a multi-selection can be dragged.
    /// </summary>
    class ListViewItemSelectOnMouseUp : ListViewItem
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!IsSelected)
            {
                base.OnMouseLeftButtonDown(e);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (IsSelected)
            {
                base.OnMouseLeftButtonDown(e);
            }
            base.OnMouseLeftButtonUp(e);
        }
    }
}
