/*
 * First wizard page, offering Import or Export as command links that raise ImportChosen or
 * ExportChosen; Back is hidden since nothing comes before it.
 */
using System;

namespace AEDManager
{
    /// <summary>
    /// The initial page of the Import/Export wizard.
    /// </summary>
    public class ImportExportPageInitial : WizardPage
    {
        public event EventHandler ImportChosen;
        public event EventHandler ExportChosen;

        public ImportExportPageInitial() : base()
        {
            BackVisible = false;
            NextVisible = false;

            var content = new WizardContent();
            content.Title = "Would you like to import or export data?";
            // The null checks let the page be shown before any handler is attached.
            content.AddCommandLink("Import", (a,b) => { if (ImportChosen != null) ImportChosen(this, EventArgs.Empty); });
            content.AddCommandLink("Export", (a,b) => { if (ExportChosen != null) ExportChosen(this, EventArgs.Empty); });
            content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Controls.Add(content);
        }
    }
}
