/*
 * Maps a flag to Visible or Collapsed for one-way binding: true shows the item, and anything else,
 * including null or a non-bool, collapses it, unless ShowUnChecked shows everything. Converting
 * back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Scheduler.Controls
{
    /// <summary>
    /// Hides the unchecked files of ListViewFileGroup unless ShowUnChecked is set.
    /// </summary>
    public class ListViewFileGroupVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// A plain field with no change notification: bindings keep their old result until they are
        /// re-evaluated.
        /// </summary>
        public bool ShowUnChecked;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (ShowUnChecked || (value is bool && (bool)value)) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
