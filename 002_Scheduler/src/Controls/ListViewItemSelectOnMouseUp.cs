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
        private bool m_SelectedAtMouseDown;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            m_SelectedAtMouseDown = IsSelected;
            if (!m_SelectedAtMouseDown)
            {
                base.OnMouseLeftButtonDown(e);
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (m_SelectedAtMouseDown)
            {
                base.OnMouseLeftButtonDown(e);
            }
            m_SelectedAtMouseDown = false;
            base.OnMouseLeftButtonUp(e);
        }
    }
}
