/*
 * Reports the entry assembly's version as byte-sized major, minor and update numbers, the update
 * being the build number. It also gives a display string with the update padded to two digits,
 * e.g. 2.5.7 gives "2.5.07".
 */
namespace SolviTra
{
  using System;
  using System.Reflection;

  public static class Versions
  {
    public static byte Major
    {
      get
      {
        Version version = Assembly.GetEntryAssembly().GetName().Version;
        return (byte)version.Major;
      }
    }

    public static byte Minor
    {
      get
      {
        Version version = Assembly.GetEntryAssembly().GetName().Version;
        return (byte)version.Minor;
      }
    }

    public static byte Update
    {
      get
      {
        Version version = Assembly.GetEntryAssembly().GetName().Version;
        return (byte)version.Build;
      }
    }

    public static string String
    {
      get { return Major + "." + Minor + "." + Update.ToString("00"); }
    }
  }
}
