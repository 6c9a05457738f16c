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
    }
}
