/*
 * Entry point that sets up Windows Forms rendering and runs MainForm on an STA thread until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace FW_Update_Tool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
