using System;
using System.Windows.Forms;

namespace AAC20Updater
{
    static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Form1 is the main window that Installer reaches as Application.OpenForms[0].
            Application.Run(new Form1());
        }
    }
}
