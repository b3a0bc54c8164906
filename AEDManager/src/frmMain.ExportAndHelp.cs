/*
 * Main-form handlers that export rescue data, open the help document and show progress in the
 * status strip. The raw-data export writes a selected rescue's ECG samples to a text file on a
 * background task, adding puck channels as columns wherever they reach the same index. The
 * single-rescue export builds a suggested .gz name from the rescue's stored zip path, writes XML
 * through AEDStore and then compresses it. UpdateStatusBar returns the previous strip color so a
 * caller can restore it when its work ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using AEDManagerCore;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Management;
using Ionic.Zip;

namespace AEDManager
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Nothing is written unless the rescue holds more than one ECG sample; with zero or one
        /// sample the click ends silently.
        /// </summary>
        private void btnExtractRawData_Click(object sender, EventArgs e)
        {
            if (m_selectedRescue != null)
            {
                ECGData ecg = m_selectedRescue.Data.ECGData;
                PuckData puck = m_selectedRescue.Data.PuckData;
                if ((ecg.NumSamples > 1))
                {
                    MethodInvoker del = null;
                    
                    SaveFileDialog fd = new SaveFileDialog();
                    fd.DefaultExt = ".txt";
                    fd.Filter = "(*.txt)|*.txt";
                    fd.FileName = m_selectedRescue.Data.Incident.IncidentID + ".txt";
                    if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (del == null)
                        {
                            // The delegate captures fd, ecg and puck, so the background task
                            // writes to the path the user chose.
                            del = delegate() {
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(fd.FileName);
                                sw.WriteLine("Rescue ID: " + m_selectedRescue.Data.Incident.IncidentID);
                                sw.WriteLine(" ");
                                sw.WriteLine("ECG     PUCK     Ax     Ay     Az     Impedence");
                                sw.WriteLine(" ");
                                // Samples equal to -1 get no row, so the file can have fewer rows
                                // than the ECG has samples.
                                for (int i = 0; (i < ecg.Data2.Count<short>()); i++)
                                {
                                    if (((ecg.Data2 != null) 
                                                && (ecg.Data2[i] != -1)))
                                    {
                                        // For example, with 1000 ECG samples and 600 accelerometer
                                        // samples, rows 0 to 599 get six columns, and later rows
                                        // get two or one depending on the length of puck.Data2.
                                        if ((i < ecg.Data2.Length && (puck.AxData2 != null) 
                                                    && (i  < puck.AxData2.Length)))
                                        {
                                            sw.WriteLine((ecg.Data2[i] + "    " 
                                                            + (puck.Data2[i] + ("    " 
                                                            + (puck.AxData2[i] + ("    " 
                                                            + (puck.AyData2[i] + ("    " 
                                                            + (puck.AzData2[i] + ("    " + puck.ImpedenceData2[i]))))))))));
                                        }  
                                        else if ((i < ecg.Data2.Length && (i < puck.Data2.Length))) 
                                        {
                                            // Two columns when only the main puck channel still
                                            // covers this index.
                                            sw.WriteLine((ecg.Data2[i] + ("    " + puck.Data2[i])));
                                        }
                                        else
                                        {
                                            // The ECG value alone once both puck arrays end before
                                            // this index.
                                            sw.WriteLine(ecg.Data2[i]);
                                        }
                                    }
                                }
                                // Closing flushes the buffered rows to disk.
                                sw.Close();
                                sw.Dispose();
                            };
                        }
                        
                        // The Done message appears only after WaitFor returns.
                        BackgroundTaskStatusBox.WaitFor(this, del);
                        System.Windows.Forms.MessageBox.Show(_localize.LocalString("localized_string_Done"));

                    }
                }
            }  
            else
            {
                // Reached only when no rescue is selected, not when the sample count is too low.
                System.Windows.Forms.MessageBox.Show(_localize.LocalString("factory_msg_Please_select_a_resuce"));
            }
        }

        /// <summary>
        /// Does nothing while the language preference is still "Not-Set".
        /// </summary>
        private void viiewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AppConfig.Preferences.Lang == "Not-Set") { return; }
            // For example, with the executable in C:\App and Lang "en", this holds
            // "file:\C:\App\en" and ends as "C:\App\en" after the next line.
            string langFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + AppConfig.Preferences.Lang;
            // CodeBase returns a URI, and GetDirectoryName leaves it as "file:\" plus the path.
            // Removing "file:" and any "\" after it leaves a plain local path.
            langFolder = langFolder.Remove(0, 5).TrimStart('\\'); // remove the file:\\ prefix

            // Getfile rescans the folder on each call, and the same first matching file is opened.
            if( Getfile( langFolder ) != null)     {
                // Mono hands no document to the desktop's opener, so on Linux xdg-open is started
                // with it.
                if (Environment.OSVersion.Platform == PlatformID.Unix) { Process.Start("xdg-open", "\"" + Getfile(langFolder).FullName + "\""); }
                else { Process.Start( Getfile(langFolder).FullName); }
            }       
        }

        /// <summary>
        /// Returns the first file in the folder whose name contains the language code, or null
        /// after logging when the folder does not exist. GetFiles order decides which match wins.
        /// </summary>
        private FileInfo Getfile(string filePath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo( filePath);
            if (String.IsNullOrEmpty(filePath) || dirInfo == null || !dirInfo.Exists)
            {
                Logger.Instance.LogString("M1063. Invalid file path");
                return null;
            }

            foreach (FileInfo file in dirInfo.GetFiles())
            {
                if( file.Name.Contains(AppConfig.Preferences.Lang ))
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the factory programming dialog modally; any failure while loading or showing it is
        /// only logged.
        /// </summary>
        private void toolFactoryProgram_Click(object sender, EventArgs e)
        {
            try
            {
                FacrotyProg dlg = new FacrotyProg();
                dlg.LoadFactProgrammingDlg();
				dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogString("M1062. Factory Program failed. " +ex.ToString());
            }
        }


        /// <summary>
        /// For example, ExportSingleRescue sets the busy color and gets back the old color X, then
        /// calls again with "" and X. That call restores X, or resets to the default color if X was
        /// already the busy color.
        /// </summary>
        private Color UpdateStatusBar(string msg, Color color)
        {
            Color safeReturnColor = statusStrip1.BackColor;
            if ((statusStrip1.BackColor == color) && String.IsNullOrEmpty(msg))
            {
                statusStrip1.BackColor = Control.DefaultBackColor;
            }
            else { statusStrip1.BackColor = color; }
            toolStripStatusLabel1.Text = msg;
            // Repaints at once so the message shows before long work on the UI thread.
            Refresh();
            return safeReturnColor;
        }

        /// <summary>
        /// Returns null, after logging, when there is no backing store.
        /// </summary>
        AED GetConnectedAED()
        {
            if (backingStore == null)
            {
                Logger.Instance.LogString("M1064. invalid backingStore");
                return null;
            }
            
            return backingStore.GetConnectedAED();
        }

        /// <summary>
        /// Each failure path shows a message and logs a code, so the user is told why nothing was
        /// written.
        /// </summary>
        private void ExportSingleRescue(AED aed, RescueRecord res, bool includePatInfo)
        {
            if (aed == null || res == null || backingStore == null)
            {
                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Export_unsuccessful"));
                Logger.Instance.LogString("M1065. ExportSingleRescue, invalid aed/rescue record");
                return;
            }
            AedRecord aedRec = backingStore.FindAedRec(aed);
            string filePath = res.GetPath();
            // Paths shorter than five characters are rejected because the next step removes four
            // characters for the extension.
            if (string.IsNullOrEmpty(filePath) || filePath.Length < 5)
            {
                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file"));
                Logger.Instance.LogString("M1066. ExportThisRescue, invalid rescue path");
                return;
            }
            // strip the ".zip"
            filePath = filePath.Remove(filePath.Length - 4, 4);

            SaveFileDialog sfd = new SaveFileDialog();
            if (sfd == null)
            {
                Logger.Instance.LogString("M1067. Failed creating SaveFileDialog");
                return;
            }
            sfd.DefaultExt = "gz";
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // For example, a stored path ending in R123.zip suggests R123.gz in the same folder.
            sfd.FileName = filePath + ".gz";
            sfd.Filter = Localize.LocalMessage("localized_string_All_Files") + " (*.gz)|*.gz";
            // The busy status is set before the dialog opens and is restored at the end, even if
            // the user cancels or the export throws.
            Color sbColor = UpdateStatusBar(_localize.LocalString("localized_msg_Operation_In_Progress"), m_colorBusy);
            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen "R123.gz" becomes "R123.xml". The XML is written there, and the
                    // zip helper is then given its full path and bare name.
                    FileInfo fi = new FileInfo(sfd.FileName.Replace(".gz", ".xml"));
                    AEDStore.ExportSingleRescue(aedRec, fi, res, includePatInfo);
                    Utility.ZipExportedFile(fi.FullName, fi.Name);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the dialog, the XML export and the compression step alike.
                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Export_unsuccessful"));
                Logger.Instance.LogString("M1068. ExportSingleRescue failed" + ex.ToString());
            }
            UpdateStatusBar("", sbColor);
        }

        /// <summary>
        /// Frees the designer-created components only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
