using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace evtalio.Tests
{
    /// <summary>
    /// Paths of the repository's sample files and stand-ins, and a temporary folder per test.
    /// </summary>
    public class TestFiles : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string Samples = Path.Combine(Root, "evtalio sample files");
        public static readonly string Stubs = Path.Combine(Root, "stubs");
        public readonly string Temp = Path.Combine(Path.GetTempPath(), "evtalio-test-" + Guid.NewGuid().ToString("N"));

        public TestFiles()
        {
            Directory.CreateDirectory(Temp);
        }

        public static string Sample(string name)
        {
            return Path.Combine(Samples, name);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "evtalio.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public void Dispose()
        {
            // Tests change the settings in memory only; this takes the stored ones back.
            Properties.Settings.Default.Reload();
            Directory.Delete(Temp, true);
        }
    }
}
