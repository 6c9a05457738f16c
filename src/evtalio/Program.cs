using System;
using System.Windows.Forms;

namespace evtalio
{
    /// <summary>
    ///  Die Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this thread until it closes; the calls above must come before
            // any window is created.
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Opens an address with the system's default handler. On Unix, xdg-open is started
        /// directly, since Mono's Process.Start(url) does not start it.
        /// </summary>
        public static void OpenAddress(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", url);
            else
                System.Diagnostics.Process.Start(url);
        }
    }
}
