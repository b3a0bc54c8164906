/*
 * Runs the import/export flow as a single form that swaps one page at a time into its controls.
 * The constructor creates all four pages up front and wires their events to LoadPage calls, so
 * navigation is event-driven page replacement. Only AED import from a file and AED export to a
 * file do real work; the other choices show a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace AEDManager
{
    /// <summary>
    /// A wizard for specifically handling Import and Export.
    /// </summary>
    public partial class ImportExportWizard : Form
    {
        ImportExportPageInitial pageInitial;
        ImportExportPageImport pageImport;
        ImportExportPageExport pageExport;
        ImportExportChooseAED pageChooseAED;
        Localize _localize;

        public ImportExportWizard(frmMain form, AEDStore backingStore)
        {
            InitializeComponent();

            pageInitial = new ImportExportPageInitial();
            // These lambdas read pageImport and pageExport when clicked, not now, so it does not
            // matter that those fields are assigned further down.
            pageInitial.ImportChosen += (a,b) => LoadPage(pageImport);
            pageInitial.ExportChosen += (a,b) => LoadPage(pageExport);
            pageInitial.CancelPressed += (a,b) => Close();

            pageImport = new ImportExportPageImport();
            pageImport.RescueChosen += (a,b) => MessageBox.Show("Not Implemented");
            pageImport.AEDChosen += (a,b) =>
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Filter = Localize.LocalMessage("factory_string_XML_Files") + " (*.xml)|*.xml";
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        FileInfo fileInfo = new FileInfo(ofd.FileName);
                        backingStore.ImportAED(fileInfo);
                        form.RefreshAEDList(true);
                    }
                    // The wizard closes whether or not a file was chosen; cancelling the dialog
                    // skips the import but still ends the flow.
                    Close();
                };
            pageImport.DatabaseChosen += (a,b) => MessageBox.Show("Not Implemented");
            pageImport.BackPressed += (a,b) => LoadPage(pageInitial);
            pageImport.CancelPressed += (a,b) => Close();

            pageExport = new ImportExportPageExport();
            pageExport.RescueChosen += (a,b) => MessageBox.Show("Not Implemented");
            pageExport.AEDChosen += (a,b) => LoadPage(pageChooseAED);
            pageExport.DatabaseChosen += (a,b) => MessageBox.Show("Not Implemented");
            pageExport.BackPressed += (a,b) => LoadPage(pageInitial);
            pageExport.CancelPressed += (a,b) => Close();

            pageChooseAED = new ImportExportChooseAED(backingStore);
            pageChooseAED.NextPressed += (a,b) =>
            {
                if (pageChooseAED.SelectedAED != null)
                {
                    SaveFileDialog ofd = new SaveFileDialog();
                    ofd.DefaultExt = "xml";
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    ofd.FileName = pageChooseAED.SelectedAED.Serial + ".xml";
                    // Closes only after a confirmed save, so cancelling the save dialog leaves the
                    // AED list page open for another try.
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fileInfo = new FileInfo(ofd.FileName);
                        AEDStore.ExportAED(pageChooseAED.SelectedAED, fileInfo, false);
                        Close();
                    }
                }
                else
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_choose_AED_from_list"));
                }
            };
            pageChooseAED.BackPressed += (a,b) => LoadPage(pageExport);
            pageChooseAED.CancelPressed += (a,b) => Close();

            _localize = new Localize(this);
            _localize.LoadStrings();
            _localize.SwitchLanguage(Thread.CurrentThread.CurrentUICulture);

            LoadPage(pageInitial);
        }

        /// <summary>
        /// Removes the current page and loads a new one.
        /// </summary>
        public void LoadPage(WizardPage page)
        {
            // Swapped-out pages stay alive in their fields, so returning with Back shows the same
            // instance with its earlier state, such as the list selection.
            Controls.Clear();
            Controls.Add(page);
            page.Dock = DockStyle.Fill;
            // Pointing CancelButton at the page's cancel button lets the Escape key press the
            // button on whichever page is shown.
            CancelButton = page.buttonCancel;
        }
    }
}
