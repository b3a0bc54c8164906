/*
 * Import choice page, built like the export page: the three links raise RescueChosen, AEDChosen or
 * DatabaseChosen for the wizard to handle, and Next is hidden.
 */
using System;

namespace AEDManager
{
    /// <summary>
    /// The wizard page for when you select 'Import'.
    /// </summary>
    public class ImportExportPageImport : WizardPage
    {
        public event EventHandler AEDChosen;
        public event EventHandler RescueChosen;
        public event EventHandler DatabaseChosen;

        public ImportExportPageImport() : base()
        {
            BackVisible = true;
            NextVisible = false;

            var content = new WizardContent();
            content.Title = "What data would you like to import?";
            // An event with no subscriber is skipped by the null check, so unhandled links stay
            // silent.
            content.AddCommandLink("Rescue data from a file", (a, b) => { if (RescueChosen != null) RescueChosen(this, EventArgs.Empty); });
            content.AddCommandLink("AED data from a file (including rescues from AED)", (a, b) => { if (AEDChosen != null) AEDChosen(this, EventArgs.Empty); });
            content.AddCommandLink("A database of AED & rescue data", (a, b) => { if (DatabaseChosen != null) DatabaseChosen(this, EventArgs.Empty); });
            content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Controls.Add(content);
        }
    }
}
