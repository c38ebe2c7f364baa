using System.Windows;
using System.Windows.Controls;

namespace Scheduler.Controls
{
    /// <summary>
    /// The header of one group of ListViewFileGroup: shows its group name.
    /// </summary>
    public class FileGroupHeader : TextBlock
    {
        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register(
            "GroupName", typeof(string), typeof(FileGroupHeader),
            new PropertyMetadata("", (d, e) => ((FileGroupHeader)d).Text = (string)e.NewValue));

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }
    }
}
