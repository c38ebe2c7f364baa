/*
 * Describes one selectable font and the point sizes offered for it, in one of two modes chosen at
 * construction. A sign font keeps only its name and takes its size list from SignFonts, leaving
 * FontFamily null. Any other font wraps an installed FontFamily and offers every whole size from 5
 * to 199. IsStyleAvailable and ToString branch on the same flag, so IsSignFont must match the
 * fields that were filled.
 */
using System.Collections;
using System.Drawing;

namespace SolviTra
{
    public class FontGroup
    {
        private FontFamily m_FontFamily;
        private ArrayList m_FontPoints;
        private bool m_IsSignFont;
        private string m_SignFontName;

        #region Constructors (1) 

        public FontGroup(string fontName, bool isSignFont)
        {
            m_IsSignFont = isSignFont;

			if (isSignFont)
			{
				m_SignFontName = fontName;
				m_FontPoints = SignFonts.GetPointSizes(fontName);
				return;
			}

            m_FontFamily = new FontFamily(fontName);
            m_FontPoints = new ArrayList();

            // Sizes are stored as strings: 195 entries, "5" through "199".
            for (int size = 5; size < 200; size++)
            {
                m_FontPoints.Add(size.ToString());
            }

            m_SignFontName = "";
        }

        #endregion Constructors 

        #region Properties (4) 

		public string SignFontName
		{
			get
			{
				return m_SignFontName;
			}
			set
			{
				m_SignFontName = value;
			}
		}

        public ArrayList FontPoints
        {
            get { return m_FontPoints; }
            set { m_FontPoints = value; }
        }

        public bool IsSignFont
        {
            get { return m_IsSignFont; }
            set { m_IsSignFont = value; }
        }

        public FontFamily FontFamily
        {
            get { return m_FontFamily; }
            set { m_FontFamily = value; }
        }

        #endregion Properties 

        #region Methods (2) 

        // Public Methods (1)

        public bool IsStyleAvailable(FontStyle style, bool outline)
        {
            // The outline argument plays no part in either branch.
            if (m_IsSignFont)
            {
                return SignFonts.IsStyleAvailable(style);
            }

            return m_FontFamily.IsStyleAvailable(style);
        }

        // Public Overriders (1)

        public override string ToString()
        {
            if (m_IsSignFont)
            {
                return m_SignFontName;
            }

            return m_FontFamily.Name;
        }

        #endregion Methods 
    }
}
