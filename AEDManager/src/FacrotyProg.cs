/*
 * Runs a factory programming wizard inside a WizardForm. It opens on a choice page: one choice
 * closes the form with OK, and the other loads a summary page. On the summary page the operator
 * types a model number and a serial number. The page then finds boot, firmware, language and
 * config files in a folder named after the model under the saved factory programming path, checks
 * that the config text contains the model number, and runs the device software update in the
 * background. Stage names show on the update button and progress shows on a 0 to 1000 bar.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Ionic.Zip;
using System.Configuration;
using System.IO;
using AEDManagerCore;
using Obretec.PDFOne;
using System.Drawing;
using Timer = System.Windows.Forms.Timer;

namespace AEDManager
{
    public class FacrotyProg : WizardForm
    {
        /// <summary>
        /// Loads the summary page straight away, without the choice page, using the same steps as
        /// the ProgrammingChosen handler in the constructor.
        /// </summary>
        public void LoadFactProgrammingDlg()
        {
            // The summary page constructor scans drives and connects to the device. Any exception
            // from it, or from loading the page, lands in the catch below, which closes the form
            // with Retry.
            try{
            this.Text = Localize.LocalMessage("factory_string_Software_Update_Wizard");
            pageSummary = new UpdateSoftwarePageSummary_FacrotyProg();
            pageSummary.CancelPressed += (a, c) => { this.Close(); };
            // Finishing also reports Retry, so the form returns Retry both after a finished update
            // and after the failure path below.
            pageSummary.NextPressed += (a, c) => { this.DialogResult = DialogResult.Retry;this.Close(); };
            pageSummary.BackPressed += (a, c) =>{return;};
            LoadPage(pageSummary);
            // Focus starts in the model box so typing begins there; the timers further down then
            // move focus to the serial box and then to the update button.
            pageSummary.txtModelNum.Focus();
            }
            catch (Exception)
            {
                MessageBox.Show("Check communications cable and try again !");
                this.DialogResult = DialogResult.Retry;
                this.Close();
         
            }
        }

        /// <summary>
        /// Offers two command links, each of which raises one of the events below. Back and Next
        /// are hidden, so a link is the only way forward from this page.
        /// </summary>
        public class FactoryProgPageInitial : WizardPage
        {
            public event EventHandler ProgrammingChosen;
            public event EventHandler AEDmanagerChosen;

            public FactoryProgPageInitial()
            {
                BackVisible = false;
                NextVisible = false;

                WizardContent page = new WizardContent();
                page.Title = Localize.LocalMessage("factory_msg_How_to_Proceed_Q");
                page.AddCommandLink(Localize.LocalMessage("factory_string_Factory_AED_Programming"),(a,c)=>
                {
                // The null check stops a click from throwing when nothing has subscribed.
                if (ProgrammingChosen != null)
                this.ProgrammingChosen(this, EventArgs.Empty);
                });
                 page.AddCommandLink(Localize.LocalMessage("factory_string_use_Factory_AEDManager"), (a, c) =>
                {
                if (AEDmanagerChosen != null)
                this.AEDmanagerChosen(this, EventArgs.Empty);
                });	
                 
               
                page.Dock = DockStyle.Fill;
                MainPanel.Controls.Add(page);
            }

         
        }
   
        /// <summary>
        /// Lets the operator pick the root folder of programming files and stores it in
        /// AppConfig.Preferences.FactoryprogrammingPath, the value that updateButton_Click reads
        /// later.
        /// </summary>
        public class FactoryProgPageFilesPath : WizardPage
        {
            public TextBox tbBox;
            public Label lbl;
            public Button folderBrowse;
            public Button next;
            public FolderBrowserDialog fbd;
          
            public FactoryProgPageFilesPath()
            {
                BackVisible = false;
                NextVisible = true;
                
                WizardContent page = new WizardContent();
                page.Title = Localize.LocalMessage("factory_string_Select_folder_path_for_update_Files");
                lbl = new Label();
                lbl.Text = Localize.LocalMessage("factory_string_Update_Files_Folder");
                page.AddControl(lbl);
                tbBox = new TextBox();
                page.AddControl(tbBox);
                folderBrowse = new Button();
                folderBrowse.Text = Localize.LocalMessage("localized_string_Browse");
                folderBrowse.Click += new EventHandler(folderBrowse_Click);
                page.AddControl(folderBrowse);
                page.Dock = DockStyle.Fill;
                MainPanel.Controls.Add(page);
            }
            void FactoryProgPageFilesPath_NextPressed(object sender, EventArgs e)
            {
                if (fbd.SelectedPath != "")
                {
                    AppConfig.Preferences.FactoryprogrammingPath = fbd.SelectedPath;
                }
            }

            /// <summary>
            /// Makes a new dialog on each click. On OK the chosen path goes into the text box and
            /// into the preferences at once. Cancelling shows the could-not-locate message and
            /// leaves the stored path unchanged.
            /// </summary>
            void folderBrowse_Click(object sender, EventArgs e)
            {
                fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {

                    tbBox.Text = fbd.SelectedPath;
                    AppConfig.Preferences.FactoryprogrammingPath = fbd.SelectedPath;
                }
                else
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Could_not_locate_update_files","M1801"));
                }
            }
        }

        private FactoryProgPageInitial fpInitial;
        private UpdateSoftwarePageSummary_FacrotyProg pageSummary;
        private Localize _localize;
     
        /// <summary>
        /// Subscribes to both choice events before loading the initial page, so the links work as
        /// soon as the page appears. Localization runs after the title is set.
        /// </summary>
        public FacrotyProg()
        {
            
            fpInitial = new FactoryProgPageInitial();
           
                fpInitial.ProgrammingChosen += (a, c) =>
                {
                    try
                    {
                        this.Text = Localize.LocalMessage("factory_string_Software_Update_Wizard");
                        pageSummary = new UpdateSoftwarePageSummary_FacrotyProg();
                        pageSummary.CancelPressed += (d, e) => { this.Close(); };
                        pageSummary.NextPressed += (d, e) => { this.DialogResult = DialogResult.Retry; this.Close(); };
                        pageSummary.BackPressed += (d, e) => { return; };
                        LoadPage(pageSummary);
                        pageSummary.txtModelNum.Focus();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Check communications cable and try again !");
                        this.DialogResult = DialogResult.Retry;
                        this.Close();

                    }
                };

                    fpInitial.AEDmanagerChosen += (a, c) =>
                    {
                        // OK tells this choice apart from the Retry result used by the programming
                        // path.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    };
         
                this.Text = Localize.LocalMessage("factory_string_Software_Update_Wizard");
     
                // Builds the Localize helper on this form, loads its strings, and switches to the
                // current thread's UI culture.
                _localize = new Localize(this);
                _localize.LoadStrings();
                _localize.SwitchLanguage(Thread.CurrentThread.CurrentUICulture);
                
                  LoadPage(fpInitial);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(483, 376);
            this.Name = "FacrotyProg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FacrotyProg_FormClosing);
            this.ResumeLayout(false);

        }



        private void FacrotyProg_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Holds one programming session for one device. The constructor builds the controls,
        /// creates a new AED in its own data folder, and connects to it. The update button checks
        /// the input and files and then runs the update, and the Invoke-aware helpers pass its
        /// callbacks back to the controls.
        /// </summary>
        public class UpdateSoftwarePageSummary_FacrotyProg : WizardPage
        {
            public TextBox txtModelNum;
            public TextBox txtSerialNum;
            private ProgressBar progress;
            private FileInfo firmwareFile = null;
            private FileInfo bootFile = null;
            private FileInfo altpromptFile = null;
            private FileInfo promptFile = null;
            private FileInfo manifestFile = null;
            private AED aedToUpdate;
            private Button updateButton;
            private WizardContent content;
            private ConfigControl cfg;
            /// <summary>
            /// These are name fragments, not full names: GetFile picks a file whose name contains
            /// one of them, ignoring case.
            /// </summary>
            private string _bootFile = "HmrBoot";
            private string _firmwareFile = "HmrRuntime";
            private string _langFile = "lang1";
            private string _altlangFile = "lang2";
            private string _configFile = "CONFIG";
            public UpdateSoftwarePageSummary_FacrotyProg()
            {
                BackVisible = false;

                BackEnabled = true;
                NextVisible = true;
                NextIsFinish = true;
                // Next stays disabled until UpdateProgressBar sees exactly 100 percent.
                NextEnabled = false;
                content = new WizardContent();
                content.Title = Localize.LocalMessage("factory_string_Ready_to_perform_update");

                txtModelNum = new TextBox();
                txtModelNum.MaxLength = 16;
                txtModelNum.TextChanged += new EventHandler(txtModelNum_TextChanged); 
                txtSerialNum = new TextBox();
                txtSerialNum.MaxLength = 12;
                txtSerialNum.TextChanged += new EventHandler(txtSerialNum_TextChanged);
                progress = new ProgressBar();
                progress.Minimum = 0;
                // The range is 0 to 1000 so the bar shows tenths of a percent; for example, 42.5
                // percent becomes 425.
                progress.Maximum = 1000;
                progress.Step = 1;

                Label lbl = new Label();
                lbl.Text =Localize.LocalMessage("factory_string_Update_Details");
                content.AddControl(lbl);

                Label l0 =new Label();
                l0.Text = Localize.LocalMessage("localized_string_Model_Number") + ":";
                content.AddControl(l0);
                content.AddControl(txtModelNum);

                Label l1 = new Label();
                l1.Text = Localize.LocalMessage("localized_string_Serial_Number") + ":";
                content.AddControl(l1);
                content.AddControl(txtSerialNum);

                Label l2 = new Label();
                l2.Text = " ";
                content.AddControl(l2);

                l2 = new Label();
                l2.Text = " ";
                content.AddControl(l2);

                content.AddControl(progress);
                content.Dock = DockStyle.Fill;
                MainPanel.Controls.Add(content);
               

                updateButton = new Button();
                updateButton.Text = Localize.LocalMessage("localized_string_Start_Update");
                updateButton.AutoSize = true;
                updateButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                updateButton.Name = "updateButton";
                updateButton.Click += new EventHandler(updateButton_Click);
                content.AddControl(updateButton);

                // Each page instance gets a new GUID-named folder under AppData\Data, so separate
                // sessions never share the AED's storage.
                DirectoryInfo aedDir = new DirectoryInfo(Path.Combine(Globals.AppDataDirectory.FullName, "Data")).CreateSubdirectory(Guid.NewGuid().ToString());
                aedToUpdate = AED.CreateNew(aedDir);               
                aedToUpdate.StateChanged += new EventHandler(aedToUpdate_StateChanged);
               
                // Checks every drive. An exception from one drive only skips that drive, and if
                // several removable drives match, the last one found is kept.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    try
                    {
                        if (drive.DriveType == DriveType.Removable && Utility.VolumeLabel(drive) == "CSCHAMMER" && drive.IsReady)
                            aedToUpdate.Drive = drive;
                    }
                    catch { }
                }                
                // Runs whether or not a matching drive was found.
                aedToUpdate.SetConnected_factory();                             
            }
            void aedToUpdate_StateChanged(object sender, EventArgs e)
            {  
            }
          
            
            /// <summary>
            /// When the box goes from empty to its first character, this handler unsubscribes
            /// itself and starts a one-second timer. Text typed within that second still lands in
            /// the box without starting more timers. After the tick, focus moves to the update
            /// button.
            /// </summary>
            void txtSerialNum_TextChanged(object sender, EventArgs e)
            {
                if (txtSerialNum.Text.Length <= 1 && txtSerialNum.Text != string.Empty)
                {
                    txtSerialNum.TextChanged -= new EventHandler(txtSerialNum_TextChanged); 
                    Timer temp_t = new Timer();
                    temp_t.Interval = 1000;
                    temp_t.Tick += new EventHandler(t_Tick_Serial);
                    temp_t.Start();
                }
            }

            void t_Tick_Serial(object sender, EventArgs e)
            {
                ((Timer)sender).Tick -= new EventHandler(t_Tick_Serial);
                updateButton.Focus();
                // Subscribing again lets the next device's first character restart the cycle.
                txtSerialNum.TextChanged += new EventHandler(txtSerialNum_TextChanged); 
            }


            /// <summary>
            /// Works the same way as the serial box handler, except that focus moves on to the
            /// serial box after the one-second tick.
            /// </summary>
            void txtModelNum_TextChanged(object sender, EventArgs e)
            {
               
                  if (txtModelNum.Text.Length <= 1 && txtModelNum.Text != string.Empty)
                {
                    txtModelNum.TextChanged -= new EventHandler(txtModelNum_TextChanged); 
                    Timer temp_t = new Timer();
                    temp_t.Interval = 1000;
                    temp_t.Tick += new EventHandler(t_Tick);
                    temp_t.Start();
                }
            }

            void t_Tick(object sender, EventArgs e)
            {
                ((Timer)sender).Tick -= new EventHandler(t_Tick);
                txtSerialNum.Focus();
                txtModelNum.TextChanged += new EventHandler(txtModelNum_TextChanged);
            }

           

            /// <summary>
            /// Checks in a fixed order and stops at the first failure. Both fields must be filled,
            /// the path must be set, a subfolder must match the model, and the boot, firmware and
            /// primary language files must exist. The config file must exist and contain the model
            /// number. Only after all of that are the fields locked and the update started.
            /// </summary>
            void updateButton_Click(object sender, EventArgs e)
            {
                if (txtModelNum.Text == string.Empty || txtSerialNum.Text == string.Empty)
                {
                    MessageBox.Show("Please check Model number and Serial number");
                    return;

                }
                try
                {
                    if (AppConfig.Preferences.FactoryprogrammingPath == string.Empty)
                    {
                        MessageBox.Show("Unable to find the Main Directory for Files. Please set the path in AED Manager -> Preferences -> Factory Programming Path");
                        return;
                    }
                    // Folder names are compared exactly, including case, so model "ab12" does not
                    // find a folder named "AB12".
                    DirectoryInfo di = GetProgDirectory(txtModelNum.Text);
                    if (di != null)
                    {
                        if (GetFile(_bootFile, di) == null)
                        {
                            MessageBox.Show("Could not find Boot File in:" + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text));
                            return;
                        }
                        if (GetFile(_firmwareFile, di) == null)
                        {
                            MessageBox.Show("Could not find Firmware File in:" + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text));
                            return;
                        }
                        if (GetFile(_langFile, di) == null)
                        {
                            MessageBox.Show("Could not find Primary Language Pack File in:" + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text));
                            return;
                        }
                        // The alternate language file is optional and may be passed as null. No
                        // manifest is passed, so SetFiles does not overwrite the typed numbers
                        // from a manifest.
                        SetFiles(GetFile(_bootFile, di), GetFile(_firmwareFile, di), GetFile(_langFile, di), GetFile(_altlangFile, di), null);
                        FileInfo file = GetFile(_configFile, di);
                        if (file != null)
                        {
                            string content = System.IO.File.ReadAllText(file.FullName);
                            // This is a plain substring test, so model "AB" passes if the text
                            // "AB" appears anywhere in the config file.
                            if (!content.Contains(txtModelNum.Text))
                            {
                                MessageBox.Show("Configuration file in:" + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text) + "is invalid. Model Number Mismatch !");
                                return;
                            }

                        }
                        else
                        {
                            MessageBox.Show("Could not find Config File in:" + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text));
                            // Only the missing-config case clears both fields; the other failures
                            // keep the typed values so they can be retried.
                            txtModelNum.Text = string.Empty;
                            txtSerialNum.Text = string.Empty;
                            return;
                        }
                    }
                    else
                    {
                       
                        MessageBox.Show("Could not find folder: " + Path.Combine(AppConfig.Preferences.FactoryprogrammingPath, txtModelNum.Text));
                        return;
                    }


                }
                catch
                {
                    MessageBox.Show("Unable to Find Files for this Model" + txtModelNum.Text);
                    return;
                }


                // The fields stay locked after the update. Refresh_PageSummary is what unlocks
                // them for the next device.
                txtModelNum.Enabled = false;
                txtSerialNum.Enabled = false;

                if (aedToUpdate != null)
                {
                    updateButton.Enabled = false;
                    BackEnabled = false;
                    content.Title = Localize.LocalMessage("factory_string_Updating_Software");
                   // The progress callback can arrive off the UI thread, so UpdateStatus and
                   // UpdateProgressBar each pass their work to the UI thread with Invoke.
                   MethodInvoker method = () => {
                        aedToUpdate.UpdateSoftware(aedToUpdate, txtModelNum.Text, txtSerialNum.Text, bootFile, firmwareFile, promptFile, altpromptFile, delegate(decimal percentage, UpdateState? state)
                        {
                            // A null state means a progress-only report, so the text stays as it
                            // is and only the bar moves.
                            if (state != null)
                            {
                                switch ((UpdateState)state)
                                {
                                    case UpdateState.ERASE_BOOT: UpdateStatus(Localize.LocalMessage("factory_string_Erasing_Boot_Sector")); break;
                                    case UpdateState.PROGRAM_BOOT: UpdateStatus(Localize.LocalMessage("factory_string_Programming_Boot_Sector")); break;
                                    case UpdateState.ERASE_FIRMWARE: UpdateStatus(Localize.LocalMessage("localized_string_Erasing_Firmware")); break;
                                    case UpdateState.PROGRAM_FIRMWARE: UpdateStatus(Localize.LocalMessage("factory_string_Programming_Firmware")); break;
                                    case UpdateState.ERASE_PROMPT: UpdateStatus(Localize.LocalMessage("localized_string_Erasing_Language_Pack")); break;
                                    case UpdateState.PROGRAM_PROMPT: UpdateStatus(Localize.LocalMessage("factory_string_Programming_Language_Pack")); break;
                                    case UpdateState.FINISHED: UpdateStatus(Localize.LocalMessage("factory_string_Finished")); break;                                    
                                    case UpdateState.RESTART: UpdateStatus(Localize.LocalMessage("localized_string_AED_Restarting")); break;
                                    case UpdateState.UPDATE_SP: UpdateStatus(Localize.LocalMessage("factory_string_Updating_Configuration")); break;
                                    case UpdateState.CONFIG_UPDATE_FAILED: UpdateStatus(Localize.LocalMessage("factory_msg_Configuration_Update_Failed")); break;
                                }
                            }
                            UpdateProgressBar(percentage);
                        });
                    };
                    BackgroundTaskStatusBox.WaitForNoUI(method);                    
                   
                }


            }
            /// <summary>
            /// Searches only the direct subfolders of the stored path and returns the first one
            /// whose name equals the model number, or null if none matches.
            /// </summary>
            private DirectoryInfo GetProgDirectory(string DirName)
            {
                DirectoryInfo di = new DirectoryInfo(AppConfig.Preferences.FactoryprogrammingPath);
               
           
                   foreach (DirectoryInfo d in di.GetDirectories())
                    {
                       
                        if (d.Name == DirName)
                        {
                            return d;
                        }
                    }
                  return null;
            }
            /// <summary>
            /// Returns the first file, in the order GetFiles lists them, whose lower-cased name
            /// contains the lower-cased fragment; for example, "hmrruntime_v2.bin" matches
            /// "HmrRuntime". It returns null if no file matches.
            /// </summary>
            private FileInfo GetFile(string fileName, DirectoryInfo di)
            {
                foreach (System.IO.FileInfo f in di.GetFiles())
                {
                    if (f.Name.ToLower().Contains(fileName.ToLower()))
                    {
                        return f;
                    }
                }


                return null;
            }
            void tWait_Tick(object sender, EventArgs e)
            {
            }

            public AED AEDToUpdate
            {
                get { return aedToUpdate; }
                set { aedToUpdate = value; }
            }

            /// <summary>
            /// Multiplying by 10 maps percent onto the 0 to 1000 bar, and the int cast drops the
            /// rest; for example, 42.57 becomes 425.
            /// </summary>
            private void UpdateProgressBar(decimal percentage)
            {
                if (this.InvokeRequired)
                {   
                    this.Invoke(new MethodInvoker(delegate { UpdateProgressBar(percentage); }));
                    return;
                }

                progress.Value = (int)(percentage * 10);
                if (percentage == 100)
                {
                    NextEnabled = true;
                }
            }

            /// <summary>
            /// Stage names are written onto the disabled update button, which doubles as the status
            /// display while the update runs.
            /// </summary>
            void UpdateStatus(string text)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate { UpdateStatus(text); }));
                    return;
                }

                updateButton.Text = text;
            }
            public EventHandler temp_StateChanged
            {
                get;
                set;
            }
            /// <summary>
            /// Stores the files that updateButton_Click passes to UpdateSoftware. If a manifest
            /// exists, its firmware and prompt versions overwrite the two text boxes. A firmware or
            /// prompt file that is missing or no longer exists sets the matching box to "N/A".
            /// </summary>
            public void SetFiles(FileInfo boot, FileInfo firmware, FileInfo prompt, FileInfo altprompt, FileInfo manifest)
            {
                firmwareFile = firmware;
                promptFile = prompt;
                manifestFile = manifest;
                altpromptFile = altprompt;
                bootFile = boot;
                if (manifestFile != null && manifestFile.Exists)
                {
                    try
                    {
                        InputXMLDocument doc = new InputXMLDocument(manifestFile.FullName);
                        txtModelNum.Text = doc.FirmwareVersion();
                        txtSerialNum.Text = doc.PromptVersion();
                        
                    }
                    catch (Exception exc)
                    {
                        // A manifest that cannot be read is only logged, and the stored files are
                        // kept.
                        Logger.Instance.LogString(exc.ToString());
                    }
                }
                if (firmwareFile == null || !firmwareFile.Exists)
                    txtModelNum.Text = "N/A";
                if (promptFile == null || !promptFile.Exists)
                  txtSerialNum.Text = "N/A";
            }
            /// <summary>
            /// Resets the page for the next device. Clearing the boxes fires TextChanged with empty
            /// text, which does not start a focus timer.
            /// </summary>
            public void Refresh_PageSummary()
            {
                txtModelNum.Text = string.Empty;
                txtSerialNum.Text = string.Empty;
                txtModelNum.Enabled = true;
                txtSerialNum.Enabled = true;
                updateButton.Text = Localize.LocalMessage("localized_string_Start_Update");
                updateButton.Enabled = true;
                progress.Value = 0;
            }

          
        } 

    }
}
