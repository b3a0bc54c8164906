using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace AEDManager
{
    /// <summary>
    /// Hosts a three-page software update flow: a choice page, a file-selection page and a summary
    /// page that runs the update. Each page only raises events, and the handlers wired up in the
    /// constructor decide which page LoadPage shows next or whether the wizard closes.
    /// </summary>
    public class UpdateSoftwareWizard : WizardForm
    {
        /// <summary>
        /// Each page is created once and kept for the wizard's lifetime, so going Back and then
        /// Next shows the same instance with its earlier inputs still there.
        /// </summary>
        UpdateSoftwarePageInitial pageInitial;
        UpdateSoftwarePageFiles pageFiles;
        UpdateSoftwarePageSummary pageSummary;
        Localize _localize;

        /// <summary>
        /// backingStore is accepted but not stored; toUpdate is handed to the summary page when the
        /// user moves past the files page.
        /// </summary>
        public UpdateSoftwareWizard(frmMain form, AEDStore backingStore, AED toUpdate)
        {
            _localize = new Localize(this);
            Text = _localize.LocalString("factory_string_Software_Update_Wizard");
            
            pageInitial = new UpdateSoftwarePageInitial();
            pageInitial.CDChosen += delegate(object a, EventArgs b)
            {
                MessageBox.Show("Not Implemented");
            };
            // Only the files option leads anywhere within the wizard.
            pageInitial.FilesChosen += delegate(object a, EventArgs b)
            {
                LoadPage(pageFiles);
            };
            pageInitial.InternetChosen += delegate(object a, EventArgs b)
            {
                MessageBox.Show("Not Implemented");
            };
            pageInitial.CancelPressed += delegate(object a, EventArgs b)
            {
                Close();
            };

            pageFiles = new UpdateSoftwarePageFiles();
            // This handler reads pageSummary, which is assigned further down; that works because
            // it only runs on a Next click, after the constructor has finished.
            pageFiles.NextPressed += delegate(object a, EventArgs b)
            {
                // Each of the four paths must be either blank or an existing file. For example, a
                // blank firmware path with a language pack path that does not exist fails the
                // check, and the user is told the update files could not be located.
                if (
                    (string.IsNullOrEmpty(pageFiles.comboFirmware.FileName) || File.Exists(pageFiles.comboFirmware.FileName)) &&
                    (string.IsNullOrEmpty(pageFiles.comboLangPack.FileName) || File.Exists(pageFiles.comboLangPack.FileName)) &&
                    (string.IsNullOrEmpty(pageFiles.comboAltLangPack.FileName) || File.Exists(pageFiles.comboAltLangPack.FileName)) &&
                    (string.IsNullOrEmpty(pageFiles.comboManifest.FileName) || File.Exists(pageFiles.comboManifest.FileName)))
                {
                    // A blank path becomes null, so the summary page and the update call receive
                    // null for any file that was not chosen.
                    FileInfo firmwareFile = string.IsNullOrEmpty(pageFiles.comboFirmware.FileName) ? null : new FileInfo(pageFiles.comboFirmware.FileName);
                    FileInfo promptFile = string.IsNullOrEmpty(pageFiles.comboLangPack.FileName) ? null : new FileInfo(pageFiles.comboLangPack.FileName);
                    FileInfo altpromptFile = string.IsNullOrEmpty(pageFiles.comboAltLangPack.FileName) ? null : new FileInfo(pageFiles.comboAltLangPack.FileName);

                    FileInfo versionFile = string.IsNullOrEmpty(pageFiles.comboManifest.FileName) ? null : new FileInfo(pageFiles.comboManifest.FileName);

                    // A manifest on its own is not enough; at least one of the firmware, language
                    // pack or alternate language pack files must be given.
                    if (firmwareFile == null && promptFile == null && altpromptFile == null)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_enter_firmware_lang_file"));
                        return;
                    }

                    // Files are set before the page is loaded, so the version labels are already
                    // filled in when the summary appears.
                    pageSummary.SetFiles(firmwareFile, promptFile, altpromptFile, versionFile);
                    pageSummary.AEDToUpdate = toUpdate;
                    LoadPage(pageSummary);
                    return;
                }
                else
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Could_not_locate_update_files"));
                    return;
                }
            };
            // Returning to the first page keeps the typed paths, because the files page instance
            // is reused.
            pageFiles.BackPressed += delegate(object a, EventArgs b)
            {
                LoadPage(pageInitial);
            };
            pageFiles.CancelPressed += delegate(object a, EventArgs b)
            {
                Close();
            };

            pageSummary = new UpdateSoftwarePageSummary();
            pageSummary.CancelPressed += delegate(object a, EventArgs b)
            {
                Close();
            };
            pageSummary.NextPressed += delegate(object a, EventArgs b)
            {
                // Next on the summary page acts as Finish and only becomes enabled once the update
                // reports 100 percent.
                Close();
            };
            pageSummary.BackPressed += delegate(object a, EventArgs b)
            {
                LoadPage(pageFiles);
            };

            // Runs after all three pages are built. It replaces the Localize created at the top,
            // loads its strings and switches to the current thread's UI culture.
            _localize = new Localize(this);
            _localize.LoadStrings();
            _localize.SwitchLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture);

            // The first page is loaded last, after every event handler is in place.
            LoadPage(pageInitial);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // UpdateSoftwareWizard
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(483, 376);
            this.Name = "UpdateSoftwareWizard";
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// The first page offers three command links, and each one raises its own event for the wizard
    /// to handle.
    /// </summary>
    public class UpdateSoftwarePageInitial : WizardPage
    {
        /// <summary>
        /// Fires when the 'use update CD' option is selected
        /// </summary>
        public event EventHandler CDChosen;
        /// <summary>
        /// Fires when the 'use update files' option is selected
        /// </summary>
        public event EventHandler FilesChosen;
        /// <summary>
        /// Fires when the 'download update files' option is selected
        /// </summary>
        public event EventHandler InternetChosen;

        public UpdateSoftwarePageInitial()
        {
            // With Back and Next hidden, the only ways to leave this page are the command links or
            // Cancel.
            BackVisible = false;
            NextVisible = false;

            WizardContent content = new WizardContent();
            content.Title = "How would you like to proceed?";
            content.AddCommandLink(
                "I have a software update CD.",
                delegate(object a, EventArgs b)
                {
                    // The event is null when nothing has subscribed, so it is raised only if a
                    // handler exists.
                    if (CDChosen != null)
                    {
                        CDChosen(this, EventArgs.Empty);
                    }
                });
            content.AddCommandLink(
                "I have software update files.",
                delegate(object a, EventArgs b)
                {
                    if (FilesChosen != null)
                    {
                        FilesChosen(this, EventArgs.Empty);
                    }
                });
            content.AddCommandLink(
                "I would like to download software updates from the internet.",
                delegate(object a, EventArgs b)
                {
                    if (InternetChosen != null)
                    {
                        InternetChosen(this, EventArgs.Empty);
                    }
                });

            content.Dock = DockStyle.Fill;
            MainPanel.Controls.Add(content);
        }
    }

    /// <summary>
    /// Collects paths for the manifest, firmware, language pack and alternate language pack.
    /// Choosing a manifest can fill in the firmware and language pack paths automatically.
    /// </summary>
    public class UpdateSoftwarePageFiles : WizardPage
    {
        /// <summary>
        /// Public so the wizard can read each FileName directly when Next is pressed.
        /// </summary>
        public TextBoxBrowseCombo comboManifest;
        public TextBoxBrowseCombo comboFirmware;
        public TextBoxBrowseCombo comboLangPack;
        public TextBoxBrowseCombo comboAltLangPack;

        public UpdateSoftwarePageFiles()
        {
            BackVisible = true;
            NextVisible = true;

            WizardContent content = new WizardContent();
            content.Title = "Please specify the locations of the update files";

            Label labelManifest = new Label();
            labelManifest.Text = "Manifest File:";
            content.AddControl(labelManifest);

            // The filter string uses OpenFileDialog's "description|pattern" format.
            comboManifest = new TextBoxBrowseCombo("Manifest Files (*.ADX)|*.ADX");
            content.AddControl(comboManifest);
            // Only the manifest box reacts to a selection; the other three are plain path inputs.
            comboManifest.FileSelected += new EventHandler(comboManifest_FileSelected);

            Label labelFirmware = new Label();
            labelFirmware.Text = "Firmware File:";
            content.AddControl(labelFirmware);

            comboFirmware = new TextBoxBrowseCombo("Binary Files (*.BIN)|*.BIN");
            content.AddControl(comboFirmware);

            Label labelLangPack = new Label();
            labelLangPack.Text = "Language Pack File:";
            content.AddControl(labelLangPack);

            comboLangPack = new TextBoxBrowseCombo("Binary Files (*.BIN)|*.BIN");
            content.AddControl(comboLangPack);

            Label labelAltLangPack = new Label();
            labelAltLangPack.Text = "Alternate Language Pack File:";
            content.AddControl(labelAltLangPack);

            comboAltLangPack = new TextBoxBrowseCombo("Binary Files (*.BIN)|*.BIN");
            content.AddControl(comboAltLangPack);

            content.Dock = DockStyle.Fill;
            MainPanel.Controls.Add(content);
        }

        /// <summary>
        /// Runs only after a file is picked in the browse dialog, not when a path is typed. It
        /// parses the manifest and fills in the firmware and language pack paths when those files
        /// exist next to it. The alternate language pack path is not touched.
        /// </summary>
        private void comboManifest_FileSelected(object sender, EventArgs e)
        {
            FileInfo fileInfo = new FileInfo(comboManifest.FileName);
            if (fileInfo.Exists)
            {
                try
                {
                    InputXMLDocument doc = new InputXMLDocument(fileInfo.FullName);


                    FileInfo fileFirmware = new FileInfo(Path.Combine(fileInfo.Directory.FullName, doc.FirmwareFileNameForUpgrade()));
                    if (fileFirmware.Exists)
                    {
                        comboFirmware.FileName = fileFirmware.FullName;
                    }
                    FileInfo filePrompt = new FileInfo(Path.Combine(fileInfo.Directory.FullName, doc.PromptFileNameForUpgrade()));
                    if (filePrompt.Exists)
                    {
                        comboLangPack.FileName = filePrompt.FullName;
                    }
                }
                catch (Exception ex)
                {
                    // Any parse or lookup failure clears the manifest path, so a bad manifest is
                    // not carried on to the summary page.
                    MessageBox.Show("Error reading manifest file. Please choose a valid manifest file. Exception: " + ex.ToString());
                    comboManifest.FileName = string.Empty;
                }  
            }
        }
    }

    /// <summary>
    /// Pairs a text box with a Browse button. FileName reads and writes the text box directly, so a
    /// typed path counts the same as a chosen one, but only a dialog choice raises FileSelected.
    /// </summary>
    public class TextBoxBrowseCombo : FlowLayoutPanel
    {
        private TextBox textBox;
        private Button browseButton;
        private string filter;

        /// <summary>
        /// Fired when a file is selected
        /// </summary>
        public event EventHandler FileSelected;

        public TextBoxBrowseCombo(string filter)
        {
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.filter = filter;
            textBox = new TextBox();
            // A width of 300 keeps typical full paths readable, while AutoSize lets the panel grow
            // around the box and the button.
            textBox.MinimumSize = new System.Drawing.Size(300, 0);
            browseButton = new Button();
            browseButton.Text = Localize.LocalMessage("localized_string_Browse");

            browseButton.Click += new EventHandler(browseButton_Click);

            Controls.Add(textBox);
            Controls.Add(browseButton);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = filter;

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The text box is updated before FileSelected is raised, so handlers that read
                // FileName see the new path.
                textBox.Text = dialog.FileName;
                if (FileSelected != null)
                {
                    FileSelected(this, EventArgs.Empty);
                }
            }
        }

        public string FileName
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
    }

    /// <summary>
    /// Shows the version details for the chosen files, then runs the update when Start is clicked,
    /// reporting each stage on the button text and progress as a 0 to 1000 bar.
    /// </summary>
    public class UpdateSoftwarePageSummary : WizardPage
    {
        private Label firmwareVersion;
        private Label promptVersion;
        private ProgressBar progress;
        /// <summary>
        /// Filled by SetFiles. The manifest is used only for the version labels and is not passed
        /// to the update.
        /// </summary>
        FileInfo firmwareFile;
        FileInfo altpromptFile;
        FileInfo promptFile;
        FileInfo manifestFile;
        AED aedToUpdate;
        Button updateButton;
        WizardContent content;

        Localize _localize;

        public UpdateSoftwarePageSummary()
        {
            BackVisible = true;
            BackEnabled = true;
            NextVisible = true;
            NextIsFinish = true;
            // Finish stays disabled until a progress report of exactly 100.
            NextEnabled = false;

            content = new WizardContent();

            _localize = new Localize(this);
            
            content.Title = _localize.LocalString("factory_string_Ready_to_perform_update");
            firmwareVersion = new Label();
            firmwareVersion.Text = _localize.LocalString("localized_string_Unknown");
            promptVersion = new Label();
            promptVersion.Text = _localize.LocalString("localized_string_Unknown");
            progress = new ProgressBar();
            progress.Minimum = 0;
            // A maximum of 1000 gives tenths of a percent. UpdateProgressBar multiplies the
            // percentage by 10.
            progress.Maximum = 1000;
            progress.Step = 1;

            Label label = new Label();
            label.Text = _localize.LocalString("factory_string_Update_Details");
            content.AddControl(label);
            label = new Label();
            label.Text = _localize.LocalString("factory_string_Firmware_Version")+":";
            content.AddControl(label);
            content.AddControl(firmwareVersion);
            label = new Label();
            label.Text = _localize.LocalString("factory_string_Prompt_Package_Version")+":";
            content.AddControl(label);
            content.AddControl(promptVersion);
            content.AddControl(progress);

            content.Dock = DockStyle.Fill;
            MainPanel.Controls.Add(content);

            updateButton = new Button();
            updateButton.Text = _localize.LocalString("localized_string_Start_Update");
            updateButton.AutoSize = true;
            updateButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            updateButton.Name = "updateButton";
            updateButton.Click += new EventHandler(updateButton_Click);
            content.AddControl(updateButton);
        }

        /// <summary>
        /// Does nothing if no AED has been assigned; the wizard assigns one just before loading
        /// this page.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            if (aedToUpdate != null)
            {
                // Disabling Start and Back stops a second update from starting, and stops the user
                // leaving the page, while one is running.
                this.updateButton.Enabled = false;
                this.BackEnabled = false;
                content.Title = _localize.LocalString("factory_string_Updating_Software");
                MethodInvoker mi = delegate()
                {
                    try
                    {
                        // Files that were not chosen are passed as null. The callback receives a
                        // percentage and an optional stage.
                        aedToUpdate.UpdateSoftware(
                            firmwareFile,
                            promptFile,
                            altpromptFile,
                            delegate(decimal x, UpdateState? state)
                            {
                                // A null stage is a progress-only report, so the status text stays
                                // as it was. Stages not listed below likewise leave it unchanged.
                                if (state.HasValue)
                                {
                                    switch (state.Value)
                                    {
                                        case UpdateState.ERASE_BOOT:
                                            UpdateStatus(_localize.LocalString("factory_string_Erasing_Boot_Sector"));
                                            break;
                                        case UpdateState.PROGRAM_BOOT:
                                            UpdateStatus(_localize.LocalString("factory_string_Programming_Boot_Sector"));
                                            break;
                                        case UpdateState.ERASE_FIRMWARE:
                                            UpdateStatus(_localize.LocalString("localized_string_Erasing_Firmware"));
                                            break;
                                        case UpdateState.PROGRAM_FIRMWARE:
                                            UpdateStatus(_localize.LocalString("factory_string_Programming_Firmware"));
                                            break;
                                        case UpdateState.ERASE_PROMPT:
                                            UpdateStatus(_localize.LocalString("localized_string_Erasing_Language_Pack"));
                                            break;
                                        case UpdateState.PROGRAM_PROMPT:
                                            UpdateStatus(_localize.LocalString("factory_string_Programming_Language_Pack"));
                                            break;
                                        case UpdateState.FINISHED:
                                            UpdateStatus(_localize.LocalString("factory_string_Finished"));
                                            break;
                                        case UpdateState.RESTART:
                                            UpdateStatus(_localize.LocalString("localized_string_AED_Restarting"));
                                            break;
                                        case UpdateState.UPDATE_SP:
                                            UpdateStatus(_localize.LocalString("factory_string_Updating_Safety_Process"));
                                            break;
                                    }
                                }

                                // Progress is applied on every callback, whether or not a stage
                                // came with it.
                                UpdateProgressBar(x);
                            });
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged and shown. Back and Start stay disabled, and Finish
                        // stays disabled unless 100 was reached.
                        Logger.Instance.LogString(ex.ToString());
                        MessageBox.Show(ex.ToString());
                    }
                };
                // The update work is handed to BackgroundTaskStatusBox.WaitForNoUI. The callbacks
                // can arrive off the UI thread, which is why the two update methods below marshal
                // their calls.
                BackgroundTaskStatusBox.WaitForNoUI(mi);
            }
        }

        public AED AEDToUpdate
        {
            get { return aedToUpdate; }
            set { aedToUpdate = value; }
        }

        /// <summary>
        /// Expects a percentage in the range 0 to 100. For example, 42.5 sets the bar to 425, and
        /// 100 sets it to 1000 and enables Finish.
        /// </summary>
        private void UpdateProgressBar(decimal percentage)
        {
            // Invoke is synchronous, so the caller waits until the bar is set. The re-entered call
            // runs on the UI thread, where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate()
                {
                    UpdateProgressBar(percentage);
                };
                this.Invoke(mi);
                return;
            }

            // The cast truncates, so 42.57 becomes 425.
            progress.Value = (int)(percentage * 10);
            if (percentage == 100)
            {
                NextEnabled = true;
            }

        }

        /// <summary>
        /// Shows the current stage on the Start button, which is disabled during the update and so
        /// free to act as a status line. It uses the same Invoke marshalling as UpdateProgressBar.
        /// </summary>
        private void UpdateStatus(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker mi = delegate()
                {
                    UpdateStatus(text);
                };
                this.Invoke(mi);
                return;
            }

            updateButton.Text = text;
        }

        /// <summary>
        /// Any argument may be null. Version labels come from the manifest when one exists and
        /// parses, and are then replaced with N/A for any firmware or prompt file that is missing.
        /// If no manifest is given, the labels keep whatever text they already held unless the N/A
        /// checks apply.
        /// </summary>
        public void SetFiles(FileInfo firmware, FileInfo prompt, FileInfo altprompt, FileInfo manifest)
        {
            firmwareFile = firmware;
            promptFile = prompt;
            manifestFile = manifest;
            altpromptFile = altprompt;

            // A manifest that fails to parse is only logged; the labels keep their previous text.
            if (manifestFile != null && manifestFile.Exists)
            {
                try
                {
                    InputXMLDocument doc = new InputXMLDocument(manifestFile.FullName);
                    firmwareVersion.Text = doc.FirmwareVersion();
                    promptVersion.Text = doc.PromptVersion();
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString(ex.ToString());
                }
            }

            // This runs after the manifest step, so a missing firmware file shows N/A even if the
            // manifest listed a version.
            if (firmwareFile == null || !firmwareFile.Exists)
            {
                firmwareVersion.Text = "N/A";
            }
            if (promptFile == null || !promptFile.Exists)
            {
                promptVersion.Text = "N/A";
            }

        }
    }
}
