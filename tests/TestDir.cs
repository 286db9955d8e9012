using System;
using System.IO;

namespace Calibrators.Tests
{
    /// <summary>A fresh working directory for one test; the plug-ins write beside the working directory.</summary>
    public static class TestDir
    {
        private static readonly string s_Home = Directory.GetCurrentDirectory();

        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calibrators-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        public static void Leave(string dir)
        {
            Directory.SetCurrentDirectory(s_Home);
            Directory.Delete(dir, true);
        }
    }
}
