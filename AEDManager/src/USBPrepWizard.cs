/*
 * Runs a Windows Forms wizard that prepares a USB flash drive for configuration, data gathering or
 * update by showing one page at a time. The constructor creates every page and wires each page's
 * Next and Back events to LoadPage calls, so all navigation lives in those handlers. The
 * data-gather path turns the download-type checkboxes into a manifest XML from DataConverter and
 * writes it as MANIFEST.ADX to the chosen drive's root, closing the form on success. The
 * configuration path keeps one AEDConfigurationData per selected model in a dictionary that
 * survives moving Back and Next. The key overrides copy Ctrl and Shift state into AppState.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace AEDManager
{
    /// <summary>
    /// <para>General-purpose wizard for data gather and update USB sticks</para>
    /// </summary>
    public class USBPrepWizard : Form
    {
        /// <summary>
        /// Designer container for non-visual components. InitializeComponent here never assigns it,
        /// so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // USBPrepWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBPrepWizard";
            this.Text = "Flash Drive Preparation Wizard";
            this.ResumeLayout(false);

        }

        #endregion

        // GUI elements
        private USBPrepWizardPageInitial pageInitial;
        private USBPrepWizardPageModelSelect pageConfigModelSelect;
        private USBPrepWizardPageConfigurationSetup pageConfig;

        private USBPrepWizardPageConfigIntro pageConfigIntro;
        private USBPrepWizardPageConfigGeneral pageConfigGeneral;

        private USBPrepWizardDataGatherDownloadTypes pageDownloadTypes;
        private USBPrepWizardDataGatherChooseUSBStick pageChooseUSBStick;

        private USBPrepWizardUpdateFiles pageChooseUpdateFiles;
        /// <summary>
        /// A second instance of the data-gather drive chooser, used only by the update path, so its
        /// drive selection is separate from pageChooseUSBStick's.
        /// </summary>
        private USBPrepWizardDataGatherChooseUSBStick pageChooseUSBStickForUpdate;

        // State
        private Dictionary<USBWizardControlConfigModelSelection.AEDModels,AEDConfigurationData> configDict;
        /// <summary>
        /// Model whose configuration is loaded into pageConfigGeneral. It is set each time the
        /// intro page's Next succeeds.
        /// </summary>
        private USBWizardControlConfigModelSelection.AEDModels curModel;

        private Localize _localize;
        #region Constructor

        /// <summary>
        /// Constructor, creates all the GUI elements that make up the "wizard" for this form.
        /// </summary>
        public USBPrepWizard()
        {
            InitializeComponent();
            _localize = new Localize(this);
            this.Text = _localize.LocalString("localized_string_Prepare_USB_Flash_Drive");
            configDict = new Dictionary<USBWizardControlConfigModelSelection.AEDModels,AEDConfigurationData>();

            // Create initial page (flash drive type selection)
            pageInitial = new USBPrepWizardPageInitial();
            // The lambdas read page fields when the event fires, not when they are attached. So
            // pages created further down are already assigned by the time a user can click.
            pageInitial.InnerControl.ChoiceMade += (object sender, USBWizardControlChooseAction.ChoiceMadeEventArgs e) =>
            {
                // A stick type not listed below matches no case, and the initial page stays shown.
                switch (e.UserSelectedStickType)
                {
                    case USBWizardControlChooseAction.StickType.Configuration:
                        LoadPage(pageConfigModelSelect);
                        break;
                    case USBWizardControlChooseAction.StickType.DataGather:
                        LoadPage(pageDownloadTypes);
                        break;
                    case USBWizardControlChooseAction.StickType.Update:
                        LoadPage(pageChooseUpdateFiles);
                        break;
                }
            };

            pageChooseUpdateFiles = new USBPrepWizardUpdateFiles();
            pageChooseUpdateFiles.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageInitial);
            };
            pageChooseUpdateFiles.NextPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageChooseUSBStickForUpdate);
            };

            pageChooseUSBStickForUpdate = new USBPrepWizardDataGatherChooseUSBStick();
            pageChooseUSBStickForUpdate.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageChooseUpdateFiles);
            };
            pageChooseUSBStickForUpdate.NextPressed += (object sender, EventArgs e) =>
            {
                // A null SelectedDrive means no drive was picked. The prompt with code M1201 is
                // shown and the user stays on this page.
                if (pageChooseUSBStickForUpdate.SelectedDrive == null)
                {
                    MessageBox.Show(Localize.LocalMessage(_localize.LocalString("localized_string_USB_Flash_Drive")+"?","M1201"));
                    return;
                }
                MessageBox.Show(_localize.LocalString("localized_string_not_available"));
            };

            // Create data download type selection page
            pageDownloadTypes = new USBPrepWizardDataGatherDownloadTypes();
            pageDownloadTypes.NextPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageChooseUSBStick);
            };
            pageDownloadTypes.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageInitial);
            };

            // Create "drive chooser" page for data gathering
            pageChooseUSBStick = new USBPrepWizardDataGatherChooseUSBStick();
            pageChooseUSBStick.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageDownloadTypes);
            };
            pageChooseUSBStick.NextPressed += (object sender, EventArgs e) =>
            {
                // Same guard as the update chooser, with code M1202. Nothing is written until a
                // drive is selected.
                if (pageChooseUSBStick.SelectedDrive == null)
                {
                    MessageBox.Show(Localize.LocalMessage(_localize.LocalString("localized_string_USB_Flash_Drive")+"?","M1202"));
                    return;
                }

                // Get information from the other screen, generate a file list

                List<DataConverter.ManifestDownloadEnum> list = new List<DataConverter.ManifestDownloadEnum>();
                // Each checked box adds one manifest entry, in this fixed order. For example, AED
                // info plus system log gives [AedInfo, CritLog, DeviceOpLog].
                if (pageDownloadTypes.cbAEDInfo.Checked)
                {
                    list.Add(DataConverter.ManifestDownloadEnum.AedInfo);
                }
                if (pageDownloadTypes.cbConfiguration.Checked)
                {
                    list.Add(DataConverter.ManifestDownloadEnum.Cfg);
                }
                if (pageDownloadTypes.cbErrorLog.Checked)
                {
                    list.Add(DataConverter.ManifestDownloadEnum.ErrLog);
                }
                if (pageDownloadTypes.cbRescueData1.Checked)
                {
                    list.Add(DataConverter.ManifestDownloadEnum.RD1);
                }
                // The single system-log checkbox requests two logs, the critical log and the
                // device operation log.
                if (pageDownloadTypes.cbSystemLog.Checked)
                {
                    list.Add(DataConverter.ManifestDownloadEnum.CritLog);
                    list.Add(DataConverter.ManifestDownloadEnum.DeviceOpLog);
                }

                XmlDocument doc = DataConverter.CreateManifestXMLDownloadData(list.ToArray());

                // Write XML to disk, show message if there is a problem writing the file
                try
                {
                    // FileMode.Create replaces any existing MANIFEST.ADX in the drive's root
                    // directory.
                    using (FileStream f = new FileStream(Path.Combine(pageChooseUSBStick.SelectedDrive.RootDirectory.FullName, "MANIFEST.ADX"), FileMode.Create))
                    {
                        XmlTextWriter x = new XmlTextWriter(f, Encoding.UTF8);
                        doc.WriteTo(x);
                        // Flush pushes the writer's buffered XML into the FileStream before the
                        // using block closes the stream.
                        x.Flush();
                    }
                    // The wizard closes only after a successful write. On an exception it stays on
                    // the drive page, so the user can pick another drive and press Next again.
                    Close();
                }
                catch (Exception ex)
                {
                    // Both the message and the full exception text are logged before the user sees
                    // the error box.
                    Logger.Instance.LogString("Exception while writing to manifest on flash drive");
                    Logger.Instance.LogString(ex.ToString());
                    MessageBox.Show(Localize.LocalMessage("localized_string_Could_not_save_data","M1203") + ex.ToString());
                }
            };

            pageConfigModelSelect = new USBPrepWizardPageModelSelect();
            pageConfigModelSelect.NextPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageConfigIntro);
            };
            pageConfigModelSelect.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageInitial);
            };

            pageConfig = new USBPrepWizardPageConfigurationSetup();
            pageConfig.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageConfigModelSelect);
            };

            pageConfigIntro = new USBPrepWizardPageConfigIntro();
            pageConfigIntro.NextPressed += (object sender, EventArgs e) =>
            {
                // Create configs for selected models, if they don't exist
                foreach(var model in pageConfigModelSelect.InnerControl.UserSelectedModels)
                {
                    // Existing entries are kept, so going Back to the model list and Next again
                    // keeps edits for models that were already configured. Deselected models stay
                    // in the dictionary.
                    if (!configDict.ContainsKey(model))
                    {
                        configDict[model] = DataConverter.GenerateEmptyConfig();
                    }
                }

                // Grab just one model, pre-fill the GUI with that
                if (!pageConfigModelSelect.InnerControl.UserSelectedModels.Any())
                {
                    // With no model selected, the handler returns before touching curModel, and
                    // the intro page remains shown.
                    return;
                }
                // The first model in UserSelectedModels' order is the one shown. For models A and
                // B selected, A's config fills the general page.
                curModel = pageConfigModelSelect.InnerControl.UserSelectedModels.First();
                // Init receives the dictionary's object for curModel, and the general page is
                // filled with that model's configuration.
                pageConfigGeneral.InnerControl.Init(configDict[curModel]);
                LoadPage(pageConfigGeneral);
            };
            pageConfigIntro.BackPressed += (object sender, EventArgs e) =>
            {
                LoadPage(pageConfigModelSelect);
            };

            pageConfigGeneral = new USBPrepWizardPageConfigGeneral();
            // Only Back is wired for this page. It returns to the intro page, whose Next fills the
            // general page again from configDict.
            pageConfigGeneral.BackPressed += (object sender, EventArgs e) => 
            {
                LoadPage(pageConfigIntro);
            };


            // A new Localize replaces the one from the start of the constructor. Its strings are
            // loaded and switched to the thread's current UI culture before the first page is
            // shown.
            _localize = new Localize(this);
            _localize.LoadStrings();
            _localize.SwitchLanguage(Thread.CurrentThread.CurrentUICulture);
            LoadPage(pageInitial);
        }
        #endregion

        // Page load helper
        #region LoadPage

        public void LoadPage(WizardPage page)
        {
            // Clear only detaches the old page. Pages live in fields, so a page shown again keeps
            // its earlier input.
            this.Controls.Clear();
            this.Controls.Add(page);
            page.Dock = System.Windows.Forms.DockStyle.Fill;
            // Escape is rebound to the cancel button of whichever page is now showing.
            this.CancelButton = page.buttonCancel;
        }
        #endregion

        // Modifier key tracking
        #region Key handling

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form receives key events even when
            // a child control on the page has focus.
            base.OnKeyDown(e);
            if (e.Control)
            {
                AppState.CTRLPressed = true;
            }
            if (e.Shift)
            {
                AppState.SHIFTPressed = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // A flag is cleared only when its modifier is no longer held. Releasing Shift while
            // Ctrl stays down clears SHIFTPressed and leaves CTRLPressed true.
            if (!e.Control)
            {
                AppState.CTRLPressed = false;
            }
            if (!e.Shift)
            {
                AppState.SHIFTPressed = false;
            }
        }
        #endregion
    }
}
