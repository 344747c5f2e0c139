using System;
using System.Windows.Forms;

namespace ClientWin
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
            // Runs the form's message loop on this STA thread; Clipboard.SetText requires STA.
            Application.Run(new MainForm());
        }
    }
}
