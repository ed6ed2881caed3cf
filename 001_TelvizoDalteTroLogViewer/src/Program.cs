/*
 * Starts the Windows Forms app. It builds a per-user data folder from the company and product
 * names, creates that folder if it is missing, then runs the main form.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Telvizo.DalteTro.LogViewer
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

            // Setting this also sets SavePathForHighlightingRules, so it must come before the main
            // form runs.
            Settings.ApplicationDataSavePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Application.CompanyName + "\\" + Application.ProductName;
            if (!Directory.Exists(Settings.ApplicationDataSavePath))
                Directory.CreateDirectory(Settings.ApplicationDataSavePath);

            Application.Run(new frmMain());

        }
    }
}
