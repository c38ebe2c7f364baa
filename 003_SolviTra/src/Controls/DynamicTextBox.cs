/*
 * A RichTextBox whose MoveCaretForward steps the caret to the next insertion position, and leaves
 * the caret where it is when no further position exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace SolviTra.Controls
{
    /// <summary>
    /// Interaction logic for DynamicTextBox.xaml
    /// </summary>
    public partial class DynamicTextBox : RichTextBox
    {
        public DynamicTextBox()
        {
            InitializeComponent();
        }

        public void MoveCaretForward()
        {
            TextPointer tp = this.CaretPosition.GetNextInsertionPosition(LogicalDirection.Forward);
            if (tp != null)
            {
                this.CaretPosition = tp;
            }
        }
    }
}
