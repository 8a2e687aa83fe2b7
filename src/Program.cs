/*
 * Starts the application by running the About window until it closes.
 */
using System;
using System.Windows.Forms;

namespace F_RunMate_II
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmAbout());
        }
    }
}
