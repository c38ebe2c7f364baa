/*
 * Shared helpers used across the program: file extension constants, a database folder layout
 * rooted at a path stored in settings, and recursive folder copying. They also reduce a colour to
 * a gray level drawn in one sign colour, and provide small geometry helpers and message boxes
 * titled with the program name. DatabaseRoot calls Settings.LoadSettings on every read.
 * DatabasePath builds on it and creates the folder it returns, so callers can write into that path
 * at once.
 */
namespace SolviTra
{
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.IO;
  using System.Windows.Forms;
  using SolviTra.Classes;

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

    public static string DatabaseRoot
    {
      get
      {
        // A null custom root means none is set, and the settings path is used instead; the setter
        // saves the new root at once.
        Settings.LoadSettings();
        if (Settings.DatabaseRootCustom == null)
          return Settings.GetSettingsPath();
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

    private static bool m_RenderGrid = false;
    public static bool RenderGrid
    {
      get { return m_RenderGrid; }
      set { m_RenderGrid = value; }
    }

    /// <summary>
    /// Arrays of different length are unequal without looking at their content; two empty arrays
    /// are equal, and a null argument throws.
    /// </summary>
    public static bool CompareArrays(byte[] a1, byte[] a2)
    {
      if (a1.Length == a2.Length)
      {
        for (int index = 0; index < a1.Length; index++)
        {
          if (a1[index] != a2[index]) return false;
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Copies the files first, then recurses into each subfolder with the matching destination
    /// path. File.Copy is called without overwrite, so a file already present in the destination
    /// throws and stops the copy part way.
    /// </summary>
    public static void CopyFolder(string sourceFolder, string destFolder)
    {
      // if destination folder does not exist, try to create it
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
    /// Builds root\Database\folder and creates it if needed; a null fileName returns that folder,
    /// otherwise the path of the file inside it, which is not created.
    /// </summary>
    public static string DatabasePath(string folder, string fileName)
    {
      string path = Path.Combine(DatabaseRoot, "Database");
      path = Path.Combine(path, folder);
      if (!Directory.Exists(path))
      {
        Directory.CreateDirectory(path);
      }
      if (fileName == null) return path;
      return Path.Combine(path, fileName);
    }

    /// <summary>
    /// Math.Round uses banker's rounding by default, so 5/2 = 2.5 gives 2 while 7/2 = 3.5 gives 4.
    /// </summary>
    public static int DivideRounded(double value1, double value2)
    {
      return (int)Math.Round(value1 / value2);
    }

    /// <summary>
    /// Weights red, green and blue at 30, 59 and 11 percent and ignores alpha; integer division
    /// truncates, e.g. white gives 25500/100 = 255 and pure red gives 7650/100 = 76.
    /// </summary>
    public static int GrayLevel(int argbValue)
    {
      int red = (argbValue & 0x00FF0000) >> 16;
      int grn = (argbValue & 0x0000FF00) >> 8;
      int blu = (argbValue & 0x000000FF);
      int level = (red * 30 + grn * 59 + blu * 11) / 100;
      return level;
    }

    /// <summary>
    /// Alpha is masked off, so the result is always # plus six upper-case hex digits, e.g. RGB
    /// 255,128,0 gives #FF8000.
    /// </summary>
    public static string HexColorName(Color color)
    {
      int argbValue = color.ToArgb() & 0x00FFFFFF;
      return "#" + argbValue.ToString("X6");
    }

    /// <summary>
    /// Reads the whole file into a byte array and closes the file before returning, so the returned
    /// stream holds no file handle.
    /// </summary>
    public static MemoryStream LoadMemoryStream(string filePath)
    {
      FileStream fs = new FileStream(filePath, FileMode.Open);
      byte[] bytes = new byte[fs.Length];
      fs.Read(bytes, 0, (int)fs.Length);
      fs.Close();
      return new MemoryStream(bytes);
    }

    public static int Monochrome(int argbValue, SignColors signColor)
    {
      // The alpha byte is carried over unchanged, and only the colour channels are replaced by the
      // gray level.
      int alpha = (argbValue >> 24) & 0x00FF;
      int grayLevel = GrayLevel(argbValue);
      return Monochrome(alpha, grayLevel, signColor);
    }

    /// <summary>
    /// Puts the gray level into the channel of the sign colour. Amber uses full red plus three
    /// quarters green, e.g. level 200 gives red 200 and green (201*3)/4 = 150. A colour not listed
    /// leaves all channels at zero.
    /// </summary>
    public static int Monochrome(int alpha, int grayLevel, SignColors signColor)
    {
      int red = 0; int grn = 0; int blu = 0;
      switch (signColor)
      {
        case SignColors.Red:
          red = grayLevel;
          break;
        case SignColors.Green:
          grn = grayLevel;
          break;
        case SignColors.Blue:
          blu = grayLevel;
          break;
        case SignColors.Amber:
          red = grayLevel;
          if (grayLevel > 0)
          {
            grn = ((grayLevel + 1) * 3) / 4;
          }
          break;
      }
      int argbValue = (alpha << 24) | (red << 16) | (grn << 8) | blu;
      return argbValue;
    }

    /// <summary>
    /// Control characters below space count as numeric too, so backspace and similar keys are
    /// accepted along with 0 to 9.
    /// </summary>
    public static bool NumericChar(Char c)
    {
      return c < ' ' || (c >= '0' && c <= '9');
    }

    /// <summary>
    /// A zero width gives infinity or NaN from float division rather than throwing.
    /// </summary>
    public static float RectHeightRatio(Rectangle rect)
    {
      return ((float)rect.Height) / ((float)rect.Width);
    }

    /// <summary>
    /// Each corner is a quarter arc inside a square of side 2*radius, added clockwise from the
    /// top-left (180, 270, 0, then 90 degrees) with straight edges between them; CloseFigure joins
    /// the last edge back to the first arc.
    /// </summary>
    public static GraphicsPath RoundedRect(Rectangle rect, int radius)
    {
      GraphicsPath path = new GraphicsPath();
      path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
      path.AddLine(rect.X + radius, rect.Y, rect.Right - radius * 2, rect.Y);
      path.AddArc(rect.X + rect.Width - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
      path.AddLine(rect.Right, rect.Y + radius * 2, rect.Right, rect.Y + rect.Height - radius * 2);
      path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);
      path.AddLine(rect.Right - radius * 2, rect.Bottom, rect.X + radius * 2, rect.Bottom);
      path.AddArc(rect.X, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
      path.AddLine(rect.X, rect.Bottom - radius * 2, rect.X, rect.Y + radius * 2);
      path.CloseFigure();
      return path;
    }

    /// <summary>
    /// Position and size are multiplied alike, e.g. (1,2,3,4) at scale 3 gives (3,6,9,12).
    /// </summary>
    public static Rectangle ScaledRect(Rectangle rect, int scale)
    {
      return new Rectangle(
        rect.X * scale, rect.Y * scale,
        rect.Width * scale, rect.Height * scale);
    }

    /// <summary>
    /// Falls back to the first item when the text is not found exactly; with an empty list the
    /// index stays -1, which clears the selection.
    /// </summary>
    public static void SelectListboxItem(ListBox listBox, string text)
    {
      int index = listBox.FindStringExact(text);
      if (index < 0 && listBox.Items.Count > 0)
      {
        index = 0;
      }
      listBox.SelectedIndex = index;
    }

    public static bool ShowConfirmMessage(IWin32Window owner, string text)
    {
      return ShowConfirmMessage(owner, text, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Returns true only when OK is pressed; Cancel or closing the box gives false.
    /// </summary>
    public static bool ShowConfirmMessage(IWin32Window owner, string text, MessageBoxIcon icon)
    {
      DialogResult result = MessageBox.Show(owner, text,
        c_ProgramName, MessageBoxButtons.OKCancel, icon);
      return result == DialogResult.OK;
    }

    /// <summary>
    /// Always returns false, which lets a caller return its result directly as a failure.
    /// </summary>
    public static bool ShowErrorMessage(IWin32Window owner, string text)
    {
      MessageBox.Show(owner, text, c_ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      return false;
    }
  }
}
