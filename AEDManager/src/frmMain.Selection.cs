/*
 * Drives the main window's device and rescue selection, along with its menu, debug-tab and closing
 * handlers. FinishLoading sets up the two tree views, selects a first device and starts drive
 * watching. Picking a device goes from treeViewAEDs_BeforeSelect to ChangeToAED, which loads it
 * from backingStore, rebuilds the rescue tree, subscribes to its StateChanged event and then calls
 * SelectedAEDChanged to refresh labels and the config, self-test and factory tabs. Picking a
 * rescue goes from ChangeToRescue to SelectedRescueChanged. The handlers share m_selectedAED,
 * m_selectedRescue, m_LastSelectedAED and m_lastSelectedRescue, and closing the form offers to
 * save a dirty configuration first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AEDManagerCore;
using System.IO;
using System.Reflection;
using System.Management;
using System.Diagnostics;

namespace AEDManager
{
	public partial class frmMain : Form
	{   
        /// <summary>
        /// Public setup that runs the steps in a fixed order: image lists, root nodes, language,
        /// device list, intent choices, first selection, per-level UI, and drive watching last.
        /// </summary>
        public void FinishLoading()
        {
            // Only the FACTORY level keeps the clear-DB menu item. Nothing in EditLevelChanged
            // shows it again, so it stays hidden if the level changes later.
            if (AppConfig.UserLevel != Permission.FACTORY)
            {
                clearDBExitToolStripMenuItem.Visible = false;
            }

            // Configure Image lists
            treeViewAEDs.ImageList = new ImageList();
            // The trailing numbers are the ImageIndex values that nodes use, fixed by the order of
            // the Add calls. Inserting or reordering a line shifts every later index. The eight
            // loading images fill indexes 5 to 12.
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("USB_16x16") as System.Drawing.Image); //0
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("rescue") as System.Drawing.Image); //1
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("aed2_16") as System.Drawing.Image); //2 
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("warning_16") as System.Drawing.Image); //3
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("NO_USB_16x16") as System.Drawing.Image); //4           
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_1") as System.Drawing.Image); //5
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_2") as System.Drawing.Image); //6
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_3") as System.Drawing.Image); //7
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_4") as System.Drawing.Image); //8
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_5") as System.Drawing.Image); //9
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_6") as System.Drawing.Image); //10
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_7") as System.Drawing.Image); //11
            treeViewAEDs.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_8") as System.Drawing.Image); //12
            // The two group roots go into the tree after the ImageList is set.
            // comboBoxListHeader_SelectedIndexChanged later detaches them or re-adds them when the
            // navigation view changes.
            treeViewAEDs.Nodes.Add(connectedNode);
            treeViewAEDs.Nodes.Add(unConnectedNode);

            // The rescue tree gets its own ImageList in the same order, so index 1, which
            // UpdateRescues gives every rescue node, resolves to the same "rescue" image.
            treeViewRescues.ImageList = new ImageList();
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("USB_16x16") as System.Drawing.Image); //0
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("rescue") as System.Drawing.Image); //1
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("aed2_16") as System.Drawing.Image); //2 
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("warning_16") as System.Drawing.Image); //3
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("NO_USB_16x16") as System.Drawing.Image); //4
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_1") as System.Drawing.Image); //5
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_2") as System.Drawing.Image); //6
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_3") as System.Drawing.Image); //7
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_4") as System.Drawing.Image); //8
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_5") as System.Drawing.Image); //9
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_6") as System.Drawing.Image); //10
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_7") as System.Drawing.Image); //11
            treeViewRescues.ImageList.Images.Add(AEDManager.Properties.Resources.ResourceManager.GetObject("loading_8") as System.Drawing.Image); //12

            // The culture is fixed here and applied before the device list is filled and before
            // any selection is made.
            ChangeUILanguage("en-US");

            RefreshAEDList(false);            			

			// Clearing first means a second call does not duplicate entries. Enum.GetValues
			// returns the IntentTask members in order of their underlying values, and each one's
			// name becomes an item.
			comboBoxIntent.Items.Clear();
			foreach (IntentTask itask in Enum.GetValues(typeof(IntentTask)))
			{
				comboBoxIntent.Items.Add(itask.ToString());
			}

            // The first connected device is preferred, then the first unconnected one. With both
            // groups empty nothing is selected, and panel4 stays hidden as frmMain_Shown left it.
            if (connectedNode.Nodes.Count > 0)
            {
                treeViewAEDs.SelectedNode = connectedNode.Nodes[0];
                treeViewRescues.SelectedNode = connectedNode.Nodes[0];
            }
            else if (unConnectedNode.Nodes.Count > 0)
            {
                treeViewAEDs.SelectedNode = unConnectedNode.Nodes[0];
                treeViewRescues.SelectedNode = unConnectedNode.Nodes[0];
            }
            
            CustomizeUiPerUserLevel();

            // Drive watching starts only after the trees and the first selection are in place.
            // frmMain_FormClosing stops it again.
            backingStore.StartWatchingDrives();
        }
        
        /// <summary>
        /// Load only localizes control text. The rest of the setup waits for FinishLoading.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            LocalizeUIText();
        }
        
        /// <summary>
        /// Prompts to save only when the selected device has a configuration whose data is Dirty
        /// and the device is connected and ready. In every other case the form closes straight
        /// away.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((m_selectedAED != null) && (m_selectedAED.Configuration != null) && (m_selectedAED.Configuration.Data != null) &&
                m_selectedAED.Configuration.Data.Dirty && m_selectedAED.IsConnectedAndReady)
            {
                // prompt the user to save the config changes
                string msg = _localize.LocalString("localized_msg_AED_Config_Modified");
                // The caption is the localized "Save" word with a question mark. Answering No
                // closes without saving.
                string caption = _localize.LocalString("localized_string_Save") + "?";
                DialogResult result;
                // Saving runs only on Yes. If Save throws, the user chooses between exiting anyway
                // and cancelling the close.
                result = MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        m_selectedAED.Configuration.Save();
                    }
                    catch (Exception ex)
                    {
                        // The failure text combines the localized message with code M1001. The log
                        // entry uses code M1075 with the message and caption.
                        msg = Localize.LocalMessage("localized_msg_Config_Save_unsuccessful", "M1001");
                        caption = _localize.LocalString("localized_string_Exit");
                        string caption2 = ". " + _localize.LocalString("localized_msg_exit_anyway");
                        Logger.Instance.LogString("M1075. " + msg + caption);                        
                        DialogResult result2;
                        // The exception text is put between the message and the caption. Answering
                        // No sets e.Cancel, which keeps the form open with its unsaved changes.
                        result2 = MessageBox.Show(msg + ex.Message + caption, caption2, MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.No)
                        {
                            // Cancel closing, allow user to decide what to do about changes
                            e.Cancel = true;
                        }
                    }
                }
            }
            // Drive watching is stopped, logs are cleaned and Application.Exit is called only when
            // closing was not cancelled above.
            if (e.Cancel)
            {
                // Returning here keeps drive watching and logs running, because the form stays
                // open.
                return;
            }
            // backingStore is checked for null before use, so closing does not depend on it having
            // been created.
            if (backingStore != null)
            {
                backingStore.StopWatchingDrives();
            }
            // Log cleanup runs before Application.Exit, which ends the message loop for the whole
            // application.
            Logger.Instance.CleanUpLogFiles();
            Application.Exit();
        }

        /// <summary>
        /// Central refresh for the selected device. ChangeToAED calls it, and so does
        /// m_selectedAED_StateChanged whenever the device's state changes. A null selection hides
        /// panel4 and returns early.
        /// </summary>
        private void SelectedAEDChanged()
        {
            if (m_selectedAED == null)
            {
                panel4.Visible = false;
                return;
            }
            else { panel4.Visible = true; }
            

            // Admin buttons are enabled only while the device is both connected and ready.
            if ((m_selectedAED != null) && (m_selectedAED.IsConnectedAndReady)) //cell state issues
            {
                configControlAED.EnableAdminButtons(true);                               
            }
            else
            {
                configControlAED.EnableAdminButtons(false);
            }

            if (m_selectedAED == null)
            {
                labelAEDModel.Text = string.Empty;
                labelAEDSerial.Text = string.Empty;                
                labelNumRescues.Text = string.Empty;                
                labelAEDUserDef.Text = string.Empty;                
                labelBatInstallDT.Text = string.Empty;                
                labelBatType.Text = string.Empty;
                batteryIconAED.BatteryPercentage = 0;
                m_selectedRescue = null;   
            }
            else
            {
                // Clearing eventLogLoaded makes the event log load again for this device.
                // m_LastSelectedAED is what treeViewAEDs_BeforeSelect checks for unsaved fields
                // when the user navigates away.
                eventLogLoaded = false; 
                m_LastSelectedAED = m_selectedAED; 
                configControlAED.SelectedAEDChanged = true;                                          
                labelAEDModel.Text = m_selectedAED.Data.Model;
                labelAEDSerial.Text = m_selectedAED.Data.Serial;
                // The rescue count uses LINQ Count over RescueList, so for three records the label
                // reads "3".
                labelNumRescues.Text = m_selectedAED.RescueList.Count<RescueRecord>().ToString();
                labelAEDUserDef.Text = m_selectedAED.Configuration.Data.UserDefinedID;
                labelFirmwareVersion.Text = m_selectedAED.Data.FirmwareVer;
                // BatteryInstallationDate holds a day count as a string, added to Globals.EPOCH.
                // For example, "10" shows the date ten days after EPOCH. double.Parse throws
                // FormatException on text that is not a number, and that exception leaves this
                // method.
                labelBatInstallDT.Text = Globals.EPOCH.AddDays(double.Parse(m_selectedAED.Data.BatteryInstallationDate)).ToShortDateString();
                labelBatType.Text = m_selectedAED.Data.BatteryModelNumber;
                treeViewRescues.Nodes.Clear();               
                UpdateRescues();
                labelBatInstallDT.Text = Globals.EPOCH.AddDays(double.Parse(m_selectedAED.Data.BatteryInstallationDate)).ToShortDateString();
                labelBatType.Text = m_selectedAED.Data.BatteryModelNumber;
                // The capacity Value is turned into text and parsed back as a double for the
                // icon's percentage, using the same current-culture parsing.
                batteryIconAED.BatteryPercentage = double.Parse(m_selectedAED.Data.BatteryCapacityRemaining.Value.ToString());
                AEDStatus status = m_selectedAED.Status;
                

                // Shutdown, eject and clear-rescues need only IsConnected, not IsConnectedAndReady
                // as the admin buttons do.
                buttonShutdown.Enabled = m_selectedAED.IsConnected;
                buttonEject.Enabled = m_selectedAED.IsConnected;
                buttonClearRescues.Enabled = m_selectedAED.IsConnected;
            }
            // Tab pages are trimmed first, then the config tab is updated for the new device's
            // connection state and the user's level.
            UpdateTabPages();
            UpdateConfigTab();                      
            
            if (m_selectedAED == null)
            {
                eventLogAED.Aed = null;
            }
            else 
            {
                eventLogAED.Aed = m_selectedAED;
            }
            

            UpdateSelfTestTab();
            UpdateFacotryTab();

            // The window title is the same localized application name whichever device is
            // selected.
            string title = _localize.LocalString("factory_string_AED_Manager");
            if (m_selectedAED != null)
            {
                // The rescue detail tabs stay hidden until SelectedRescueChanged shows them for a
                // loaded rescue.
                tabControl3.Visible = false;
                // The "no rescues" message appears only if the rescue tab was showing. The next
                // lines then switch to the summary tab in every case.
                if (tabMain.SelectedTab == tpRescuetab && m_selectedAED.RescueList.Count<RescueRecord>() == 0)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_msg_No_rescues_in_this_AED", "M1002"));
                }
            }
            this.Text = title;

            tabMain.SelectedTab = tpSummary;
        }

        /// <summary>
        /// Rebuilds the rescue tree newest first. With incidents on the 3rd and the 5th, the 5th
        /// comes first. Each node's Tag holds its RescueRecord for later selection.
        /// </summary>
        private void UpdateRescues()
        {
            treeViewRescues.Nodes.Clear();
            if (m_selectedAED != null)
            {
                string StrRescue;
                TreeNode resNode;
                                                        
                foreach (RescueRecord res in m_selectedAED.RescueList.OrderByDescending(x => x.IncidentDateTime))
                {
                    StrRescue = _localize.LocalString("localized_string_Rescue");
                    resNode = treeViewRescues.Nodes.Add(StrRescue + " (" + res.IncidentDateTime.ToString() + ")");
                    // Dark blue marks a record that is still on a connected device. Records held
                    // only locally, or from a disconnected device, are black.
                    if (m_selectedAED.IsConnected && res.IsOnAed)
                    {
                        resNode.ForeColor = Color.DarkBlue;
                    }
                    else
                    {
                        resNode.ForeColor = Color.Black;
                    }
                    resNode.ImageIndex = 1;
                    resNode.SelectedImageIndex = 1;
                    resNode.Tag = res;
                }
                // configControlAED refreshes here because its state can depend on the rescue list
                // that was just rebuilt.
                configControlAED.UpdateState();
            }
        }

        /// <summary>
        /// Binds five factory fields of the selected device's configuration to their editors.
        /// Nothing is bound when the configuration or its data is null.
        /// </summary>
        private void UpdateFacotryTab()
        {
            if (m_selectedAED != null && m_selectedAED.Configuration != null && m_selectedAED.Configuration.Data != null)
            {
                tbModelNum.UnderlyingData = m_selectedAED.Configuration.Data.ModelNumberFld;
                tbSerialNum.UnderlyingData = m_selectedAED.Configuration.Data.AEDSerialFld;
                uiCalanderControl1.UnderlyingData = m_selectedAED.Configuration.Data.ManufactureDateFld;
                cbGlobalBehavior.UnderlyingData = m_selectedAED.Configuration.Data.GlobalBehaviorFld;
                cbDualLanguage.UnderlyingData = m_selectedAED.Configuration.Data.DualLanguageFld;
                // For FACTORY or ADMINISTRATOR, model and serial become editable while date,
                // behavior and dual-language become read-only. For other levels setReadOnly is not
                // called, so each editor keeps its existing read-only state.
                if (AppConfig.UserLevel == Permission.FACTORY || AppConfig.UserLevel == Permission.ADMINISTRATOR)
                {
                    tbModelNum.setReadOnly(false );
                    tbSerialNum.setReadOnly(false);
                    uiCalanderControl1.setReadOnly(true);
                    cbGlobalBehavior.setReadOnly(true);
                    cbDualLanguage.setReadOnly(true);
                }
            }
        }

        /// <summary>
        /// Passes the device and its error data to the self-test control, or clears both when no
        /// device is selected.
        /// </summary>
        private void UpdateSelfTestTab()
        {
            if (this.m_selectedAED != null)
            {
                this.selfTestAEDUC.AED = m_selectedAED;
                this.selfTestAEDUC.Errors = m_selectedAED.Data.Errors;
            }
            else
            {
                this.selfTestAEDUC.Errors = null;
                this.selfTestAEDUC.AED = null;
            }
        }

        /// <summary>
        /// The config tab is editable only when the device is connected and ready and the user is
        /// ADMINISTRATOR or FACTORY. A ready device with a lower-level user, or a device that is
        /// not ready with any user, gets a read-only tab.
        /// </summary>
        private void UpdateConfigTab()
        {
            if (m_selectedAED != null)
            {
                if (!m_selectedAED.IsConnectedAndReady)
                {
                    configControlAED.ReadOnly = true;
                }
                else
                {
                    if (AppConfig.UserLevel == Permission.ADMINISTRATOR || AppConfig.UserLevel == Permission.FACTORY)
                    {
                        configControlAED.ReadOnly = false;
                    }
                    else
                    {
                        configControlAED.ReadOnly = true;
                    }
                    
                }               
                // AED is assigned before UpdateState so the control refreshes against the new
                // device.
                configControlAED.AED = m_selectedAED;
                configControlAED.UpdateState();
            }
            else
            {
                configControlAED.AED = null;
                configControlAED.UpdateState();
            }
        }

        /// <summary>
        /// Fills the rescue detail view. Labels are cleared first, so a failed or empty selection
        /// leaves no stale incident values on screen.
        /// </summary>
        private void SelectedRescueChanged()
        {
            labelResDT.Text = string.Empty;
            labelResIncidentID.Text = string.Empty;

            if ((m_selectedRescue != null) && (m_selectedAED != null) && (m_selectedRescue.Data != null))
            {
                tabControl3.Visible = true;
                // The read-error message is shown once per rescue instance. m_lastSelectedRescue
                // is compared by reference, so re-selecting the same loaded object does not repeat
                // it.
                if (m_selectedRescue.Data.RescueReadError && !Object.ReferenceEquals(m_lastSelectedRescue, m_selectedRescue))
                {
                    m_lastSelectedRescue = m_selectedRescue;
                    MessageBox.Show(Localize.LocalMessage("localized_msg_Unable_load_rescue", "M1003"));
                }

                m_lastSelectedRescue = m_selectedRescue;
                // With valid snapshot data, the time is shown in the device's local time using the
                // snapshot's UTC offset, with a DST marker. Without it, the raw incident time is
                // shown labelled as GMT.
                if (m_lastSelectedRescue != null && m_lastSelectedRescue.Data != null  && !m_lastSelectedRescue.Data.SnapShotDataError)
                {
                    labelResDT.Text = m_selectedAED.ConvertToAEDLocalTime(m_selectedRescue.Data.Incident.IncidentDateTime, m_selectedRescue.Data.SnapShotUTCOffset).ToString() + "(+-)" 
                        + _localize.LocalString("localized_string_DST");
                }
                else
                {
                    labelResDT.Text = m_selectedRescue.Data.Incident.IncidentDateTime.ToString() + "  "
                        + _localize.LocalString("localized_string_time_zone_GMT");
                }
                labelResIncidentID.Text = m_selectedRescue.Data.Incident.IncidentID;
                labelResNumShocks.Text = m_lastSelectedRescue.Data.NumOFShocks.ToString();
                // Duration is the sample count divided by the sample rate. For example, 15000
                // samples at 250 per second shows "60".
                labelResDuration.Text = (m_selectedRescue.Data.ECGData.NumSamples / m_selectedRescue.Data.ECGData.SamplesPerSecond).ToString() + " " +
                                        _localize.LocalString("localized_string_seconds");

                templateDataEditorControl1.Rescue = m_selectedRescue;
                // The rescue's saved configuration is shown read-only with admin buttons off. It
                // is shown only when it has at least one field.
                if (m_selectedRescue.Data.ConfigData != null && m_selectedRescue.Data.ConfigData._fields.Count > 0)
                {
                    configControlRescue.ReadOnly = true;
                    configControlRescue.AEDConfigData = m_selectedRescue.Data.ConfigData;
                    configControlRescue.EnableAdminButtons(false);
                    configControlRescue.UpdateState();
                    configControlRescue.RescueSummaryData(m_selectedRescue.Data, m_selectedAED);
                    configControlRescue.RefreshBatteryCapacity();
                }

                wfDisplay.Data = m_selectedRescue.Data;
                // The waveform display gets the new data and is then stopped, so it does not keep
                // running from the previous rescue.
                wfDisplay.Stop(); 
            }
            else
            {
                tabControl3.Visible = false;
                configControlRescue.AEDConfigData = null;
                configControlRescue.UpdateState();
            }
            UpdateTabPages();
        }


        /// <summary>
        /// These four pages are removed on every refresh. Removing a page that is already gone
        /// leaves the collection unchanged, so repeated calls behave the same as the first.
        /// </summary>
        private void UpdateTabPages()
        {
            tabMain.TabPages.Remove(tpUSBStick);                  
            tabMain.TabPages.Remove(tpDebug);          
            tabMain.TabPages.Remove(Temporary); 
            tabMain.TabPages.Remove(tpFactory); 

        }

        /// <summary>
        /// The button's Tag string is the sidebar state. "Hide" collapses the sidebar to 24 pixels
        /// and saves the previous split position; any other value restores it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (buttonHideSideBar.Tag.ToString() == "Hide") // hide
            {
                prevSplitPosition = splitter1.SplitPosition;
                splitter1.SplitPosition = 24;
                buttonHideSideBar.Tag = "Show";
                buttonHideSideBar.Image = AEDManager.Properties.Resources.ResourceManager.GetObject("show_icon") as System.Drawing.Image;
                comboBoxListHeader.Visible = false;
                textBoxAEDFilter.Visible = false;
                treeViewAEDs.Visible = false;
                splitter1.Enabled = false; 
            }
            else // show
            {
                // The original button image is read back from the form's designer resources,
                // because the hide branch replaced it with "show_icon".
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
				splitter1.SplitPosition = prevSplitPosition;
                buttonHideSideBar.Tag = "Hide";
                buttonHideSideBar.Image = ((System.Drawing.Image)(resources.GetObject("buttonHideSideBar.Image")));
                // The list header combo stays hidden in both branches. Only the filter box and the
                // device tree come back.
                comboBoxListHeader.Visible = false;
                textBoxAEDFilter.Visible = true;
                treeViewAEDs.Visible = true;
                splitter1.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false to veto a selection, which treeViewAEDs_BeforeSelect turns into e.Cancel.
        /// A null target clears both selections, refreshes, and returns true.
        /// </summary>
        private bool ChangeToAED(AedRecord to, bool rescueSelected)
        {
            if (to == null)
            {
                m_selectedAED = null;
                m_selectedRescue = null;
                SelectedAEDChanged();
                return true;
            }
            else if (to.IsLoading)
            {
                // A device still loading is refused without a message, so the tree keeps its
                // current selection.
                return false;
            }
            else if (to.LoadError)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1004"));
                return false;
            }

            // The status bar shows the busy color during the load, and each exit path below
            // restores the previous color.
            Color prevStatusColor = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
            AED prevAED = m_selectedAED;
            AEDRescue prevRescue = m_selectedRescue;
            // GetAed returns the AED even when it is not ready yet. If it returns null, the error
            // is logged and true is returned, so the tree still moves to that node.
            m_selectedAED = backingStore.GetAed(to); //gets the AED whether or not it's ready all wrapped up in one AED object                    
            //cell state issues
            if (m_selectedAED == null)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1005"));
                Logger.Instance.LogString("Failed loading AED data");
                UpdateStatusBar("", prevStatusColor);
                return true;
            }       
          
            m_selectedRescue = null;
            tabMain.SelectedTab = tpSummary;           

            // If the device failed to load and has an exception, the exception text is shown and
            // the previous device and rescue are restored.
            if (!m_selectedAED.IsReady && m_selectedAED.State == AEDState.LoadingError && m_selectedAED.LoadingException != null )
            {              
                UpdateStatusBar("", prevStatusColor);
                MessageBox.Show(Localize.LocalMessage("localized_msg_error_loading_data_from_AED", "M1006") + m_selectedAED.LoadingException.ToString());
                // The selection change is vetoed, so the previous device and rescue stay selected.
                m_selectedAED = prevAED;
                m_selectedRescue = prevRescue;
                return false;
            }

            if (m_selectedAED != null)
            {
                // Removing the handler before adding it leaves exactly one subscription on this
                // device, even when the same device is selected more than once.
                m_selectedAED.StateChanged -= m_selectedAEDChangedHandler;

                treeViewRescues.Nodes.Clear();
                // The rescue tree is rebuilt before SelectedAEDChanged runs, so the labels and
                // tabs see the current list.
                UpdateRescues();
                RefreshRescueList(treeViewRescues, m_selectedAED.RescueList);

                if (m_selectedAED != null)
                {
                    m_selectedAED.StateChanged += m_selectedAEDChangedHandler;
                }
                
                SelectedAEDChanged();
            }
            
            UpdateStatusBar("", prevStatusColor);
            return true;
        }

        /// <summary>
        /// StateChanged may be raised off the UI thread. In that case the refresh is queued to the
        /// UI thread with BeginInvoke, which does not wait for it to finish.
        /// </summary>
        void m_selectedAED_StateChanged(object sender, EventArgs e)
        {
            MethodInvoker methodInvokerDelegate = delegate
            {
                SelectedAEDChanged();
            };
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(methodInvokerDelegate);
            }
            else
            {
                SelectedAEDChanged();
            }
        }

        /// <summary>
        /// Loads the chosen rescue through the selected device and refreshes the detail view. A
        /// null record returns false and leaves the current rescue shown.
        /// </summary>
        private bool ChangeToRescue(RescueRecord res)
        {
            if (res == null)
            {
                return false;
            }
            Color prevStatusColor = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
            if ((res != null) && (m_selectedAED != null))
            {
                // The loaded rescue is read back from LoadOneRescue rather than taken from the
                // tree node's record.
                m_selectedRescue = m_selectedAED.LoadOneRescue(res, false);
                SelectedRescueChanged();
            }
            UpdateStatusBar("", prevStatusColor);
            return true;
        }

        /// <summary>
        /// Before the device tree changes selection, any unsaved field changes on the last real,
        /// connected and ready device are offered for save or discard.
        /// </summary>
        private void treeViewAEDs_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            //cell state issues for saving config
            if (m_LastSelectedAED != null && m_LastSelectedAED.IsConnectedAndReady && m_LastSelectedAED.Configuration.Data.FieldsDirty
                && m_LastSelectedAED.IsRealAED)
            {
                SaveOrDiscardChanges_Navigation(m_LastSelectedAED);
            }

            // Only nodes tagged with an AedRecord go through ChangeToAED, so group nodes select
            // without changing the device. A false result cancels the selection.
            if (e.Node.Tag is AedRecord && !ChangeToAED(e.Node.Tag as AedRecord, false))
            {
                e.Cancel = true; // Avoid the change if we don't want it
            }

        }
        
        private void treeViewAEDs_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Every keystroke stores the filter and rebuilds the list. Focus is then returned to the
        /// box so typing can continue.
        /// </summary>
        private void textBoxAEDFilter_TextChanged(object sender, EventArgs e)
        {
            filterText = textBoxAEDFilter.Text;
            RefreshAEDList(false);
            textBoxAEDFilter.Focus();
        }

        /// <summary>
        /// Make all key presses apply to the main window by handling key presses
        /// that no control wants to receive at this window. 
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl and Shift are tracked in AppState on key down and cleared on key up once the
            // modifier is no longer held.
            base.OnKeyDown(e);
            if (e.Control)
            {
                AppState.CTRLPressed = true;
            }
            if (e.Shift)
            {
                AppState.SHIFTPressed = true;
            }
            // Ctrl+F8 clears all device errors, but only with a connected and ready device and
            // after a Yes. The call runs through BackgroundTaskStatusBox, which is given the form
            // and the work.
            if (e.KeyCode == Keys.F8 && AppState.CTRLPressed && m_selectedAED != null && m_selectedAED.IsConnectedAndReady)
            {
                if (MessageBox.Show(_localize.LocalString("localized_msg_Restart_After_Clear_Errors"), 
                                    _localize.LocalString("factory_msg_Clear_Errors_q"), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    BackgroundTaskStatusBox.WaitForCatchException(this, (MethodInvoker)delegate { m_selectedAED.ClearAllErrors(); }); //cell state issues    
                }
            }



        }

        /// <summary>
        /// Make all key presses apply to the main window by handling key presses
        /// that no control wants to receive at this window.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Control)
            {
                AppState.CTRLPressed = false;
            }
            if (!e.Shift)
            {
                AppState.SHIFTPressed = false;
            }
        }
        
        /// <summary>
        /// Refreshes the config control's edit level and enables the software-update menu item only
        /// when the user can edit at ADMINISTRATOR level.
        /// </summary>
        public void EditLevelChanged()
        {
            configControlAED.EditLevelChanged();
            if (AppConfig.UserCanEdit(Permission.ADMINISTRATOR))
            {                
                updateAEDSoftwareToolStripMenuItem.Enabled = true;              
            }
            else
            {                
                updateAEDSoftwareToolStripMenuItem.Enabled = false;              
            }
        }

        // Menu Strip
        # region MenuStrip
        // Settings
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The preferences dialog is modal, so the edit level is refreshed only after it
            // closes.
            PrefForm preferencesForm = new PrefForm(this);
            preferencesForm.ShowDialog(this);
            EditLevelChanged();
        }

        /// <summary>
        /// Device report. It differs from mnGenerateRescueReport only in setting SetAllRescues, so
        /// every rescue of the device is included.
        /// </summary>
        private void mnGenerateReport(bool Print, bool includePatientDetails)
        {
            GenerateReportDialog reportDialog = new GenerateReportDialog();
            reportDialog.SelectedAED = m_selectedAED;
            reportDialog.SelectedRescue = m_selectedRescue;
            reportDialog.SetAllRescues = true;
            reportDialog.SaveOrPrint(Print, includePatientDetails);
        }

        private void mnGenerateRescueReport(bool Print, bool includePatientDetails)
        {
            GenerateReportDialog reportDialog = new GenerateReportDialog();
            reportDialog.SelectedAED = m_selectedAED;
            reportDialog.SelectedRescue = m_selectedRescue;
            reportDialog.SaveOrPrint(Print, includePatientDetails);
        }
        
        /// <summary>
        /// Answering Yes includes patient details in the saved report. With no device selected,
        /// nothing happens.
        /// </summary>
        private void SaveAEDReport_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"),
                                Localize.LocalMessage("locallzed_string_Alert") + "!", System.Windows.Forms.MessageBoxButtons.YesNo)
                                == DialogResult.Yes)
            {
                mnGenerateReport(false, true);
            }
            else mnGenerateReport(false, false);			
        }

        /// <summary>
        /// Same choice as saving, but the report goes to the printer.
        /// </summary>
        private void printAEDReport_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null) return;
            if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"),
                                Localize.LocalMessage("locallzed_string_Alert") + "!", System.Windows.Forms.MessageBoxButtons.YesNo)
                                == DialogResult.Yes)
            {
                mnGenerateReport(true, true);
            }
            else mnGenerateReport(true, false);			
        }
        
        private void tsbSaveToDB_Click(object sender, EventArgs e)
        {
            templateDataEditorControl1.Save();
        }

        /// <summary>
        /// Shows firmware, code and software versions and the remaining battery capacity of the
        /// selected device in one message box.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            string StrFirmWareVersion, StrCodeVersion; 
            
            string StrFirmwareProperty, StrSoftwareProperty, StrSoftwareVersion, StrBatteryCapacityRemaining ;

            StrFirmwareProperty   =  _localize.LocalString("localized_string_Firmware");
            StrSoftwareProperty =    _localize.LocalString("localized_string_Code");                       

            StrFirmwareProperty = "(" + StrFirmwareProperty + ")" + "  "+  _localize.LocalString("localized_string_Software_Version");
            StrSoftwareProperty = "(" + StrSoftwareProperty + ")" + " " + _localize.LocalString("localized_string_Software_Version");

            StrSoftwareVersion = _localize.LocalString("localized_string_Software_Version");                        
            StrBatteryCapacityRemaining = _localize.LocalString("localized_string_BatteryCapacityRemaining");

            StrFirmWareVersion = m_selectedAED.Data.FirmwareVer;
            StrCodeVersion = m_selectedAED.Data.CodeVer;
            MessageBox.Show(StrFirmwareProperty + ": " + StrFirmWareVersion + Environment.NewLine 
                            + StrSoftwareProperty + ": " + StrCodeVersion + Environment.NewLine 
                            + StrSoftwareVersion + ": " + m_selectedAED.Data.SoftwareAcquiredVer + Environment.NewLine
                            + StrBatteryCapacityRemaining + ": " + m_selectedAED.Data.BatteryCapacityRemaining.Value);    
        }
        #endregion
      
        # region Tools Tab
        /// <summary>
        /// The USB preparation wizard is modal, owned by this form.
        /// </summary>
        private void prepareUSBStickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            USBPrepWizard UsbPrepForm = new USBPrepWizard();
            UsbPrepForm.ShowDialog(this);
        }

        #endregion

        #region Debug Tab

        /// <summary>
        /// Picks the local folder that the debug read copies into.
        /// </summary>
        private void buttonDebugBrowseRead_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFilePC.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// The chosen file's full path is the local source. Its bare name becomes the suggested
        /// target path on the device.
        /// </summary>
        private void buttonDebugBrowseWrite_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = _localize.LocalString("localized_string_All_Files") + " (*.*)|*.*";
            dialog.Multiselect = false;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo info = new FileInfo(dialog.FileName);
                textBoxWriteLocalPath.Text = info.FullName;
                textBoxAEDFilePathWrite.Text = info.Name;
            }
        }

        /// <summary>
        /// Copies one file from the device's drive root to the chosen local folder under the same
        /// name. FileMode.Create replaces an existing local file.
        /// </summary>
        private void buttonReadGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_selectedAED != null)
                {
                    if (!m_selectedAED.IsConnectedAndReady)//cell state issues 
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1005") );
                        return;
                    }
                    string AEDPath = textBoxFileAED.Text;
                    if (string.IsNullOrEmpty(AEDPath))
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_msg_File_name_cannot_blank", "M1006"));
                        return;
                    }
                    // The path typed in the box is treated as relative to the device's drive root.
                    FileInfo AEDFile = new FileInfo(Path.Combine(m_selectedAED.Drive.RootDirectory.FullName, AEDPath));
                    Logger.Instance.LogString("Reading File: " + AEDFile.FullName);
                    string LocalDir = textBoxFilePC.Text;
                    DirectoryInfo LocalInfo = new DirectoryInfo(LocalDir);
                    if (!LocalInfo.Exists)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Local_Folder_must_exist", "M1007"));
                        return;
                    }
                    FileInfo DestFile = new FileInfo(Path.Combine(LocalInfo.FullName, AEDFile.Name));
                    using (FileStream output = new FileStream(DestFile.FullName, FileMode.Create))
                    using (FileStream input = AedIO.GetUnbufferedFileStream(AEDFile.FullName, AedIO.ReadWrite.Read))
                    {
                        byte[] buffer = new byte[4096];
                        int read = buffer.Length;
                        // Copies in 4096-byte blocks until a read returns less than a full block.
                        // A 10000-byte file reads 4096, 4096 and 1808 bytes. An 8192-byte file
                        // ends with a 0-byte read, and that empty write does nothing.
                        while (read == buffer.Length)
                        {
                            read = input.Read(buffer, 0, buffer.Length);
                            output.Write(buffer, 0, read);
                        }
                    }
                    MessageBox.Show(_localize.LocalString("localized_string_Done"));
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1031. " + ex.ToString());
                // Any failure, including a missing device file, is logged and shown with code
                // M1031 and the full exception text.
                MessageBox.Show(_localize.LocalString("localized_string_error") + ". M1031: " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes a local file to the device's drive root under the name in
        /// textBoxAEDFilePathWrite. The source must exist first.
        /// </summary>
        private void buttonWriteGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_selectedAED != null)
                {                    
                    if (!m_selectedAED.IsConnectedAndReady) //cell state issues
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_string_Lost_AED_connection_check_Cable", "M1008")); 
                        return;
                    }
                    FileInfo fromFile = new FileInfo(textBoxWriteLocalPath.Text);
                    if (fromFile == null || !fromFile.Exists)
                    {
                        MessageBox.Show(Localize.LocalMessage("factory_msg_Local_Folder_must_exist", "M1009"));
                        return;
                    }
                    FileInfo toFile = new FileInfo(Path.Combine(m_selectedAED.Drive.RootDirectory.FullName, textBoxAEDFilePathWrite.Text));
                    if (toFile != null)
                    {
                        AedIO.WriteToAED(fromFile, toFile, false);
                        MessageBox.Show(_localize.LocalString("localized_string_Done"));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1010. " + ex.ToString());
                // Failures are logged and shown with code M1010 and the full exception text.
                MessageBox.Show(Localize.LocalMessage("localized_string_error", "M1010") + ": " + ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// The form is hidden right after it is first shown. panel4 stays hidden until
        /// SelectedAEDChanged sees a selected device.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            this.Visible = false;
            panel4.Visible = false ; //cell state issues
            
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {                        
            // Shows the application name, the executing assembly's version and a fixed DI string.
            MessageBox.Show("AEDManager" + "\r\n\n" + 
                Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n\nDI: 00812394020188");                     
        }

        /// <summary>
        /// Opens a separate non-modal window with a new config control for the selected device.
        /// NullStateEnabled is set before UpdateState so the refresh uses it.
        /// </summary>
        private void buttonConfigDebug_Click(object sender, EventArgs e)
        {
            ConfigControl configControlDebug = new ConfigControl();
            Form newForm = new Form();
            newForm.Controls.Add(configControlDebug);
            configControlDebug.Dock = DockStyle.Fill;
            configControlDebug.AED = m_selectedAED;
            newForm.Show();
            configControlDebug.NullStateEnabled = true;
            configControlDebug.UpdateState();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Raises the user level to FACTORY directly. Controls that depend on the level refresh
            // only when their own update code runs.
            AppConfig.UserLevel = Permission.FACTORY;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Sets every configuration field value of the selected device to null.
            foreach (XMLField field in m_selectedAED.Configuration.Data.Fields)
            {
                field.Value = null;
            }
        }


        #region COMBOBOX

        /// <summary>
        /// Changing the navigation view first clears the selection. ChangeToAED(null, ...) always
        /// returns true, so the switch goes ahead when the view really changed.
        /// </summary>
        private void comboBoxListHeader_SelectedIndexChanged(object sender, EventArgs e)
        {          
            NavigationView curSelection = (NavigationView)comboBoxListHeader.SelectedValue;
            if (curSelection != curView)
            {
                if (ChangeToAED(null, false))
                {
                    // The Rescues view empties both group roots and detaches them from both trees.
                    // Any other view puts them back as the device tree's roots and empties the
                    // rescue tree.
                    if (curSelection == NavigationView.Rescues)
                    {
                        connectedNode.Nodes.Clear();
                        unConnectedNode.Nodes.Clear();
                        treeViewAEDs.Nodes.Remove(connectedNode);
                        treeViewAEDs.Nodes.Remove(unConnectedNode);
                        treeViewRescues.Nodes.Remove(connectedNode);
                        treeViewRescues.Nodes.Remove(unConnectedNode);
                    }
                    else
                    {
                        treeViewAEDs.Nodes.Clear();
                        treeViewAEDs.Nodes.Add(connectedNode);
                        treeViewAEDs.Nodes.Add(unConnectedNode);
                        treeViewRescues.Nodes.Clear();
                    }
                    // curView is updated before RefreshAEDList so the list is built for the new
                    // view.
                    curView = curSelection;
                    RefreshAEDList(false);
                }				
            }
        }

        private void importExportWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The import/export wizard opens non-modally and receives this form and backingStore.
            ImportExportWizard frmImportWiz = new ImportExportWizard(this, backingStore); 
            frmImportWiz.Show();
        }
        #endregion

    }
    
}
