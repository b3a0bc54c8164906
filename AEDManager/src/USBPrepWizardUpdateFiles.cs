/*
 * A wizard page with three file pickers, for a manifest, a firmware image and a language pack.
 * Choosing a manifest reads it, and where the firmware and language pack files it names exist in
 * the manifest's folder, those pickers are filled in. The pickers are public so the wizard can
 * read the chosen paths.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace AEDManager
{
    public class USBPrepWizardUpdateFiles : WizardPage
    {
        public TextBoxBrowseCombo comboManifest;
        public TextBoxBrowseCombo comboFirmware;
        public TextBoxBrowseCombo comboLangPack;
                
        public USBPrepWizardUpdateFiles()
        {
            this.BackVisible= true;
            this.NextVisible = true;

            WizardContent wc = new WizardContent();
            wc.Title = "Please specify the locations of the update files";            

            // Manifest file
           
            Label labelManifest = new Label();
            labelManifest.Text = "Manifest File:";
            wc.AddControl(labelManifest);

            comboManifest = new TextBoxBrowseCombo("Manifest Files (*.ADX)|*.ADX");
            wc.AddControl(comboManifest);
            // Only the manifest picker has a handler; firmware and language pack choices are taken
            // as given.
            comboManifest.FileSelected += new EventHandler(comboManifest_FileSelected);

            Label labelFirmware = new Label();
            labelFirmware.Text = "Firmware File:";


            // Firmware file
            wc.AddControl(labelFirmware);
            comboFirmware = new TextBoxBrowseCombo("Binary Files (*.BIN)|*.BIN");
            wc.AddControl(comboFirmware);

            Label labelLangPack = new Label();
            labelLangPack.Text = "Language Pack File:";

            // LangPack
           
            wc.AddControl(labelLangPack);
            comboLangPack = new TextBoxBrowseCombo("Binary Files (*.BIN)|*.BIN");
            wc.AddControl(comboLangPack);

            wc.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(wc);
        }


        private void comboManifest_FileSelected(object sender, EventArgs e)
        {
            FileInfo fiManifest = new FileInfo(comboManifest.FileName);
            // A path that does not exist does nothing, and the other pickers are left as they
            // were.
            if (fiManifest.Exists)
            {
                try
                {
                    InputXMLDocument xmlDoc = new InputXMLDocument(fiManifest.FullName);

                    // try to auto-specify the firmware
                    FileInfo fiFirmware = new FileInfo(Path.Combine(fiManifest.Directory.FullName, xmlDoc.FirmwareFileNameForUpgrade()));
                    // If the named firmware file is absent, the firmware picker is left unchanged
                    // rather than cleared.
                    if (fiFirmware.Exists)
                    {
                        comboFirmware.FileName = fiFirmware.FullName;
                    }

                    // try to auto-specify the lang pack
                    FileInfo fiLangPack = new FileInfo(Path.Combine(fiManifest.Directory.FullName, xmlDoc.PromptFileNameForUpgrade()));
                    if (fiLangPack.Exists)
                    {
                        comboLangPack.FileName = fiLangPack.FullName;
                    }
                }
                catch (Exception exc)
                {
                    // Any failure reading the manifest or resolving the names is shown and logged,
                    // and the manifest path is cleared. A firmware path already filled before the
                    // failure stays in place.
                    MessageBox.Show(Localize.LocalMessage("localized_string_error", "M1204") + " " + exc.ToString());
                    Logger.Instance.LogString("Error reading manifest file. Please choose a valid manifest file. Exception: " + exc.ToString());
                    comboManifest.FileName = string.Empty;
                }
            }
        }
    }
}
