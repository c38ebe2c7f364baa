/*
 * Holds the rendered characters of a string and hands them out in display order, reversing each
 * run of right-to-left characters. The constructor only builds indexMap from string positions to
 * storage slots. The SignCharacter entries are filled later through the setter, which stores by
 * string position, while the getter first translates the index through the map. Right-to-left
 * detection is a range lookup in RTLtable.
 */
using System;
using System.Collections.Generic;

namespace SolviTra.Classes
{
    internal class SignCharacterArray
    {
        private SignCharacter[] m_Array;
        /// <summary>
        /// Maps each string position to the slot whose character is shown there; left-to-right
        /// positions map to themselves.
        /// </summary>
        Dictionary<int, int> indexMap;

        /// <summary>
        /// Scans the inclusive ranges of RTLtable one row at a time. A lone surrogate char makes
        /// ConvertToUtf32 throw.
        /// </summary>
        private bool isRandAlCat(string charString)
        {
            Int32 charCode = Char.ConvertToUtf32(charString, 0);

            for (int i = 0; i < RTLtable.GetLength(0); i++)
            {
                if (charCode >= RTLtable[i, 0] && charCode <= RTLtable[i, 1])
                {
                    return true;
                }
            }

            return false;
        }

        public SignCharacterArray(string characterString)
        {
            this.m_Array = new SignCharacter[characterString.Length];
            indexMap = new Dictionary<int, int>();

            for (int i = 0; i < characterString.Length; i++)
            {
                Char fontChar = characterString[i];
                string fontCharString = fontChar.ToString();

                if (isRandAlCat(fontCharString))
                {
                    //right to left writing character
                    //find the end of the right to left run
                    bool done = false;
                    int j = i;
                    int k = i;
                    int l = i;

                    //continue until we find a non-right to left (RTL) character
                    while (j < characterString.Length && !done)
                    {
                        j++;
                        if (j < characterString.Length)
                        {
                            string nextFontCharString = characterString[j].ToString();
                            bool isRTL = isRandAlCat(nextFontCharString);

                            done = !isRTL;

                            if (!done)
                            {
                                //RTL character
                                k = j;
                                // Moving i to the last right-to-left character lets the outer loop
                                // resume after the run, so each position enters the map once.
                                i = j;
                            }

                        }
                    }
                    //insert characters in reverse order from end to top position.
                    for (int z = l; z <= k; z++)
                    {
                        // Mirrors each position inside the run l..k. For "ab" followed by three
                        // right-to-left letters and "c", positions 2, 3 and 4 map to 4, 3 and 2,
                        // while 0, 1 and 5 keep their positions.
                        indexMap.Add(z, (l + k - z));
                    }
                }
                else
                {
                    indexMap.Add(i, i);
                }
            }
        }
        
        /// <summary>
        /// The getter throws KeyNotFoundException for an index outside the string; the setter
        /// writes the raw slot without translation.
        /// </summary>
        public SignCharacter this[int index]
        {
            get
            {
                index = indexMap[index];
                SignCharacter character = this.m_Array[index];
                return character;
            }

            set { this.m_Array[index] = value; }
        }

        private static int[,] RTLtable = new int[,] {
            {0x05BE, 0x05BE}, // Hebrew
            {0x05C0, 0x05C0}, // Hebrew
            {0x05C3, 0x05C3}, // Hebrew
            {0x05D0, 0x05EA}, // Hebrew
            {0x05F0, 0x05F4}, // Hebrew
            {0x061B, 0x061B}, // Arabic
            {0x061F, 0x061F}, // Arabic
            {0x0621, 0x063A}, // Arabic
            {0x0640, 0x064A}, // Arabic
            {0x066D, 0x066F}, // Arabic
            {0x0671, 0x06D5}, // Arabic
            {0x06DD, 0x06DD}, // Arabic
            {0x06E5, 0x06E6}, // Arabic
            {0x06FA, 0x06FE}, // Arabic
            {0x0700, 0x070D}, // Syriac
            {0x0710, 0x0710}, // Syriac
            {0x0712, 0x072C}, // Syriac
            {0x0780, 0x07A5}, // Thaana
            {0x07B1, 0x07B1}, // Thaana
            {0x200F, 0x200F}, // Right-to-left mark
            {0xFB1D, 0xFB1D}, // Hebrew
            {0xFB1F, 0xFB28}, // Hebrew
            {0xFB2A, 0xFB36}, // Hebrew
            {0xFB38, 0xFB3C}, // Hebrew
            {0xFB3E, 0xFB3E}, // Hebrew
            {0xFB40, 0xFB41}, // Hebrew
            {0xFB43, 0xFB44}, // Hebrew
            {0xFB46, 0xFBB1}, // Hebrew, Arabic
            {0xFBD3, 0xFD3D}, // Arabic
            {0xFD50, 0xFD8F}, // Arabic
            {0xFD92, 0xFDC7}, // Arabic
            {0xFDF0, 0xFDFC}, // Arabic
            {0xFE70, 0xFE74}, // Arabic
            {0xFE76, 0xFEFC}, // Arabic
        };
    }
}
