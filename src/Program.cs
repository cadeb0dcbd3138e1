/*
 * Starts the Windows Forms app and runs FormWebBuilder as the main form until it closes.
 */
using System;
using System.Windows.Forms;

using MetroFramework;




namespace Website_Developer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormWebBuilder());
        }
    }
}
