/*
 * Shows an ordered list of unique file names and lets the user reorder them by dragging selected
 * rows within the list. A left-button press records the start point. Moving past the system drag
 * threshold over a selected row starts a blocking drag that carries the selection under a private
 * format name. The drop handler then moves the dragged names before the row they land on, or to
 * the end. While the drag runs, half-transparent adorners copied from the selected rows follow the
 * pointer; they are kept in a shared list that is built before the drag and cleared after it.
 */
using System;
using System.Collections;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace Scheduler.Controls
{
	/// <summary>
	/// Interaction logic for FileSequencer.xaml
	/// </summary>
	public partial class FileSequencer : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Subscribers receive the live collection itself, not a copy, so they see the current
        /// order after each move.
        /// </summary>
        public delegate void SequenceUpdatedDelegate(ObservableCollection<string> sequence);
        public SequenceUpdatedDelegate SequenceUpdated;

        /// <summary>
        /// Bound as the list's ItemsSource, so every change here shows on screen; Add keeps its
        /// entries unique.
        /// </summary>
        private ObservableCollection<string> m_FileNames;
		/// <summary>
		/// Pointer position at the last left-button press, in list coordinates; both the drag
		/// threshold test and the vertical adorner offset measure from it.
		/// </summary>
		private Point m_StartPoint;
        /// <summary>
        /// Data format key shared by BeginDrag, ListViewDragEnter and ListViewDrop; only a payload
        /// carrying this key is treated as an internal reorder.
        /// </summary>
        private String m_DragDropFormatName;
        /// <summary>
        /// Null outside a drag; BeginDrag fills it through InitializeAdorner before the drag
        /// starts, then removes the adorners and nulls it afterwards.
        /// </summary>
        List<DragAdorner> m_AdornerList;

        public FileSequencer()
		{
			this.InitializeComponent();

            m_FileNames = new ObservableCollection<string>();
            listView.ItemsSource = m_FileNames;
            m_DragDropFormatName = "ListViewFileSequencer";
        }

        public void Remove(string filename)
        {
            m_FileNames.Remove(filename);
        }

        public void Add(string fileName)
        {
            // Duplicates are ignored, so a name appears at most once; MoveToIndexOf relies on this
            // because it finds entries by value.
            if (m_FileNames.Contains(fileName) == false)
            {
                m_FileNames.Add(fileName);
            }
        }

        public void Clear()
        {
            m_FileNames.Clear();
        }

        public ArrayList Files
        {
            get
            {
                // A fresh ArrayList is built on each read, so changing the returned list does not
                // touch the displayed order.
                ArrayList list = new ArrayList();
                foreach (string filename in m_FileNames)
                {
                    list.Add(filename);
                }
                return list;
            }
        }

        /// <summary>
        /// Moves the dragged names just before destination, or to the end when destination is null.
        /// Example: in [a,b,c,d], dragging [a,b] onto d first removes a and reinserts it before d,
        /// giving [b,c,a,d]. Then b is moved the same way, giving [c,a,b,d], so the dragged names
        /// keep their order from source.
        /// </summary>
        private void MoveToIndexOf(IList<object> source, string destination)
        {
            //check that source doesn't contains destination
            List<string> removedItems = new List<string>();
            // Non-string entries are skipped. Dropping onto one of the dragged names returns
            // before anything is removed, and no SequenceUpdated is raised.
            foreach (object s in source)
            {
                string item = s as string;
                if (item != null)
                {
                    if (item == destination)
                    {
                        return;
                    }
                    removedItems.Add(item);
                }
            }
            //remove the items
            for (int i = 0; i < removedItems.Count; i++)
            {
                m_FileNames.Remove(removedItems[i]);
                if (destination == null)
                {
                    m_FileNames.Add(removedItems[i]);
                }
                else
                {
                    // The destination index is looked up again after each removal, because
                    // removing an earlier name shifts it left.
                    int dstIndex = m_FileNames.IndexOf(destination);
                    if ((dstIndex >= 0) && (dstIndex < m_FileNames.Count))
                    {
                        m_FileNames.Insert(dstIndex, removedItems[i]);
                    }
                }
                
            }

            // Raised once, after all names have been moved.
            if (SequenceUpdated != null)
            {
                SequenceUpdated(m_FileNames);
            }
        }

        private void ListViewDrop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(m_DragDropFormatName)) //same drag&drop object
            {
                // The payload is the list's SelectedItems as packed by BeginDrag; if it cannot be
                // read as IList<object>, the drop does nothing.
                IList<object> draggedItems =  e.Data.GetData(m_DragDropFormatName) as IList<object>;
                // The hit element is usually text or a border inside a row, so the search walks up
                // to the containing ListViewItem; null means the drop landed on empty list space.
                ListViewItem listViewItem = FindAncestor<ListViewItem>((DependencyObject)e.OriginalSource);
                FileGroupHeader header = FindAncestor<FileGroupHeader>((DependencyObject)e.OriginalSource);
                if (draggedItems != null)
                {
                    if (listViewItem != null) //whether drag is dropped onto a list item
                    {
						var destination = listView.ItemContainerGenerator.ItemFromContainer (listViewItem) as string;
						if (destination != null)
						{
							MoveToIndexOf (draggedItems, destination);
						}
                    }
                    else
                    {
                        // Dropped outside any row, so the dragged names are appended at the end.
                        MoveToIndexOf(draggedItems, null);
                    }
                }
            }
        }

        // Helper to search up the VisualTree
        private static T FindAncestor<T>(DependencyObject current)
            where T : DependencyObject
        {
            // The starting element itself is tested first, then each visual parent; the nearest
            // match is returned, or null once the root has been passed.
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        private void ListViewPreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point position = e.GetPosition(listView);
                // A drag starts only after the pointer moves beyond the system minimum on either
                // axis, so ordinary clicks still just select rows.
                if ((Math.Abs(position.X - m_StartPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    (Math.Abs(position.Y - m_StartPoint.Y) > SystemParameters.MinimumVerticalDragDistance)))
                {
                    BeginDrag(e);
                }
            }
        }

        private void ListViewPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_StartPoint = e.GetPosition(listView);
        }

        private void InitializeAdorner()
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.listView);
            m_AdornerList = new List<DragAdorner>();
            // One snapshot adorner is made per selected row, painted with a VisualBrush of that
            // row; rows whose container has not been generated get none.
            foreach (var item in listView.SelectedItems)
            {
                System.Windows.Controls.ListViewItem itemListView = (System.Windows.Controls.ListViewItem)this.listView.ItemContainerGenerator.ContainerFromItem(item);
                if (itemListView != null)
                {
                    VisualBrush brush = new VisualBrush(itemListView);
                    DragAdorner adorner = new DragAdorner(itemListView, itemListView.RenderSize, brush);
                    adorner.Opacity = 0.5;
                    adornerLayer.Add(adorner);
                    m_AdornerList.Add(adorner);
                }
            }
        }

        private void ListViewDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            // Refuses the drop when the payload lacks this control's format, or when the event
            // source is the sender itself.
            if (!e.Data.GetDataPresent(m_DragDropFormatName) ||
                sender == e.Source)
            {
                e.Effects = System.Windows.DragDropEffects.None;
            }
        }

        private void ListViewDragOver(object sender, System.Windows.DragEventArgs args)
        {
            if (m_AdornerList != null)
            {
                foreach (var adorner in m_AdornerList)
                {
                    // The horizontal offset follows the pointer directly, while the vertical one
                    // is the distance moved since the press.
                    adorner.OffsetLeft = args.GetPosition(listView).X;
                    adorner.OffsetTop = args.GetPosition(listView).Y - m_StartPoint.Y;
                }
            }
        }

        private void ListViewDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            if (e.OriginalSource == listView)
            {
                Point p = e.GetPosition(listView);
                Rect r = VisualTreeHelper.GetContentBounds(listView);
                // The leave is marked handled only when the list itself raised it and the pointer
                // is outside the list's content bounds.
                if (!r.Contains(p))
                {
                    e.Handled = true;
                }
            }
        }

        private void BeginDrag(MouseEventArgs e)
        {
            ListViewItem listViewItem = FindAncestor<ListViewItem>((DependencyObject)e.OriginalSource);
            if (listViewItem == null) return;
            // Pressing on an unselected row and moving does not start a drag.
            if (!listViewItem.IsSelected) return;

            InitializeAdorner();
            // These handlers are attached only for the length of this drag and detached once
            // DoDragDrop returns.
            this.listView.PreviewDragOver += new System.Windows.DragEventHandler(ListViewDragOver);
            this.listView.DragLeave += new System.Windows.DragEventHandler(ListViewDragLeave);
            DataObject data = new DataObject(m_DragDropFormatName, this.listView.SelectedItems);
            // DoDragDrop blocks until the drag ends, so ListViewDrop has already run before the
            // cleanup below.
            DragDrop.DoDragDrop(this.listView, data, DragDropEffects.Move);
            this.listView.PreviewDragOver -= new System.Windows.DragEventHandler(ListViewDragOver);
            this.listView.DragLeave -= new System.Windows.DragEventHandler(ListViewDragLeave);

            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.listView);
            if (m_AdornerList != null)
            {
                foreach (var adorner in m_AdornerList)
                {
                    adornerLayer.Remove(adorner);
                }
                // Nulling the list stops ListViewDragOver from moving adorners that are no longer
                // shown.
                m_AdornerList = null;
            }
        }

    }
}
