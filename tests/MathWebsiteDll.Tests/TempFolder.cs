using System;
using System.IO;

namespace MathWebsiteDll.Tests
{
    /// <summary>
    /// Runs a file job in a fresh temporary working folder, so its fixed file names land there.
    /// </summary>
    static class TempFolder
    {
        public static void Run(Action body)
        {
            string old = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            try { body(); }
            finally { Environment.CurrentDirectory = old; Directory.Delete(dir, true); }
        }
    }
}
