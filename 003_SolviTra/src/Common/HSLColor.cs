using System.Drawing;

namespace SolviTra
{
    public class HSLColor
    {
        #region Fields (3) 

		private double                          m_H;
        private double                          m_S;
        private double                          m_L;

        #endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Creates a new instance of the HSLColor structure initialized to the color values specified by color.
		/// </summary>
		/// <param name="color"></param>
		public HSLColor(Color color)
        {
            // GetHue returns degrees from 0 to 360, so hue is stored as a fraction. For example,
            // 120 degrees becomes 0.333.
            m_H = color.GetHue() / 360d;
            m_S = color.GetSaturation();
            m_L = color.GetBrightness();
		}

		#endregion Constructors 

		#region Properties (4) 

		/// <summary>
		/// Gets or sets the hue. Value is fraction of 360 degrees.
		/// </summary>
		public double H
		{
			get
			{
				return m_H;
			}
			set
			{
				m_H = value;
				// Values outside 0 to 1 are pinned to the nearest end, not wrapped around.
				m_H = (m_H > 1) ? 1 : (m_H < 0) ? 0 : m_H;
			}
		}

		/// <summary>
		/// Gets or sets the saturation, from 0 to 1.
		/// </summary>
		public double S
		{
			get
			{
				return m_S;
			}
			set
			{
				m_S = value;
				m_S = (m_S > 1) ? 1 : (m_S < 0) ? 0 : m_S;
			}
		}

		public double L
		{
			get
			{
				return m_L;
			}
			set
			{
				m_L = value;
				m_L = (m_L > 1) ? 1 : (m_L < 0) ? 0 : m_L;
			}
		}

		public Color Color
		{
			get
			{
				double m2, m1, h;
				double r, g, b;

				// Zero lightness is black for any hue. Zero saturation gives a grey whose channels
				// all equal L.
				if (L == 0)
				{
					b = g = r = 0;
				}
				else if (S == 0)
				{
					b = g = r = L;
				}
				else
				{
					// Select a m2 for the l/2 lightness range
					m2 = (L <= 0.5) ? L * (1 + S) : L + S - L * S;
					// m1 and m2 are the lowest and highest channel values. For example, L = 0.5
					// and S = 1 give m2 = 1 and m1 = 0.
					m1 = 2 * L - m2;

					// For each of the colors, shift the hue to determine
					// where it lies within the m1 and m2 luminance range.
					double[] Temp = new double[] { H + 1 / 3d, H , H - 1 / 3d };
					double[] Colors = new double[3];
					for (int i = 0; i < 3; i++)
					{
						if (Temp[i] < 0)
						{
							Temp[i] += 1;
						}
						if (Temp[i] > 1)
						{
							Temp[i] -= 1;
						}

						if (6 * Temp[i] < 1)
						{
							Colors[i] = m1 + (m2 - m1) * Temp[i] * 6;
						}
						else if (2 * Temp[i] < 1)
						{
							Colors[i] = m2;
						}
						else if (3 * Temp[i] < 2)
						{
							Colors[i] = m1 + (m2 - m1) * (2/3d - Temp[i]) * 6;
						}
						else
						{
							Colors[i] = m1;
						}
					}

					r = Colors[0];
					g = Colors[1];
					b = Colors[2];
				}

				// Channels are truncated rather than rounded, so 0.999 becomes 254.
				return Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b));
			}
		}
		#endregion Properties 
    }
}
