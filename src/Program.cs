using System;
using System.Windows.Forms;

namespace NaviViewer
{
    static class Program
    {
        /// <summary>
        /// The main entry point: runs the terminal window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmTerminal());
        }
    }
}
