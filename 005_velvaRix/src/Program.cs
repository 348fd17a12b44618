/*
 * Application entry point: enables visual styles, makes GDI-based text rendering the default, and
 * runs the message loop until the MainDialog form closes.
 */
using System;
using System.Windows.Forms;

namespace velvaRix
{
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
            Application.Run(new MainDialog());
        }
    }
}
