using System;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms
{
    /// <summary>
    /// The start of the program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Runs the main window. Its constructor shows the start-up splash (Login) on a thread of
        /// its own while the window is built, and its Load handler closes the splash once the
        /// start-up map tab and the download tasks are set up.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
