/*
 * Entry point: stores the startup folder and the CurUserName app setting in ClsPub, then runs
 * FrmMain until it closes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Pub_Class;

namespace DravaVel
{
    static class Program
    {
        /// <summary>
        /// WinForms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ClsPub.AppPath = Application.StartupPath;
            // AppSettings returns null when the key is absent, so CurUserName can be null.
            ClsPub.CurUserName = ConfigurationManager.AppSettings["CurUserName"];
            Application.Run(new FrmMain());
        }
    }
}
