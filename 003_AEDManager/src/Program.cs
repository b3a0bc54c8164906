using System;
using System.Windows.Forms;

namespace AEDManager
{
    static class Program
    {
        /// <summary>
        /// The main form stops its constructor early while no language is chosen; the language
        /// is then asked for and the form is built again with it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMain form = new frmMain();
            if (!form.CheckLanguageSetting())
            {
                form.Dispose();
                form = new frmMain();
            }
            Application.Run(form);
        }
    }
}
