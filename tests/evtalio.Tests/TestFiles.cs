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

        /// <summary>Runs the action on this thread under a culture that writes 1,5 and groups with a point.</summary>
        public static void InCommaCulture(Action action)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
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
