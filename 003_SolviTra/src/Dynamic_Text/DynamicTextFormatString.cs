/*
 * Shows a format's human-readable label in a WPF TextBlock while keeping its format codes, exposed
 * read-only through FormatCodes, with ToString returning the label. Subclasses build entries
 * through the labelled constructor, which styles them black and bold, or duplicate them through
 * the copy constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolviTra
{
    public abstract class DynamicTextFormatString : TextBlock
    {
        string m_FormatCodes;

        string m_HumanReadable;

        public string FormatCodes
        {
            get
            {
                return m_FormatCodes;
            }
        }

        /// <summary>
        /// Leaves Text unset and both strings empty, with only a 50-unit left margin.
        /// </summary>
        public DynamicTextFormatString()
            : base()
        {
            m_FormatCodes = "";
            m_HumanReadable = "";

            Margin = new Thickness(50, 0, 0, 0);
        }

        protected DynamicTextFormatString(string formatCodes, string humanReadable)
        {
            this.Foreground = Brushes.Black;
            this.FontWeight = FontWeights.Bold;

            m_FormatCodes = formatCodes;
            m_HumanReadable = humanReadable;
            this.Text = humanReadable;
            Margin = new Thickness(2, 0, 2, 0);
        }

        protected DynamicTextFormatString(DynamicTextFormatString that)
            : base()
        {
            // Clone gives the copy its own brush, so later changes to one block's brush do not
            // reach the other.
            this.Foreground = that.Foreground.Clone();
            this.FontWeight = that.FontWeight;

            m_FormatCodes = string.Copy(that.m_FormatCodes);
            m_HumanReadable = string.Copy(that.m_HumanReadable);

            Margin = that.Margin;
            Text = string.Copy(that.Text);
        }

        public override string ToString()
        {
            return m_HumanReadable;
        }
    }
}
