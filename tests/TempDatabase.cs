using System;
using System.IO;
using SolviTra.Classes;

namespace Tests
{
    /// <summary>
    /// Points Common.DatabaseRoot at a new temporary folder for one test, without writing the user's settings.
    /// </summary>
    public sealed class TempDatabase : IDisposable
    {
        public readonly string Root;

        public TempDatabase()
        {
            Root = Path.Combine(Path.GetTempPath(), "SolviTraTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            // Set before the custom root, so this temporary folder is used for all database paths
            // without reading or writing the user's settings.
            Settings.SettingsLoaded = true;
            Settings.DatabaseRootCustom = Root;
        }

        public void Dispose()
        {
            // A folder that cannot be deleted is left in the temp directory rather than failing
            // the test.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
