/*
 * Export choice page: each command link raises one of three events, and the owning wizard decides
 * what each choice does. Next stays hidden, so the page moves on only through a link or Back.
 */
using System;

namespace AEDManager
{
    /// <summary>
    /// The page of the Import/Export Wizard for when you select 'Export'.
    /// </summary>
    public class ImportExportPageExport : WizardPage
    {
        public event EventHandler AEDChosen;
        public event EventHandler RescueChosen;
        public event EventHandler DatabaseChosen;

        public ImportExportPageExport() : base()
        {
            BackVisible = true;
            NextVisible = false;

            var content = new WizardContent();
            content.Title = "What would you like to export?";
            // Each handler checks for subscribers first, so a link with no listener does nothing
            // instead of throwing.
            content.AddCommandLink("Rescue(s) to individual files", (a,b) => { if (RescueChosen != null) RescueChosen(this, EventArgs.Empty); });
            content.AddCommandLink("AED(s) to individual files (including rescues from AED)", (a,b) => { if (AEDChosen != null) AEDChosen(this, EventArgs.Empty); });
            content.AddCommandLink("A database of AED & rescue data to a single file", (a,b) => { if (DatabaseChosen != null) DatabaseChosen(this, EventArgs.Empty); });
            content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Controls.Add(content);
        }
    }
}
