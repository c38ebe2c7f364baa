/*
 * Provides a checkable file list whose rows are grouped by group name and can be dragged from one
 * group to another. Each ListViewFileGroupItem loads its schedules from an XML file named after
 * its file when it is constructed, and it raises change notifications that the control listens to
 * in order to forward checkbox changes. The control shows FileCollection through its default
 * collection view, with live grouping and a descending sort on GroupName, so changing an item's
 * GroupName moves its row. Dragging uses the same sequence as the sequencer list: record the
 * press, pass the threshold, add adorners, then run a blocking DoDragDrop. A drop gives the
 * dragged items the group of the row, header or expander under the pointer, copies that group's
 * schedules, and raises GroupingChanged.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Scheduler.Controls
{
    /// <summary>
    /// One row of the grouped list: a file name, a group name, a checked flag and the schedules
    /// object tied to that file.
    /// </summary>
    public class ListViewFileGroupItem:  INotifyPropertyChanged
    {
        // declare event handlers
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass the property name explicitly; with no argument, the calling member's name
        /// is used.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private String m_FileName;
        private String m_GroupName;
        private bool m_IsChecked;
        private SolviTra.Schedules m_Schedules;

        /// <summary>
        /// The given handler is subscribed before any property can change, so the owning control
        /// hears every later change. The schedules are loaded at once, from the Scheduler database
        /// path built from the file name plus the schedules XML extension.
        /// </summary>
        public ListViewFileGroupItem(String fileName, String groupName, bool isChecked, PropertyChangedEventHandler propertyChanged)
        {
            m_FileName = fileName;
            m_GroupName = groupName;
            m_IsChecked = isChecked;
            PropertyChanged += propertyChanged;
            String schedulesName = m_FileName + SolviTra.Common.ExtnSchedXml;
            String schedulesPath = SolviTra.Common.DatabasePath("Scheduler", schedulesName);
            m_Schedules = SolviTra.Schedules.LoadXmlFile(schedulesPath);
        }

        // declare properties
        public String FileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
                NotifyPropertyChanged("FileName");
            }
        }

        public String GroupName
        {
            get
            {
                return m_GroupName;
            }
            set
            {
                m_GroupName = value;
                NotifyPropertyChanged("GroupName");
            }
        }

        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                m_IsChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Unlike the other properties, setting Schedules raises no change notification.
        /// </summary>
        public SolviTra.Schedules Schedules
        {
            get
            {
                return m_Schedules;
            }
            set
            {
                m_Schedules = value;
            }
        }
    }

	/// <summary>
	/// Interaction logic for ListViewFileGroup.xaml
	/// </summary>
	public partial class ListViewFileGroup : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Shared by SelectionChanged and GroupingChanged, which receive the selected items and the
        /// dragged items respectively.
        /// </summary>
        public delegate void ListViewFileGroupItemDelegate(IList<object> list);
        public delegate void ListViewFileGroupItemChanged(ListViewFileGroupItem item);
        public ListViewFileGroupItemDelegate SelectionChanged;
        public ListViewFileGroupItemChanged CheckBoxChanged;
        public ListViewFileGroupItemDelegate GroupingChanged;
        private Point m_StartPoint;      
        private List<DragAdorner> m_AdornerList;
        /// <summary>
        /// Default view of FileCollection; grouping and sorting are set up on this view rather than
        /// on the collection.
        /// </summary>
        private CollectionView m_CollectionView;
        /// <summary>
        /// Kept as a field so SetGroups can later replace its predefined group names.
        /// </summary>
        private PropertyGroupDescription m_GroupDescription;
        /// <summary>
        /// Bound as ItemsSource. AddFile keeps it ordered by file name, but items added to it
        /// directly do not get that ordering.
        /// </summary>
        public ObservableCollection<ListViewFileGroupItem> FileCollection;

        private void ActiveLiveGrouping(ICollectionView collectionView, IList<string> involvedProperties)
        {
            // Does nothing when the view does not support live shaping or cannot change live
            // grouping.
            ICollectionViewLiveShaping collectionViewLiveShaping = collectionView as ICollectionViewLiveShaping;
            if (collectionViewLiveShaping != null && collectionViewLiveShaping.CanChangeLiveGrouping)
            {
                foreach (var property in involvedProperties)
                {
                    collectionViewLiveShaping.LiveGroupingProperties.Add(property);
                }
                collectionViewLiveShaping.IsLiveGrouping = true;
            }
        }

        /// <summary>
        /// Works like ActiveLiveGrouping, but for live sorting properties.
        /// </summary>
        private void ActiveLiveSorting(ICollectionView collectionView, IList<string> involvedProperties)
        {
            ICollectionViewLiveShaping collectionViewLiveShaping = collectionView as ICollectionViewLiveShaping;
            if (collectionViewLiveShaping != null && collectionViewLiveShaping.CanChangeLiveSorting)
            {
                foreach (var property in involvedProperties)
                {
                    collectionViewLiveShaping.LiveSortingProperties.Add(property);
                }
                collectionViewLiveShaping.IsLiveSorting = true;
            }
        }

		public ListViewFileGroup()
		{
			this.InitializeComponent();
            FileCollection = new ObservableCollection<ListViewFileGroupItem>();
            listView.ItemsSource = FileCollection;
            // The cast assumes the default view of an ObservableCollection is a CollectionView,
            // which WPF provides as a ListCollectionView.
            m_CollectionView = (CollectionView)CollectionViewSource.GetDefaultView(listView.ItemsSource);
            // Live grouping on GroupName lets a row move to its new group as soon as
            // AddItemToGroup changes the name.
            ActiveLiveGrouping(m_CollectionView, new List<string> { "GroupName" });
            m_GroupDescription = new PropertyGroupDescription("GroupName");
            m_CollectionView.GroupDescriptions.Add(m_GroupDescription);
            // Groups are ordered by group name, in descending order.
            m_CollectionView.SortDescriptions.Add(new SortDescription("GroupName", ListSortDirection.Descending));
        }

        public bool ShowUnchecked
        {
            set
            {
                // Write-only: it passes the flag to the visibility converter in the control's
                // resources, then refreshes the view so the rows are evaluated again.
                ListViewFileGroupVisibilityConverter converter = this.Resources["m_VisibilityConverter"] as ListViewFileGroupVisibilityConverter;
                if (converter != null)
                {
                    converter.ShowUnChecked = value;
                }
                ICollectionView collectionView = CollectionViewSource.GetDefaultView(listView.ItemsSource);
                if (collectionView != null)
                {
                    collectionView.Refresh();
                }
            }
        }

        /// <summary>
        /// Forwards only IsChecked changes; changes to the file name or group name are ignored
        /// here.
        /// </summary>
        private void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            if (CheckBoxChanged != null)
            {
                ListViewFileGroupItem item = sender as ListViewFileGroupItem;
                if (item != null)
                {
                    if (args.PropertyName.Equals("IsChecked"))
                    {
                        CheckBoxChanged(item);
                    }
                }
            }
        }

        /// <summary>
        /// Removes any existing rows with the same file name, then inserts the new row before the
        /// first row whose name sorts after it. Example: with alpha and gamma present, adding beta
        /// stops at gamma (index 1), giving alpha, beta, gamma. Adding zeta finds no larger name,
        /// so index stays -1 and the row is appended.
        /// </summary>
        public void AddFile(String fileName, String groupName, bool isChecked)
        {
            List<ListViewFileGroupItem> itemsToRemove = new List<ListViewFileGroupItem>();
            foreach (var item in FileCollection)
            {
                if (item.FileName.Equals(fileName))
                {
                    itemsToRemove.Add(item);
                }
            }
            foreach (var item in itemsToRemove)
            {
                FileCollection.Remove(item);
            }

            int index = -1;
            for (int i = 0; i < FileCollection.Count; i++)
            {
                String currentFilename = FileCollection[i].FileName;
                // String.CompareTo uses the current culture's ordering.
                if (fileName.CompareTo(currentFilename) < 0)
                {
                    index = i;
                    break;
                }
            }
            // The new item loads its own schedules and is wired to OnPropertyChangedHandler, so
            // its checkbox changes reach CheckBoxChanged.
            ListViewFileGroupItem newItem = new ListViewFileGroupItem(fileName, groupName, isChecked, OnPropertyChangedHandler);

            if ((index >= 0) && (index <= FileCollection.Count))
            {
                FileCollection.Insert(index, newItem);
            }
            else
            {
                FileCollection.Add(newItem);
            }
        }

        public void SetGroups(ICollection<String> groupNames)
        {
            // Names listed in GroupNames produce groups in the view even while no item carries
            // them, so empty groups still appear.
            m_GroupDescription.GroupNames.Clear();
            foreach (var groupName in groupNames)
            {
                m_GroupDescription.GroupNames.Add(groupName);
            }
        }

        /// <summary>
        /// An empty name returns null. Otherwise the result is the Schedules of the first item in
        /// that group, or null if no item carries the name.
        /// </summary>
        public SolviTra.Schedules GetScheduleFromGroupName(String groupName)
        {
            SolviTra.Schedules schedule = null;
            if (!groupName.Equals(""))
            {
                foreach (var item in FileCollection)
                {
                    if (item.GroupName.Equals(groupName))
                    {
                        schedule = item.Schedules;
                        break;
                    }
                }
            }
            return schedule;
        }

        /// <summary>
        /// Setting GroupName raises a notification, and live grouping then moves the row. A
        /// non-null groupSchedules becomes a new Schedules for this item, built from the group's
        /// schedules and the item's file name, group and checked state. With null, only the name
        /// changes and the item keeps its current Schedules.
        /// </summary>
        public void AddItemToGroup(ListViewFileGroupItem item, String groupName, SolviTra.Schedules groupSchedules)
        {
            item.GroupName = groupName;
            if (groupSchedules != null)
            {
                item.Schedules = new SolviTra.Schedules(groupSchedules, item.FileName, item.GroupName, item.IsChecked);
            }
        }

        private void ListViewDrop(object sender, System.Windows.DragEventArgs e)
        {
            // Only payloads stored under the key written by BeginDrag are handled.
            if (e.Data.GetDataPresent("ListViewFileGroupItemFormat")) //same drag&drop object
            {
                IList<object> draggedItems = e.Data.GetData("ListViewFileGroupItemFormat") as IList<object>;
                ListViewItem listViewItem = FindAncestor<ListViewItem>((DependencyObject)e.OriginalSource);
                FileGroupHeader header = FindAncestor<FileGroupHeader>((DependencyObject)e.OriginalSource);
                if (draggedItems != null)
                {
                    // Three drop targets are tried in turn: a row, then a group header, then an
                    // expander whose header is a group header. Each one assigns every dragged item
                    // to that target's group.
                    if (listViewItem != null) //whether drag is dropped onto a list item
                    {
                        ListViewFileGroupItem targetFile = listView.ItemContainerGenerator.ItemFromContainer(listViewItem) as ListViewFileGroupItem;
                        if (targetFile != null)
                        {
                            foreach (var item in draggedItems)
                            {
                                ListViewFileGroupItem listViewFileGroupItem = item as ListViewFileGroupItem;
                                if (listViewFileGroupItem != null)
                                {
                                    // An empty group name marks an ungrouped row, so the items
                                    // join it with no schedules to copy.
                                    if (!targetFile.GroupName.Equals(""))
                                    {
                                        //it is part of a group; change group and its schedules
                                        AddItemToGroup(listViewFileGroupItem, targetFile.GroupName, targetFile.Schedules);
                                    }
                                    else
                                    {
                                        //change group to empty and  its schedules to null
                                        AddItemToGroup(listViewFileGroupItem, targetFile.GroupName, null);
                                    }
                                }
                            }
                            if (GroupingChanged != null)
                            {
                                GroupingChanged(draggedItems);
                            }
                        }
                    }
                    else if (header != null)
                    {
                        // Schedules come from the first item already in the header's group; if
                        // none is found, schedule is null and only the group names change.
                        SolviTra.Schedules schedule = GetScheduleFromGroupName(header.GroupName);
                        foreach (var item in draggedItems)
                        {
                            ListViewFileGroupItem listViewFileGroupItem = item as ListViewFileGroupItem;
                            if (listViewFileGroupItem != null)
                            {
                                AddItemToGroup(listViewFileGroupItem, header.GroupName, schedule);
                            }
                        }
                        if (GroupingChanged != null)
                        {
                            GroupingChanged(draggedItems);
                        }
                    }
                    else
                    {
                        // Covers drops that land on parts of a group's expander outside its
                        // header.
                        Expander expander = FindAncestor<Expander>((DependencyObject)e.OriginalSource);
                        if (expander != null)
                        {
                            header = expander.Header as FileGroupHeader;
                            if (header != null)
                            {
                                SolviTra.Schedules schedule = GetScheduleFromGroupName(header.GroupName);
                                foreach (var item in draggedItems)
                                {
                                    ListViewFileGroupItem listViewFileGroupItem = item as ListViewFileGroupItem;
                                    if (listViewFileGroupItem != null)
                                    {
                                        AddItemToGroup(listViewFileGroupItem, header.GroupName, schedule);
                                    }
                                }
                                if (GroupingChanged != null)
                                {
                                    GroupingChanged(draggedItems);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ListViewPreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point position = e.GetPosition(listView);
                if ((Math.Abs(position.X - m_StartPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    (Math.Abs(position.Y - m_StartPoint.Y) > SystemParameters.MinimumVerticalDragDistance)))
                {
                    BeginDrag(e);
                }
            }
        }

        private void ListViewPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Recorded on every press, so the threshold check and the adorner offset measure from
            // the latest press.
            m_StartPoint = e.GetPosition(listView);
        }

        private void InitializeAdorner()
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.listView);
            m_AdornerList = new List<DragAdorner>();
            // One half-transparent VisualBrush snapshot per selected row that has a generated
            // container.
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
            // Refuses drops that lack the group item format, or whose source is the sender itself.
            if (!e.Data.GetDataPresent("ListViewFileGroupItemFormat") ||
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
                    adorner.OffsetLeft = args.GetPosition(listView).X;
                    // The horizontal offset follows the pointer, while the vertical offset is the
                    // distance moved since the press.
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
                // Marked handled only when the list raised the leave and the pointer lies outside
                // its content bounds.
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
            // A drag can start only from a selected row.
            if(!listViewItem.IsSelected) return;

            InitializeAdorner();
            this.listView.PreviewDragOver +=new System.Windows.DragEventHandler(ListViewDragOver);
            this.listView.DragLeave +=new System.Windows.DragEventHandler(ListViewDragLeave);
            // This format key must match the literal checked in ListViewDrop and
            // ListViewDragEnter.
            DataObject data = new DataObject("ListViewFileGroupItemFormat", this.listView.SelectedItems);
            // Blocks until the drag ends, so ListViewDrop has already run before the handlers and
            // adorners are removed below.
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
                m_AdornerList = null;
            }
        }

        // Helper to search up the VisualTree
        private static T FindAncestor<T>(DependencyObject current)
            where T : DependencyObject
        {
            // The starting element is tested first, then each visual parent; the nearest match is
            // returned, or null past the root.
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

        private void ListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                // Passes the live SelectedItems collection, cast to IList<object>.
                SelectionChanged((IList<object>)listView.SelectedItems);
            }
        }
	}

    /// <summary>
    /// A ListView that creates every item container as a ListViewItemSelectOnMouseUp.
    /// </summary>
    class ListViewSelectOnMouseUp : ListView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ListViewItemSelectOnMouseUp();
        }
    }
}
