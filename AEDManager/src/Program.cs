using System;
using System.IO;
using System.Windows.Forms;

namespace AEDManager
{
    static class Program
    {
        /// <summary>
        /// The main form stops its constructor early while no language is chosen; such a form only
        /// asks for the language. While no administrator password is stored, the first one is
        /// asked for next, before the main form shows its splash.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (AppConfig.Preferences.Lang == "Not-Set")
            {
                frmMain languageForm = new frmMain();
                languageForm.CheckLanguageSetting();
                languageForm.Dispose();
            }
            if (!File.Exists(Path.Combine(Globals.AppDataDirectory.FullName, "AEDManager.BIN")))
            {
                SetPassword setPassword = new SetPassword();
                setPassword.SetIntialPassword(true);
                setPassword.ShowDialog();
            }
            Application.Run(new frmMain());
        }
    }
}
