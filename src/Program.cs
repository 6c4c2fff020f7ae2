using System;
using System.Windows.Forms;

namespace VEMEmailProviderConfigurator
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
            // SetCompatibleTextRenderingDefault must run before the first window is created, so it
            // precedes Form1.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
