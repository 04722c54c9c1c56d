using System;
using System.Windows.Forms;

namespace EvtaVik
{
    static class Program
    {
        /// <summary>
        /// The start: runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
