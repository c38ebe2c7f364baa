/*
 * Holds application-wide static state: the current sign profile and message, phase bars, the grid
 * flag, the installed font collection and the default text settings. MessageLayer and LayerContent
 * walk from SignMessage to its selected layer and then to that layer's content, returning null
 * wherever the chain is empty. The text defaults are cached lazily. Assigning SignProfile clears
 * them through ResetDefaults, so each is rebuilt from its fallback on the next read. Color
 * defaults are copied both on the way in and on the way out, so callers never hold the stored
 * instance.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SolviTra
{
    public static class Global
    {
        #region Fields (11) 

        private static PhaseBars                        m_PhaseBars;

        private static bool                             m_RenderGrid;

        private static SignProfile                      m_SignProfile;
        private static SignMessage                      m_SignMessage;

        private static InstalledFontCollection          m_InstalledFonts;

        private static float?                           m_DefaultFontSize;

        private static ColorValue                       m_DefaultTextOutlineColor;
        private static ColorValue                       m_DefaultTextColor;

        private static string                           m_DefaultFont;

        #endregion Fields 

        #region Properties (15) 

        public static LayerContent LayerContent
        {
            get
            {
                if (MessageLayer != null)
                {
                    return MessageLayer.LayerContent;
                }
                return null;
            }
        }

        public static MessageLayer MessageLayer
        {
            get
            {
                if (SignMessage != null)
                {
					return SignMessage.SelectedLayer;
				}
                return null;
            }
        }

        public static PhaseBars PhaseBars
        {
            get
            {
                return m_PhaseBars;
            }
            set
            {
				m_PhaseBars = value;
            }
        }

        public static bool RenderGrid
        {
            get
            {
                return m_RenderGrid;
            }
            set
            {
                m_RenderGrid = value;
            }
        }

        public static SignProfile SignProfile
        {
            get
            {
                return m_SignProfile;
            }
            set
            {
                m_SignProfile = value;

                // Clears the cached defaults for the new profile; the value must be non-null
                // because ResetDefaults reads its Monochrome flag.
                ResetDefaults();
            }
        }

        public static SignMessage SignMessage
        {
            get
            {
                return m_SignMessage;
            }
            set
            {
                m_SignMessage = value;
            }
        }

        public static InstalledFontCollection InstalledFonts
        {
            get
            {
                // Created once on first access and reused for every later read.
                if (m_InstalledFonts == null)
                {
                    m_InstalledFonts = new InstalledFontCollection();
                }
                return m_InstalledFonts;
            }
        }
       
		public static int TrackBarOffset = 12;

        public static float DefaultFontSize
        {
            get
            {
                // The value is null after construction or a profile change, and in that case this
                // yields 14.
                if (!m_DefaultFontSize.HasValue)
                {
                    m_DefaultFontSize = 14f;
                }

                return (float) m_DefaultFontSize;
            }
            set
            {
                m_DefaultFontSize = value;
            }
        }

        public static ColorValue DefaultTextOutlineColor
        {
            get
            {
                // Hands out a copy so that edits by the caller leave the default unchanged; a null
                // default stays null, as it does after a monochrome profile was set.
                if (m_DefaultTextOutlineColor != null)
                {
                    return new ColorValue(m_DefaultTextOutlineColor);
                }
                return m_DefaultTextOutlineColor;
            }
            set
            {
                m_DefaultTextOutlineColor = (value == null) ? value : new ColorValue(value);
            }
        }

        public static ColorValue DefaultTextColor
        {
            get
            {
                // Created lazily after a reset; the getter then returns a copy, never the cached
                // instance.
                if (m_DefaultTextColor == null)
                {
                    m_DefaultTextColor = new ColorValue(255);
                }

                if (m_DefaultTextColor != null)
                {
                    return new ColorValue(m_DefaultTextColor);
                }

                return null;
            }
            set
            {
                m_DefaultTextColor = (value == null) ? value : new ColorValue(value);
            }
        }

        #endregion Properties 

        #region Methods (3) 

        // Private Methods (1) 

        private static void ResetDefaults()
        {
            m_DefaultFont = null;
            m_DefaultFontSize = null;
            m_DefaultTextColor = null;
            m_DefaultTextOutlineColor = null;

            // Only non-monochrome profiles get an outline color default; for monochrome profiles
            // DefaultTextOutlineColor stays null until it is set.
            if (!SignProfile.Monochrome)
            {
                m_DefaultTextOutlineColor = new ColorValue(0xFFFFFF);
            }
        }

		public static string DefaultFont
        {
            get
            {
                if (m_DefaultFont == null)
                {
                    // Goes through the setter, so if Arial is missing the default falls back to
                    // the first installed family.
                    DefaultFont = "Arial";
                }

                return m_DefaultFont;
            }
            set
            {
                bool install = false;
                // Starts from the first installed family, or from "" with a message box when no
                // fonts exist. It then keeps value only if an installed family name matches it
                // exactly, with case taken into account.
                m_DefaultFont = "";

				if(InstalledFonts.Families.Length > 0)
                	m_DefaultFont = InstalledFonts.Families[0].Name;
				else
					System.Windows.Forms.MessageBox.Show("Error: No fonts are Installed");
				
                foreach (FontFamily family in InstalledFonts.Families)
                {
                    if (family.Name.Equals(value))
                    {
                        install = true;
                        break;
                    }
                }

                if (install)
                {
                    m_DefaultFont = value;
                }
            }
        }

        #endregion Methods
    }
}
