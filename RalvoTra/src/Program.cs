/*
 * Enables visual styles and GDI+-free text rendering before any window exists, then runs the Main
 * form's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace RalvoTra
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
