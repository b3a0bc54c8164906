/*
 * A dialog that sets waveform print scales and options, then prints, previews or saves an
 * AEDRescueData record to PDF. The three scale lists and the puck check box are bound to a
 * WaveformDisplay. After Init, the grayscale and sub-grid boxes are bound to a
 * WaveformPrintDocument built on that display, and the print, preview and page setup dialogs all
 * share that document and its page settings. Init must run before any button is used, since the
 * document does not exist until then.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace AEDManager 
{
    public partial class WaveformPrintDialog : Form
    {
        /// <summary>
        /// Holds the data and the scale counts that are read by the document Init builds on it.
        /// </summary>
        private WaveformDisplay _wfDisplay;
        private WaveformPrintDocument doc;
        private PrintDialog printDialog;
        private PageSetupDialog psd;
        private PrintPreviewDialog previewDialog;
        private Localize _localize;
        /// <summary>
        /// Converts between the list text and the integer count held by _wfDisplay, so "15" becomes
        /// 15.
        /// </summary>
        public string MMPerMV
        {
            get
            {
                return this._wfDisplay.SubGridsPerMv.ToString();
            }
            set
            {
                this._wfDisplay.SubGridsPerMv = Int32.Parse(value);
            }
        }
        public string MMPerSec
        {
            get
            {
                return this._wfDisplay.SubGridsPerSecond.ToString();
            }
            set
            {
                this._wfDisplay.SubGridsPerSecond = Int32.Parse(value);
            }
        }
        public string MMPerG
        {
            get
            {
                return this._wfDisplay.SubGridsPerG.ToString();
            }
            set
            {
                this._wfDisplay.SubGridsPerG = Int32.Parse(value);
            }
        }

        public WaveformPrintDialog()
        {
            InitializeComponent();
            _localize = new Localize(this);
            this._wfDisplay = new WaveformDisplay();
            this.printDialog = new PrintDialog();
            this.printDialog.AllowSomePages = true;
            this.psd = new PageSetupDialog();
            this.previewDialog = new PrintPreviewDialog();
            this.checkBoxPuck.DataBindings.Add("Checked", this._wfDisplay, "DisplayPuckData");

            this.comboBoxMV.DataBindings.Add("Text", this, "MMPerMV");
            this.comboBoxSec.DataBindings.Add("Text", this, "MMPerSec");
            this.comboBoxg.DataBindings.Add("Text", this, "MMPerG");

            // Starting scales are 15 mm/mV, 25 mm/sec and 2 mm/g, each an item of its drop-down
            // list.
            comboBoxMV.Text = "15";
            comboBoxSec.Text = "25";
            comboBoxg.Text = "2";

        }

        public void Init(AEDRescueData rd)
        {
            this._wfDisplay.ResData = rd;
            this.doc = new WaveformPrintDocument(this._wfDisplay);

            // Bindings added here target the new document. A second Init call would add a second
            // Checked binding to the same check box, which WinForms rejects with an exception.
            this.checkBoxGrayscale.DataBindings.Add("Checked", this.doc, "PrintGrayscale");
            this.checkBoxSubGrid.DataBindings.Add("Checked", this.doc, "ShowSubGrid");
            // The page setup dialog edits the document's own DefaultPageSettings object, so its
            // choices carry into printing, preview and the PDF export.
            this.psd.PageSettings = this.doc.DefaultPageSettings;
            this.printDialog.Document = this.doc;
            this.previewDialog.Document = this.doc;            
        }

        /// <summary>
        /// A print failure is shown and logged, and the dialog still closes with OK.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (this.printDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.doc.Print();                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_string_Printing_Failed_Exception") + ": " + ex.Message);
                    Logger.Instance.LogString("Could not print. Exception: " + ex.Message);
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// When the preview returns OK, the document is printed without showing the print dialog,
        /// and then this dialog closes.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            if (this.previewDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.doc.Print();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void buttonPgSetup_Click(object sender, EventArgs e)
        {
            this.psd.ShowDialog(this);
        }

        /// <summary>
        /// Asks for a file name, then runs PrintToPDF with the page setup dialog's settings under
        /// BackgroundTaskStatusBox.WaitFor and closes with OK. Cancelling the file dialog leaves
        /// this dialog open.
        /// </summary>
        private void buttonPDF_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = _localize.LocalString("localized_string_Save_To_PDF_File");
            sfd.AddExtension = true;
            sfd.DefaultExt = "pdf";
            sfd.Filter = Localize.LocalMessage("localized_string_PDF_Files") + "(*.pdf)|*.pdf|" + Localize.LocalMessage("localized_string_All_Files") + " (*.*)|*.*";
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                BackgroundTaskStatusBox.WaitFor(this, () =>
                {
                    this.doc.PrintToPDF(sfd.FileName, psd);
                });
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Replaces the designer's English texts with localized strings looked up by key.
        /// </summary>
        public void LocalizeUiText()
        {
            buttonCancel.Text = _localize.LocalString("localized_string_Cancel");
            groupBox1.Text = _localize.LocalString("localized_string_Print_Settings");
            label2.Text = _localize.LocalString("localized_string_mm_per_sec");
            label3.Text = _localize.LocalString("localized_string_mm_per_g");
            label1.Text = _localize.LocalString("localized_string_mm_per_mV");
            checkBoxGrayscale.Text = _localize.LocalString("localized_string_Print_in_Grayscale");
            checkBoxSubGrid.Text = _localize.LocalString("localized_string_Show_Sub_Grid_Lines");
            buttonPrint.Text = _localize.LocalString("localized_string_Print");
            buttonPgSetup.Text = _localize.LocalString("localized_string_Page_Setup");
            buttonPreview.Text = _localize.LocalString("localized_string_Print_Preview");
            checkBoxPuck.Text = _localize.LocalString("localized_string_Show_CPR_Device_Graph");
            buttonPDF.Text = _localize.LocalString("localized_string_Save_To_PDF_File");
            Text = _localize.LocalString("localized_string_Print_Waveform");
        }
    }
}
