/*
 * Handles right-click menus on the AED and rescue trees, the factory reset buttons for a connected
 * AED, the UI text localization, flash-drive configuration preparation, the first-run language
 * check and the showing of controls by user level. A context menu is built on each right click,
 * and its click handlers capture the clicked node. Destructive work runs inside
 * BackgroundTaskStatusBox.WaitFor, and views are refreshed afterwards with UpdateRescues or
 * UpdateTabPages. Most handlers act on the shared m_selectedAED and read AppConfig.UserLevel to
 * decide what is offered, and every visible string comes from _localize or Localize.LocalMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;
using Ionic.Zip;
using System.Drawing;
using System.Drawing.Printing;

using Rectangle = System.Drawing.Rectangle;

namespace AEDManager
{
    public partial class frmMain : Form
    {
        
        #region Event handlers
        /// <summary>
        /// Builds one of two right-click menus on the AED tree, and only for factory users: a
        /// per-AED menu (remove the AED, delete its rescues) for a leaf under the "Not Connected"
        /// group, or a "clear database" menu for the "Not Connected" group node itself. Because of
        /// the early return for other user levels, the group-node menu at the end of the method is
        /// factory-only too.
        /// </summary>
        private void treeViewAEDs_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (AppConfig.UserLevel != Permission.FACTORY)
                return;
            // Left clicks fall through to nothing here, so normal node selection is not affected
            // by this handler.
            if (e.Button != MouseButtons.Right)
                return;
            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                // A node with no children is an AED entry; group headings such as "Not Connected"
                // have child nodes.
                if (e.Node.FirstNode == null)
                {
                    //only available for Not-Connected AED
                    if (e.Node.Parent != null && e.Node.Parent.Text == _localize.LocalString("localized_string_Not_Connected"))
                    {
                        // Each handler variable is filled through the ?? assignment the first time
                        // it is attached. A new menu and new items are created on every right
                        // click, so each item gets exactly one handler.
                        EventHandler Factory_RemoveAED = null;
                        EventHandler Factory_RemoveRescues = null;


                        // For leaf nodes the Tag is expected to hold the AedRecord the node stands
                        // for.
                        AedRecord selectedAED = e.Node.Tag as AedRecord;
                        if (AppConfig.UserLevel == Permission.FACTORY)
                        {
                            // The remove/delete menu is only offered for records not marked as
                            // connected via USB.
                            if (!selectedAED.IsConnectedUsb())
                            {
                                ContextMenu App_context_menu = new ContextMenu();
                                MenuItem Remove_AED = new MenuItem(Localize.LocalMessage("factory_string_Remove_AED_from_Database"));
                                if (App_context_menu == null || Remove_AED == null)
                                {
                                    Logger.Instance.LogString("M1045. Failed creating Context menu");
                                    return;
                                }
                                // On click: counts the disconnected AEDs, asks for confirmation if
                                // there is at least one, then does the removal inside WaitFor,
                                // choosing one of three cases from the record's DeviceID and USB
                                // state and the store's USBConnected flag.
                                Remove_AED.Click += Factory_RemoveAED ?? (Factory_RemoveAED = delegate(object o, EventArgs args)
                                {
                                    int n = 0;

                                    // n is only compared with zero, so this loop answers whether
                                    // the store holds any disconnected AED at all.
                                    foreach (AedRecord rec in AEDStore.Instance.DisconnectedAEDs)
                                    {
                                        n++;
                                    }

                                    if (n > 0)
                                    {
                                        if (MessageBox.Show(Localize.LocalMessage("factory_msg_confirm_Remove_AED_from_Database"),
                                            _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        {

                                            BackgroundTaskStatusBox.WaitFor(this, () =>
                                                 {
                                                     // The captured selectedAED is set to null after the
                                                     // menu is shown, so the record is read again from
                                                     // the clicked node before it is used.
                                                     selectedAED = e.Node.Tag as AedRecord;

                                                     // Case 1: a record with no DeviceID that is not
                                                     // marked USB is cleared from the database and its
                                                     // data folder is deleted.
                                                     if (string.IsNullOrEmpty(selectedAED.DeviceID) && !selectedAED.IsConnectedUsb())
                                                     {
                                                            // The database entry is cleared before the files are
                                                            // deleted, so a failure while deleting leaves the
                                                            // record already gone with only a log line about the
                                                            // files.
                                                            AEDStore.Instance.ClearAEDfromDB(selectedAED);
                                                         DirectoryInfo di = new DirectoryInfo(selectedAED.AedFullPath);
                                                         if (di != null && di.Exists)
                                                         {
                                                             try
                                                             {
                                                                 // Only the top-level files are deleted before the
                                                                 // non-recursive di.Delete(); if subfolders exist,
                                                                 // Delete throws and the exception is logged as
                                                                 // M1048.
                                                                 foreach (FileInfo file in di.GetFiles())
                                                                 {
                                                                     file.Delete();
                                                                 }
                                                                 di.Delete();
                                                             }
                                                             catch (Exception ex)
                                                             {
                                                                 Logger.Instance.LogString("M1048. Failed deleting AED data: " + ex.ToString());
                                                             }
                                                         }
                                                         else
                                                         {
                                                             Logger.Instance.LogString("M1046. Invalid DirectoryInfo");
                                                         }
                                                     }
                                                     else if (selectedAED.IsConnectedUsb() && !AEDStore.Instance.USBConnected)
                                                     {
                                                            AEDStore.Instance.ClearAEDfromDB(selectedAED);
                                                         DirectoryInfo di = new DirectoryInfo(selectedAED.AedFullPath);
                                                         if (di != null && di.Exists)
                                                         {
                                                             try
                                                             {
                                                                 foreach (FileInfo file in di.GetFiles())
                                                                 {
                                                                     file.Delete();
                                                                 }
                                                                 di.Delete();
                                                             }
                                                             catch (Exception ex)
                                                             {
                                                                 Logger.Instance.LogString("M1049. Failed deleting AED data: " + ex.ToString());
                                                             }
                                                         }
                                                         else
                                                         {
                                                             Logger.Instance.LogString("M1047. Invalid DirectoryInfo");
                                                         }
                                                     }
                                                     else if (selectedAED.IsConnectedUsb() && AEDStore.Instance.USBConnected)
                                                     {
                                                         MessageBox.Show(Localize.LocalMessage("factory_string_Canont_Remove_AED_from_USB_Stick","M1023"));
                                                     }
                                                     selectedAED = null;
                                                 });
                                        }
                                    }
                                    else
                                    {
                                        // No disconnected AED exists, so message M1018 is shown
                                        // and nothing is asked.
                                        MessageBox.Show(Localize.LocalMessage("localized_msg_No_AED_in_Database","M1018"));
                                    }
                                });
                                App_context_menu.MenuItems.Add(Remove_AED);

                                MenuItem Remove_Rescues = new MenuItem(_localize.LocalString("localized_string_Delete_Rescues"));
                                // On click: after confirmation, deletes all rescues of the clicked
                                // record inside WaitFor, then refreshes the rescue list and may
                                // hide the rescue tabs.
                                Remove_Rescues.Click += Factory_RemoveRescues ?? (Factory_RemoveRescues = delegate(object o, EventArgs args)
                                {
                                    if (MessageBox.Show(_localize.LocalString("localized_msg_confirm_delete_all_rescues"),
                                             _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        BackgroundTaskStatusBox.WaitFor(this, () =>
                                            {
                                                selectedAED = e.Node.Tag as AedRecord;
                                                // Rescues are only deleted for a record with no
                                                // DeviceID that is neither a connected AED nor
                                                // marked USB. Any other record gets message M1024
                                                // instead.
                                                if (string.IsNullOrEmpty(selectedAED.DeviceID) && !selectedAED.IsConnectedAED() && !selectedAED.IsConnectedUsb())
                                                {
                                                    // DeleteAllRescues reports failure by returning
                                                    // false, which is shown as a message rather than
                                                    // thrown.
                                                    if (!selectedAED.DeleteAllRescues())
                                                    {
                                                        MessageBox.Show(Localize.LocalMessage("factory_msg_Rescue_Clear_failed"));
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show(Localize.LocalMessage("factory_string_Canont_Remove_Rescues_from_USB_Stick","M1024"));
                                                }
                                                selectedAED = null;
                                            });

                                        // This runs after WaitFor returns, so the list shows the
                                        // deletion. With no AED selected there is nothing to count.
                                        UpdateRescues();
                                        if (m_selectedAED != null && m_selectedAED.RescueList.Count() == 0)
                                        {
                                            // The rescue detail tabs are hidden once the selected
                                            // AED has no rescues left to show.
                                            tabControl3.Visible = false;
                                            return;
                                        }
                                    }

                                });

                                App_context_menu.MenuItems.Add(Remove_Rescues);

                                // e.X and e.Y are relative to the tree, which is why the tree is
                                // passed as the menu's owner control.
                                App_context_menu.Show(treeViewAEDs, new Point(e.X, e.Y));
                            }

                            // Cleared after the menu is built; the click handlers read the record
                            // from the node again.
                            selectedAED = null;
                        }
                    }
                }

}

            //right click menu in AED list section of the treeview
            if (e.Button == MouseButtons.Right && e.Node.FirstNode != null && e.Node.Text == _localize.LocalString("localized_string_Not_Connected"))
            {

                // Menu for the "Not Connected" group node itself: after confirmation it wipes the
                // local database through ClearLocalDatabase, but only when at least one
                // disconnected AED exists. Otherwise it shows message M1019.
                EventHandler Factory_Clear_Database = null;
                ContextMenu App_context_menu = new ContextMenu();
                MenuItem Clear_Database = new MenuItem(_localize.LocalString("localized_string_Clear_AED_Manager_Database"));
                Clear_Database.Click += Factory_Clear_Database ?? (Factory_Clear_Database = (object o, EventArgs args) =>
                {
                    int n = 0;

                    // As in the per-AED menu, the count is only tested against zero.
                    foreach (AedRecord rec in AEDStore.Instance.DisconnectedAEDs)
                    {
                        n++;
                    }

                    if (n > 0)
                    {
                        if (MessageBox.Show(_localize.LocalString("localized_msg_confirm_clear_database"),
                                            _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            ClearLocalDatabase();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Localize.LocalMessage("localized_msg_No_AED_in_Database","M1019"));
                    }
                });
                App_context_menu.MenuItems.Add(Clear_Database);
                App_context_menu.Show(treeViewAEDs, new Point(e.X, e.Y));
            }


        }

        /// <summary>
        /// Right-clicking a rescue node offers Save report, Print report and Export to every user.
        /// Factory users also get Delete, but only while the selected AED is not in the Connected
        /// state. Nodes whose Tag is not a RescueRecord get no menu.
        /// </summary>
        private void treeViewRescues_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Node.Tag is RescueRecord)
            {
                EventHandler RescueGenerateRescueReport_Save = null;
                EventHandler RescueGenerateRescueReport_Print = null;
                EventHandler RescueExport = null;
                EventHandler treeRessQueryB_Click = null;
                ContextMenu mymenu = new ContextMenu();
                MenuItem GenerateRescueReport_Save = new MenuItem(_localize.LocalString("localized_string_Save_Rescue_Report"));
                if (mymenu == null || GenerateRescueReport_Save == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescueReport_Save menu");
                    return;
                }
                // Save and Print both ask whether to include the patient ID.
                // mnGenerateRescueReport gets false as its first argument for Save and true for
                // Print, and true as its second argument when the user answers Yes.
                GenerateRescueReport_Save.Click += RescueGenerateRescueReport_Save ?? (RescueGenerateRescueReport_Save = (object o, EventArgs args) =>
                {
                    if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"),
                                       Localize.LocalMessage("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        mnGenerateRescueReport(false, true);
                    }
                    else
                    {
                        mnGenerateRescueReport(false, false);
                    }
                });
                mymenu.MenuItems.Add(GenerateRescueReport_Save);
                MenuItem GenerateRescueReport_Print = new MenuItem(_localize.LocalString("localized_string_Print_Rescue_Report"));
                if (GenerateRescueReport_Print == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescueReport_Print menu");
                    return;
                }
                GenerateRescueReport_Print.Click += RescueGenerateRescueReport_Print ?? (RescueGenerateRescueReport_Print = (object o, EventArgs args) =>
                {
                    if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"),
                                        _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        mnGenerateRescueReport(true, true);
                    }
                    else
                    {
                        mnGenerateRescueReport(true, false);
                    }
                });

                // The rescue for Export is taken from the node when the menu is built, while
                // m_selectedAED is read only when Export is clicked.
                RescueRecord rec = (RescueRecord)e.Node.Tag;
                mymenu.MenuItems.Add(GenerateRescueReport_Print);
                MenuItem GenerateRescue_Export = new MenuItem(_localize.LocalString("localized_string_Export"));
                if (GenerateRescue_Export == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating GenerateRescue_Export menu");
                    return;
                }


                // Exports the captured rescue of the currently selected AED, with the patient ID
                // included only when the user answers Yes.
                GenerateRescue_Export.Click += RescueExport ?? (RescueExport = delegate(object o, EventArgs args)
                {
                    if (MessageBox.Show(_localize.LocalString("localized_msg_Include_Patient_ID_Q"),
                                        _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ExportSingleRescue(m_selectedAED, rec, true);
                    }
                    else
                    {
                        ExportSingleRescue(m_selectedAED, rec, false);
                    }
                });

                mymenu.MenuItems.Add(GenerateRescue_Export);

                MenuItem DeleteRescue = new MenuItem(_localize.LocalString("factory_string_delete_rescue_from_database"));
                if (DeleteRescue == null)
                {
                    Logger.Instance.LogString("M1050. Failed creating DeleteRescue menu");
                    return;
                }
                // On click: deletes the clicked rescue, but only if the selected AED is neither
                // connected nor USB. Because && short-circuits, the confirmation box is not even
                // shown otherwise.
                DeleteRescue.Click += treeRessQueryB_Click ?? (treeRessQueryB_Click = (object o, EventArgs args) =>
                {
                    RescueRecord delrec = e.Node.Tag as RescueRecord;

                    if (!m_selectedAED.IsConnected && !m_selectedAED.IsUSB && MessageBox.Show(_localize.LocalString("localized_msg_confirm_delete_this_rescue"),
                                         _localize.LocalString("locallzed_string_Alert") + " !", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // After the deletion the rescue tree is rebuilt so the removed rescue
                        // disappears.
                        m_selectedAED.DeleteOneRescue(delrec, true);
                        UpdateRescues();
                    }
                });
             
                // The menu item is only added under these conditions, while the handler still
                // checks IsConnected and IsUSB again when clicked.
                if (AppConfig.UserLevel == Permission.FACTORY && m_selectedAED != null && m_selectedAED.ConnectedState!= AEDConnectedState.Connected)
                    mymenu.MenuItems.Add(DeleteRescue);
                mymenu.Show(treeViewRescues, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Arrow keys move the selection but raise no mouse click, so the rescue view is switched
        /// here. Nothing happens when no node is selected.
        /// </summary>
        private void treeViewRescues_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (treeViewRescues.SelectedNode != null && treeViewRescues.SelectedNode.Tag is RescueRecord)
                    ChangeToRescue(treeViewRescues.SelectedNode.Tag as RescueRecord);
            }
        }
        /// <summary>
        /// Sets the text of tabs, labels, buttons, menus and toolbar items from the current
        /// _localize strings, then lets the nested controls localize themselves. Nothing is done
        /// when _localize is null.
        /// </summary>
        private void LocalizeUIText()
        {
            if (_localize == null)
            {
                Logger.Instance.LogString("M1051. _localize not created");
                return;
            }
            // Everything is inside one try, so an exception on any line skips all later
            // assignments, including the nested controls at the end, and is only logged as M1052.
            try
            {
                tpSummary.Text = _localize.LocalString("localized_string_Summary");
                tpSelfTestHistory.Text = _localize.LocalString("localized_string_Event_Log");
                tpRescuetab.Text = _localize.LocalString("localized_string_Rescues");
                tpRescueCenter.Text = _localize.LocalString("localized_string_Rescue_Center");
                tpResWaveform.Text = _localize.LocalString("localized_string_Waveform_Events");
                tsbSaveToDB.Text = _localize.LocalString("localized_string_Save_Changes");
                tsbRescueExport.Text = _localize.LocalString("localized_string_Export");
                tpResSummary.Text = _localize.LocalString("localized_string_Summary");
                lblRescues.Text = _localize.LocalString("localized_string_Rescue_Summary");
                groupBox8.Text = _localize.LocalString("localized_string_Incident_Information");
                label48.Text = _localize.LocalString("localized_string_Incident_ID");
                label32.Text = _localize.LocalString("localized_string_Rescue_Duration");
                label49.Text = _localize.LocalString("localized_string_Date_Time");
                label30.Text = _localize.LocalString("localized_string_Number_of_Shocks");
                tpRescueConfig.Text = _localize.LocalString("localized_string_AED_Snapshot");
                tpUSBStick.Text = _localize.LocalString("localized_string_USB_Flash_Drive");
                label27.Text = _localize.LocalString("localized_string_Name");


                tpDebug.Text = _localize.LocalString("factory_string_Debug");
                buttonLoadLog.Text = _localize.LocalString("factory_string_Load_Log");
                buttonBrowseEL.Text = _localize.LocalString("localized_string_Browse");
                buttonPrevConfig.Text = _localize.LocalString("factory_string_Preview_Config_XML");
                button2.Text = _localize.LocalString("factory_string_Do_SP_UPG");
                groupBox2.Text = _localize.LocalString("factory_string_Send_Intent");
                buttonSendIntent.Text = _localize.LocalString("factory_string_Send");
                buttonGetStatus.Text = _localize.LocalString("factory_string_Get_Status");
                groupBox1.Text = _localize.LocalString("factory_string_Boot_Code_Upgrade");
                buttonBootGo.Text = _localize.LocalString("localized_string_Go");
                buttonBootBrowse.Text = _localize.LocalString("localized_string_Browse");
                button3.Text = _localize.LocalString("factory_string_Reset_Config_to_null");
                buttonConfigDebug.Text = _localize.LocalString("factory_string_Config_Debug");
                groupBox12.Text = _localize.LocalString("factory_string_Write_To_AED");
                buttonWriteGo.Text = _localize.LocalString("localized_string_Go");
                buttonDebugBrowseWrite.Text = _localize.LocalString("localized_string_Browse");
                label22.Text = _localize.LocalString("factory_string_Local_File_Path");
                label23.Text = _localize.LocalString("factory_string_File_Name_on_AED");
                groupBox11.Text = _localize.LocalString("factory_string_Read_From_AED");
                buttonReadGo.Text = _localize.LocalString("localized_string_Go");
                buttonDebugBrowseRead.Text = _localize.LocalString("localized_string_Browse");
                label21.Text = _localize.LocalString("factory_string_Destination_Folder");
                label20.Text = _localize.LocalString("factory_string_Relative_File_Name_AED");
                Temporary.Text = _localize.LocalString("factory_string_Temporary");


                label46.Text = _localize.LocalString("localized_string_Battery_Type");
                label47.Text = _localize.LocalString("localized_string_Install_Date");
                button1.Text = _localize.LocalString("localized_string_Details");

                labelUserDefIDL.Text = _localize.LocalString("UserDefID");
                labelAEDModelL.Text = _localize.LocalString("model_number");
                labelAEDSerialL.Text = _localize.LocalString("AED_Serial");
                labelNumRescuesL.Text = _localize.LocalString("localized_string_Number_Of_Rescues");
                // Built from two lookups joined by a space, for example "AED" + " " + the
                // software-version string.
                label11.Text = _localize.LocalString("AED") + " " + _localize.LocalString("localized_string_Software_Version");
                label12.Text = _localize.LocalString("factory_string_AED_Manager") + _localize.LocalString("localized_string_Software_Version");
                label14.Text = _localize.LocalString("localized_string_BATTERY_INFO");
                buttonEject.Text = _localize.LocalString("factory_string_Eject_AED");
                buttonShutdown.Text = _localize.LocalString("factory_string_Restart_AED");
                buttonClearRescues.Text = _localize.LocalString("factory_string_Clear_All_Rescues");
            
                tpFactory.Text = _localize.LocalString("factory_string_Factory");
                grpBoxReset.Text = _localize.LocalString("factory_string_Reset");
                btnClearReascues.Text = _localize.LocalString("factory_string_Clear_All_Rescues");
                btnClearEventLog.Text = _localize.LocalString("factory_string_Clear_Event_Log");
                btnClearAllData.Text = _localize.LocalString("factory_string_Clear_All_Data");
                btnSaveFactoryParams.Text = _localize.LocalString("factory_string_Save_Factory_Param");
                label1.Text = _localize.LocalString("factory_string_FACTORY_SETTINGS");
                cbDualLanguage.DisplayText = _localize.LocalString("dual_language");
                cbGlobalBehavior.DisplayText = _localize.LocalString("factory_string_Global_Behavior");
                uiCalanderControl1.DisplayText = _localize.LocalString("manufacturing_date");
                tbSerialNum.DisplayText = _localize.LocalString("localized_string_Serial_Number");
                tbModelNum.DisplayText = _localize.LocalString("localized_string_Model_Number");


                // The leading "&" makes the first letter of the localized text the menu's keyboard
                // access key.
                mnFile.Text = "&" + _localize.LocalString("localized_string_File");
                importExportWizardToolStripMenuItem.Text = _localize.LocalString("localized_string_Import");
                ToolStripImportAED.Text = _localize.LocalString("localized_string_Import_AED_data_from_file");
                FileMenuExportAED.Text = _localize.LocalString("localized_string_Export");
                ToolStripexportAED.Text = _localize.LocalString("localized_string_Selected_AED_Data_to_Single_File");
                updateAEDSoftwareToolStripMenuItem.Text = _localize.LocalString("localized_string_Update_AED_Software");
                mnExit.Text = "&" + _localize.LocalString("localized_string_Exit");
                settingsToolStripMenuItem.Text = _localize.LocalString("localized_string_Settings");
                preferencesToolStripMenuItem.Text = _localize.LocalString("localized_string_Preferences");
                generateReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Generate_Report");
                saveAEDReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Save_AED_Report");
                printAEDReportToolStripMenuItem.Text = _localize.LocalString("localized_string_Print_AED_Report");

                prepareFlashForConfigurationUpgradeToolStripMenuItem.Text = _localize.LocalString("localized_string_Prepare_Flash_Config_Upgrade");
                clearDBExitToolStripMenuItem.Text = _localize.LocalString("localized_string_Clear_AED_Manager_Database") + " & &" + _localize.LocalString("localized_string_Exit");
                helpToolStripMenuItem.Text = _localize.LocalString("localized_string_Help");
                aboutToolStripMenuItem.Text = _localize.LocalString("localized_string_About");
                tsbSave.Text = _localize.LocalString("localized_string_Save_To_AED");
                tsbUndo.Text = _localize.LocalString("localized_string_Undo_All_Changes");
                toolStripDropDownButton1.Text = _localize.LocalString("localized_string_Import");
                btnImportAED.Text = _localize.LocalString("localized_string_Import_AED_data_from_file");
                toolStripDropDownButton2.Text = _localize.LocalString("localized_string_Export");
                btnExportAED.Text = _localize.LocalString("localized_string_Selected_AED_Data_to_Single_File");
                btnUpdateSoftware.Text = _localize.LocalString("localized_string_Update_AED_Software");
                btnPrepareFlash_Config.Text = _localize.LocalString("localized_string_Prepare_USB_Flash_Drive");
                btnPrintSaveReport.Text = _localize.LocalString("localized_string_Generate_Report");
                SaveAEDReport.Text = _localize.LocalString("localized_string_Save_AED_Report");
                printAEDReport.Text = _localize.LocalString("localized_string_Print_AED_Report");
                this.Text = _localize.LocalString("factory_string_AED_Manager");
                tpResIncident.Text = _localize.LocalString("localized_string_Incident");
                viiewHelpToolStripMenuItem.Text = _localize.LocalString("localized_string_View_Help");
                // The child controls hold their own labels, so each is asked to localize itself
                // after the form's own controls.
                configControlAED.LocalizeUIText();
                configControlRescue.LocalizeUIText();
                wfDisplay.LocalizeUiText();
                eventLogAED.LocalizeUiText();
                selfTestAEDUC.LocalizeUiText();
                
                
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1052. LocalizeUIText failed: " + ex.ToString());
            }

        }
        /// <summary>
        /// Factory reset of all data on a connected and ready AED, after confirmation: clears
        /// rescues and the event log, empties the local lists, saves to disk, then shuts the AED
        /// down and refreshes the tabs.
        /// </summary>
        private void btnClearAllData_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
                return;

            // && short-circuits, so no confirmation is asked when the AED is not connected and
            // ready, and the click does nothing.
            if (m_selectedAED.IsConnectedAndReady &&  MessageBox.Show(Localize.LocalMessage("factory_string_confirm_Delete_All_Rescue_Event_Log"),
                                  Localize.LocalMessage("locallzed_string_Alert")+"!", MessageBoxButtons.YesNo) == DialogResult.Yes)

            {
               
                try
                {
                    BackgroundTaskStatusBox.WaitFor(this, () =>
                        {
                            // SaveToDisk comes last so the saved state already has the rescues and
                            // event data removed.
                            m_selectedAED.ClearAllRescues();
                            m_selectedAED.ClearAllEventLog();
                            m_selectedAED.RemoveAllRescues();

                            m_selectedAED.EventLogData.EventDataList.Clear();
                            m_selectedAED.SaveToDisk();
                        });

                    // The success message is shown once WaitFor has returned, and the AED is shut
                    // down only after it is dismissed.
                    MessageBox.Show(_localize.LocalString("factory_msg_Clear_AllData_Successful"));

                    // The view is switched to the summary tab before Shutdown and the tab refresh,
                    // so a rescue or log tab that now has no data is no longer the one shown.
                    tabMain.SelectedTab = tpSummary;
                    m_selectedAED.Shutdown();
                    UpdateTabPages();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Clear_all_data_failed","M1020"));
                    Logger.Instance.LogString("M1053. Clear All Data failed! " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Like btnClearAllData_Click, but clears only the rescues; the event log is left as is.
        /// </summary>
        private void btnClearReascues_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
                return;
            if (m_selectedAED.IsConnectedAndReady &&  MessageBox.Show(Localize.LocalMessage("localized_msg_confirm_Delete_All_Rescue"),
                             Localize.LocalMessage("locallzed_string_Alert")+"!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
              
                try
                {
                    // The rescues are removed from the AED and from the record, then saved, in
                    // that order, so the saved copy has no rescues.
                    BackgroundTaskStatusBox.WaitFor(this, () =>
                    {
                        m_selectedAED.ClearAllRescues();
                        m_selectedAED.RemoveAllRescues();
                        m_selectedAED.SaveToDisk();
                    });
                    MessageBox.Show(_localize.LocalString("factory_msg_Rescue_clear_successful"));
                    
                    tabMain.SelectedTab = tpSummary;
                    m_selectedAED.Shutdown();
                    UpdateTabPages();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Localize.LocalMessage("factory_msg_Rescue_Clear_failed","M1021"));
                    Logger.Instance.LogString("M1054. Rescue Clear failed! " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Like btnClearAllData_Click, but clears only the event log; rescues are kept.
        /// </summary>
        private void btnClearEventLog_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
                return;
            if (m_selectedAED.IsConnectedAndReady &&  MessageBox.Show(Localize.LocalMessage("factory_string_confirm_Delete_Event_Log"),
                              Localize.LocalMessage("locallzed_string_Alert") +"!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               
                try
                {
                    BackgroundTaskStatusBox.WaitFor(this, () =>
                    {
                        m_selectedAED.ClearAllEventLog();
                        // The local event list is emptied as well, so the saved copy matches the
                        // cleared log.
                        m_selectedAED.EventLogData.EventDataList.Clear();
                        m_selectedAED.SaveToDisk();
                    });
                    MessageBox.Show(_localize.LocalString("factory_msg_EventLog_Clear_Successful"));
                    
                    tabMain.SelectedTab = tpSummary;
                    m_selectedAED.Shutdown();
                    UpdateTabPages();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Localize.LocalMessage("factory_string_EventLog_Clear_failed","M1022"));
                    Logger.Instance.LogString("M1055. EventLog Clear failed! " + ex.ToString());
                }
            }
        }

        private void uiCalanderControl1_MouseDown(object sender, MouseEventArgs e)
        {

        }
        // TAB PAGE CELECTION COMMAND
        private void tabMain_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // An empty serial or model number on the factory tab makes the configuration changes
            // revert and the factory tab reload when leaving the page. A null value does not equal
            // string.Empty and so does not trigger this.
            if (tbSerialNum.TextBoxValue == string.Empty || tbModelNum.TextBoxValue == string.Empty)
            {
                configControlAED.RevertChangestoConfig();
                UpdateFacotryTab();
            }

            // Pending edits are only offered for saving when a ready AED with a drive is selected
            // and a previous AED is known; the prompt is for m_LastSelectedAED. e.Cancel is not
            // set, so the tab change always goes ahead.
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady && m_selectedAED.Drive != null && m_LastSelectedAED != null)
            {

                SaveOrDiscardChanges_Navigation(m_LastSelectedAED);
            }
        }

        /// <summary>
        /// Lets the user pick a drive, then opens a modal form holding a new ConfigControl filled
        /// from the bundled Resources\CONFIG.ADX, with the AED ID and USB-prep UI hidden and the
        /// chosen drive set as the flash target.
        /// </summary>
        private void btnPrepareFlash_Config_Click(object sender, EventArgs e)
        {
            if (m_selectedAED == null)
                return;

            SelectDrive newForm = new SelectDrive();
            if (newForm == null)
            {
                Logger.Instance.LogString("M1056. Failed creating SelectDrive");
            }
            // OK with no drive selected does nothing; any other dialog result shows the "select
            // drive" message.
            if (newForm.ShowDialog() == DialogResult.OK)
            {
                if (newForm.SelectedDrive != null)
                {
                    try
                    {
                        System.IO.DriveInfo tempDrive = newForm.SelectedDrive;
                        Form MyForm1 = new Form();
                        ConfigControl configcontrol123 = new ConfigControl();
                        configcontrol123.LocalizeUIText();
                        // LoadConfig returns null when the file is missing or fails to load, and
                        // that null is assigned as is.
                        configcontrol123.AEDConfigData = LoadConfig("Resources\\CONFIG.ADX");
                        configcontrol123.HideAedID();
                        // UpdateState runs after the configuration data is set, and the flash
                        // target is given after the USB-prep UI is hidden.
                        configcontrol123.UpdateState();
                        configcontrol123.EnablePrepareFlash = true;

                        configcontrol123.HideUsbPrepUI();
                        configcontrol123.PrepFlashDriveInfo = tempDrive;

                        MyForm1.Controls.Add(configcontrol123);
                        MyForm1.AutoScroll = true;
                        MyForm1.AutoSize = true;
                        MyForm1.Dock = DockStyle.Fill;
                        // Modal, so this handler only returns when the user closes the
                        // configuration form.
                        MyForm1.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        // Errors while building or showing the form are only logged, as M1057; the
                        // user sees no message.
                        Logger.Instance.LogString("M1057. Prepare flash config failed. " + ex.ToString());
                    }
                }
            }
            else
            {
                MessageBox.Show(Localize.LocalMessage("localized_string_Select_Drive"));
            }
            
        }

        /// <summary>
        /// Loads and validates a configuration file whose path is relative to the folder of the
        /// running assembly. Returns null when the file does not exist or when loading or
        /// validation throws.
        /// </summary>
        public AEDConfigurationData LoadConfig(string filePathConfig)
        {
            AEDConfigurationData data = null;
            string file = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\" + filePathConfig;
            // CodeBase is a URI. After GetDirectoryName it starts with "file:\" ("file:/" under
            // Mono); "file:" and any "\" after it are removed to get a local path. For example,
            // "file:\C:\App\Resources\CONFIG.ADX" becomes "C:\App\Resources\CONFIG.ADX".
            file = file.Remove(0, 5).TrimStart('\\');
            // A missing file is only logged, as M1059, and gives null.
            if (!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
            {
                try
                {
                    data = DataConverter.ToAEDConfig(file);
                    // Validation gets data by ref and so may replace the converted object before
                    // it is returned.
                    DataConverter.ValidateAedConfigData(ref data);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1058. Failed loading config. " + ex.ToString());
                }
            }
            else
            {
                Logger.Instance.LogString("M1059. Invalid file path. ");
            }
            return data;
        }

        /// <summary>
        /// Returns true when a language is already stored. When the stored value is "Not-Set", it
        /// saves the current culture name (for example "en-US"), commits it, opens the preferences
        /// form modally and returns false, even if that dialog or the saving throws.
        /// </summary>
        public bool CheckLanguageSetting()
        {

            if (AppConfig.Preferences.Lang == "Not-Set")
            {
                try
                {
                    string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
                    // The culture is stored before the dialog opens, so the "Not-Set" value is
                    // gone even if the user closes the dialog without choosing.
                    AppConfig.Preferences.Lang = cultureName;
                    AppConfig.Preferences.CommitConfigToDisk();
                    PrefForm form = new PrefForm(this);
                    form.ShowDialog((IWin32Window)this);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogString("M1060. Failed setting language. " + ex.ToString());
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Factory-only and only from the summary tab of a connected, ready AED: shows the generate
        /// form over the AED's current configuration data, then asks the configuration control to
        /// produce the config ADX once that modal form closes.
        /// </summary>
        private void btnGenerateConfigADX_Click(object sender, EventArgs e)
        {
            if (m_selectedAED != null && m_selectedAED.IsConnectedAndReady && tabMain.SelectedTab == tpSummary && AppConfig.UserLevel == Permission.FACTORY)
            {
                try
                {
                    GenerateConfigForm newform = new GenerateConfigForm(m_selectedAED.Configuration.Data);
                    newform.UpdateState();
                    newform.ShowDialog();
                    configControlAED.GenerateConfigADX();
                }
                catch (Exception ex)
                {
                    // Failures are only logged, as M1061, without a message to the user.
                    Logger.Instance.LogString("M1061. Failed generating configADX. " + ex.ToString());
                }
            }
        }

        private void btnUpdateSoftware_Click(object sender, EventArgs e)
        {
            // This button only shows a localized message and changes nothing.
            MessageBox.Show(_localize.LocalString("localized_msg_Insert_Upgrade_CD"));
        }

        /// <summary>
        /// Shows factory tools only to factory users, and configuration editing, flash preparation
        /// and software update only to factory and administrator users. Every other level gets all
        /// of these hidden or disabled.
        /// </summary>
        private void CustomizeUiPerUserLevel()
        {
            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                btnGenerateConfigADX.Visible = true;
                btnExtractRawData.Visible = true;
                toolFactoryProgram.Visible = true;
                toolFactoryProgram.Enabled = true;
            }
            else
            {
                btnGenerateConfigADX.Visible = false;
                btnExtractRawData.Visible = false;
                toolFactoryProgram.Visible = false;
                toolFactoryProgram.Enabled = false;		
            }

            // Factory users pass both checks, so they see the factory tools and the administrator
            // tools.
            if (AppConfig.UserLevel == Permission.FACTORY || AppConfig.UserLevel == Permission.ADMINISTRATOR)
            {
                btnPrepareFlash_Config.Visible = true;
                btnUpdateSoftware.Visible = true;
                tsbSave.Visible = true;
                tsbUndo.Visible = true;
                toolStripSeparator1.Visible = true;//Customize tool strip menu
                toolStripSeparator2.Visible = true;
                toolStripSeparator5.Visible = true;
                prepareFlashForConfigurationUpgradeToolStripMenuItem.Enabled = true;
            }
            else
            {
                btnGenerateConfigADX.Visible = false;
                btnPrepareFlash_Config.Visible = false;
                // toolStripSeparator4 is hidden for other users but never set for factory or
                // administrator users, so for them it keeps whatever visibility it already had.
                toolStripSeparator4.Visible = false;
                btnUpdateSoftware.Visible = false;
                tsbSave.Visible = false;
                tsbUndo.Visible = false;
                toolStripSeparator1.Visible = false;
                toolStripSeparator2.Visible = false;
                toolStripSeparator5.Visible = false;
                prepareFlashForConfigurationUpgradeToolStripMenuItem.Enabled = false;
            }
        }


        #endregion

    }



}
