using System;
using System.Windows.Forms;

namespace Utility22
{
    static class Program
    {
        /// The main entry point for the application.
        [STAThread]
        static void Main() 
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The message loop and the process end when Form1 closes.
            Application.Run(new Form1());
        }
    }
}
