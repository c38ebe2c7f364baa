/*
 * Supplies application-wide helpers: version numbers read from the entry assembly, database folder
 * locations built from the saved settings, color conversions for single-color signs, drawing
 * geometry, and standard message boxes titled with the program name. DatabaseRoot reloads settings
 * on every read and saves them on every write. DatabasePath builds on DatabaseRoot and creates
 * folders as a side effect. Monochrome depends on GrayLevel, which reduces an ARGB value to one
 * brightness, and RenderGrid is a process-wide flag shared by every caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolviTra.Classes;

namespace SolviTra
{
    public static class Versions
    {
        public static byte Major
        {
            get { return (byte)Assembly.GetEntryAssembly().GetName().Version.Major; }
        }

        public static byte Minor
        {
            get { return (byte)Assembly.GetEntryAssembly().GetName().Version.Minor; }
        }

        public static byte Update
        {
            get { return (byte)Assembly.GetEntryAssembly().GetName().Version.Build; }
        }

        /// <summary>
        /// Formats as major.minor.update with the update padded to two digits, so version 2.1.5
        /// becomes "2.1.05".
        /// </summary>
        public static string String
        {
            get
            {
                return Major.ToString() + "." +
                       Minor.ToString() + "." +
                       Update.ToString("00");
            }
        }
    }

    public static class Common
    {
        private static string c_ProgramName = "SolviTra";

        public const string ExtnBmpFont = ".bmf";
        public const string ExtnSignMsg = ".csm";
        public const string ExtnPgmInfo = ".csx";
        public const string ExtnPreview = ".png";
        public const string ExtnSchedBin = ".scb";
        public const string ExtnSchedXml = ".scx";
        public const string ExtnSequence = ".sqx";
        public const string ExtnSchedDynamicText = ".sqt";

        private static bool m_RenderGrid;

        /// <summary>
        /// Returns the custom root when one is stored, otherwise the settings path. The settings
        /// are reloaded on each read, so the result follows the stored settings rather than a
        /// cached copy.
        /// </summary>
        public static string DatabaseRoot
        {
            get
            {
                Settings.LoadSettings();
                if (Settings.DatabaseRootCustom == null)
                {
                    return Settings.GetSettingsPath();
                }

                return Settings.DatabaseRootCustom;
            }

            set
            {
                Settings.DatabaseRootCustom = value;
                Settings.SaveSettings();
            }
        }

        public static string ProgramName
        {
            get { return c_ProgramName; }
        }

        public static bool RenderGrid
        {
            get { return m_RenderGrid; }
            set { m_RenderGrid = value; }
        }
        /// <summary>
        /// Returns true only when the lengths and all bytes are equal. Two empty arrays compare
        /// equal, and a null argument throws.
        /// </summary>
        public static bool CompareArrays(byte[] a1, byte[] a2)
        {
            if (a1.Length == a2.Length)
            {
                for (int i = 0; i < a1.Length; i++)
                {
                    if (a1[i] != a2[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Copies the files, then recurses into each subfolder. File.Copy is called without
        /// overwrite, so an existing file of the same name at the destination makes it throw.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                File.Copy(file, dest);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest);
            }
        }

        /// <summary>
        /// Builds DatabaseRoot\Database\folder and creates it if it is absent. With a null
        /// fileName, the folder path itself is returned.
        /// </summary>
        public static string DatabasePath(string folder, string fileName)
        {
            string path;

            path = Path.Combine(DatabaseRoot, @"Database");
            path = Path.Combine(path, folder);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (fileName != null)
            {
                return Path.Combine(path, fileName);
            }

            return path;
        }

        /// <summary>
        /// Math.Round rounds halves to the even integer, so 5 / 2 gives 2 and 7 / 2 gives 4.
        /// </summary>
        public static int DivideRounded(double value1, double value2)
        {
            return (int)Math.Round(value1 / value2); 
        }

        /// <summary>
        /// Computes a weighted average with green weighted most; the alpha byte is ignored. Pure
        /// red 0xFF0000 gives 255 * 30 / 100 = 76, and white gives 255.
        /// </summary>
        public static int GrayLevel(int argbValue)
        {
            int red = (argbValue & 0x00ff0000) >> 16;
            int green = (argbValue & 0x0000ff00) >> 8;
            int blue = (argbValue & 0x000000ff);

            return ((red * 30) + (green * 59) + (blue * 11)) / 100;
        }

        /// <summary>
        /// Alpha is masked off, so any color prints as six hex digits; opaque red gives "#FF0000".
        /// </summary>
        public static string HexColorName(Color color)
        {
            int value = color.ToArgb() & 0xffffff;
            return "#" + value.ToString("X6");
        }

        /// <summary>
        /// Reads the whole file into a byte array and closes the file before returning, so the
        /// returned stream does not hold the file open.
        /// </summary>
        public static System.IO.MemoryStream LoadMemoryStream(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, System.IO.FileMode.Open, FileAccess.Read);
            byte[] buf = new byte[fileStream.Length];
            fileStream.Read(buf, 0, (int)fileStream.Length);
            fileStream.Close();

            System.IO.MemoryStream memStream = new MemoryStream(buf);
            return memStream;
        }

        /// <summary>
        /// Keeps the original alpha byte and replaces the color with its gray level before tinting.
        /// </summary>
        public static int Monochrome(int argbValue, SignColors signColor)
        {
            int alpha = (argbValue >> 24) & 0xff;
            int grayLevel = GrayLevel(argbValue);

            return Monochrome(alpha, grayLevel, signColor);
        }

        /// <summary>
        /// Puts the gray level into the channel of the sign color. Amber adds green at about three
        /// quarters of red: gray 255 gives green 256 * 3 / 4 = 192, while gray 0 stays black. Any
        /// sign color not listed, RGB included, leaves all three channels zero, so only alpha
        /// survives.
        /// </summary>
        public static int Monochrome(int alpha, int grayLevel, SignColors signColor)
        {
            int red = 0;
            int green = 0;
            int blue = 0;

            switch (signColor)
            {
                case SignColors.Red:
                    red = grayLevel;
                    break;
                case SignColors.Green:
                    green = grayLevel;
                    break;
                case SignColors.Blue:
                    blue = grayLevel;
                    break; 
                case SignColors.Amber:
                    red = grayLevel;
                    if (grayLevel > 0)
                    {
                        green = ((grayLevel + 1) * 3) / 4;
                    }
                    break;
            }
            return (alpha << 24) | (red << 16) | (green << 8) | blue;
        }

        /// <summary>
        /// Returns true for control characters below space and for the digits 0 to 9. Letters,
        /// punctuation and space return false.
        /// </summary>
        public static bool NumericChar(char c)
        {
            return ((c < ' ') || (c >= '0' && c <= '9'));
        }

        /// <summary>
        /// A zero-width rectangle gives infinity or NaN from the float division.
        /// </summary>
        public static float RectHeightRatio(Rectangle rect)
        {
            return (float)rect.Height / (float)rect.Width;
        }

        /// <summary>
        /// Adds four quarter-circle corners of diameter radius * 2, clockwise from the top left,
        /// joins them with straight edges and closes the figure.
        /// </summary>
        public static GraphicsPath RoundedRect(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);

            path.AddLine(rect.X + radius, rect.Y, (rect.Right - radius * 2), rect.Y);

            path.AddArc(rect.X + rect.Width - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);

            path.AddLine(rect.Right, rect.Y + radius * 2, rect.Right, rect.Y + rect.Height - radius * 2);

            path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);

            path.AddLine(rect.Right - radius * 2, rect.Bottom, rect.X + radius * 2, rect.Bottom);

            path.AddArc(rect.X, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);

            path.AddLine(rect.X, rect.Bottom - radius * 2, rect.X, rect.Y + radius * 2);

            path.CloseFigure();

            return path;
        }

        public static Rectangle ScaledRect(Rectangle rect, int scale)
        {
            return new Rectangle(rect.X * scale, rect.Y * scale, rect.Width * scale, rect.Height * scale);
        }

        /// <summary>
        /// Falls back to the first item when no exact match exists. With an empty list the index
        /// stays -1, which clears the selection.
        /// </summary>
        public static void SelectListboxItem(ListBox listBox, string text)
        {
            int i = listBox.FindStringExact(text);
            if ((i < 0) && (listBox.Items.Count > 0))
            {
                i = 0;
            }
            listBox.SelectedIndex = i;
        }

        public static bool ShowConfirmMessage(IWin32Window owner, string text)
        {
            return ShowConfirmMessage(owner, text, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns true only when the user picks OK; Cancel or closing the box gives false.
        /// </summary>
        public static bool ShowConfirmMessage(IWin32Window owner, string text, MessageBoxIcon icon)
        {
            DialogResult result = MessageBox.Show(owner, text, Common.ProgramName, 
                                        MessageBoxButtons.OKCancel, icon);
            return (result == DialogResult.OK);
        }

        /// <summary>
        /// Always returns false, so a caller can return the result directly as its failure value.
        /// </summary>
        public static bool ShowErrorMessage(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, Common.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
    }
}
