/*
 * Edits the application's language and export-path preferences in a dialog, and hides or shows
 * some of them by the current user level. The constructor binds the language combo to culture
 * names and loads the saved paths. Edits call CheckDirty, which enables Apply when IsDirty finds a
 * difference. Apply and OK write the values back to AppConfig.Preferences, save them to disk, and
 * switch the localizer's language when it changed. On Load, CustomizeUiPerUser adjusts controls
 * for the user level before LocalizeForm replaces the designer captions with translated strings.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AEDManager;
using System.Collections.Generic;

namespace AEDManager
{
    public partial class PrefForm : Form
    {
        private frmMain parent;
        private List<LocalizedDisplayItem> languagesList;
        private List<LocalizedDisplayItem> sortList;
        private Localize _localize;
        
        /// <summary>
        /// CheckLanguageSupport runs first, so the stored language is settled before the combo box
        /// selects it from AppConfig.Preferences.Lang.
        /// </summary>
        public PrefForm(frmMain form)
        {
            // Detect if language not set yet
            if (form.language_not_set)
            {
                CheckLanguageSupport();
            }
            this._localize = new Localize(this);
            languagesList = new List<LocalizedDisplayItem>();
            foreach (CultureInfo culture in _localize.SupportedLanguages)
            {
                // Culture name is the stored value and native name is shown. Because ValueMember
                // is InternalValue, SelectedValue is the culture-name string that IsDirty and
                // Apply cast to string.
                languagesList.Add(new LocalizedDisplayItem(culture.Name, culture.NativeName));
            }

            sortList = new List<LocalizedDisplayItem>();
            foreach (AppPreferences.AEDSortParam param in Enum.GetValues(typeof(AppPreferences.AEDSortParam)))
            {
                sortList.Add(new LocalizedDisplayItem(param, param.ToString()));
            }      
            
            this.parent = form;
            // Controls exist only after this call, so every assignment to them must come after it.
            InitializeComponent();

            this.textBoxExportPath.Text = AppConfig.Preferences.ExportPath;
            this.txtFacProgPath.Text = AppConfig.Preferences.FactoryprogrammingPath;

            this.comboBoxlang.DisplayMember = "DisplayString";
            this.comboBoxlang.ValueMember = "InternalValue";
            // DisplayMember and ValueMember are set before DataSource so the binding uses them.
            this.comboBoxlang.DataSource = languagesList;
            this.comboBoxlang.SelectedValue = AppConfig.Preferences.Lang;
            this.labelEditLevel.Text = AppConfig.UserLevel.ToString();
            // Only the USER level can press the admin button.
            this.buttonAdmin.Enabled = AppConfig.UserLevel == Permission.USER;
            // Sets the initial state of the Apply button from the loaded values.
            this.CheckDirty();
        }

        private bool IsDirty()
        {
            // True when the selected culture differs from the current UI culture, or when no
            // export path is saved yet, or when the typed path differs from the saved one. With no
            // saved path, Apply stays enabled after every edit. The factory path is not compared
            // here.
            return CultureInfo.CurrentUICulture.Name != (string)comboBoxlang.SelectedValue
                   || String.IsNullOrEmpty(AppConfig.Preferences.ExportPath) || AppConfig.Preferences.ExportPath != textBoxExportPath.Text;
        }

        private void CheckDirty()
        {
            this.buttonApply.Enabled = IsDirty();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            this.Apply();
            this.CheckDirty();
        }

        private void Apply()
        {
            // Sort order is always set to Serial here, whatever is chosen in the form.
            AppConfig.Preferences.SortAEDBy = AppPreferences.AEDSortParam.Serial;

            AppConfig.Preferences.ExportPath = textBoxExportPath.Text;
            AppConfig.Preferences.FactoryprogrammingPath = txtFacProgPath.Text;
            AppConfig.Preferences.Lang = comboBoxlang.SelectedValue.ToString();
            // Preferences are saved before the language switch below, so the new Lang is on disk
            // even if switching fails.
            AppConfig.Preferences.CommitConfigToDisk();
            // Check for language change
            if (_localize.GetCurrentLang() != (string)comboBoxlang.SelectedValue)
            {
                _localize.SetCurrentLang((string)comboBoxlang.SelectedValue);
                MessageBox.Show(Localize.LocalMessage("localized_msg_Language_Changed"));
                // Focus comes back to this dialog after the message box closes.
                Focus();
            }
        }
  
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OK applies first, then closes with OK. Cancel closes through the designer's
            // DialogResult.Cancel and saves nothing.
            this.Apply();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        private void comboBoxECGRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        private void comboBoxPuckRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        private void comboBoxlang_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        private void comboBox2UserLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        private void buttonAdmin_Click(object sender, EventArgs e)
        {
           
        }

        private void comboBoxSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The chosen folder reaches the text box, and its TextChanged handler runs CheckDirty.
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxExportPath.Text = fd.SelectedPath;
            }
        }

        private void textBoxExportPath_TextChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        private void checkBoxUseDB_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckDirty();
        }

        /// <summary>
        /// Replaces the designer captions with translated strings. Called from Load after
        /// CustomizeUiPerUser.
        /// </summary>
        private void LocalizeForm()
        {
            this.buttonOK.Text = this._localize.LocalString("localized_string_OK");
            this.buttonCancel.Text = this._localize.LocalString("localized_string_Cancel");
            this.buttonApply.Text = this._localize.LocalString("localized_string_Apply");
            // Tab 1 - General
            this.tpGeneral.Text = this._localize.LocalString("localized_string_General");
            this.groupBox1.Text = _localize.LocalString("localized_string_User_Level");
            this.buttonAdmin.Text = _localize.LocalString("localized_string_Administrator");
            this.groupBoxlang.Text = _localize.LocalString("localized_string_Language");
            // Tab 2 -Export
            this.tpExport.Text = _localize.LocalString("localized_string_Export");
            this.groupBox2.Text = _localize.LocalString("localized_string_Auto_Export_Path");
            this.label1.Text = _localize.LocalString("localized_msg_Leave_Blank_Disable_DefPath");
            this.buttonBrowse.Text = _localize.LocalString("localized_string_Browse");
            // Form text
            Text = _localize.LocalString("localized_string_Preferences");
            // Password
            this.groupBox3.Text = _localize.LocalString("localized_string_Password");
            this.btnChangePassword.Text = _localize.LocalString("localized_string_Change_Password");
        }

        private void PrefForm_Load(object sender, EventArgs e)
        {
            CustomizeUiPerUser();
            LocalizeForm();
        }

        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            // Shown modally. The flag false is passed to SetIntialPassword before display.
            SetPassword setpass = new SetPassword();
            setpass.SetIntialPassword(false);
            setpass.ShowDialog();
        }

        /// <summary>
        /// Resolves the stored language to a supported one. An unsupported language falls back to
        /// "en-US", and a supported one that differs replaces the stored value. The stored value is
        /// saved to disk only when it changes; when it already matches, nothing is saved.
        /// </summary>
        private void CheckLanguageSupport()
        {
            // Determine what language AED Manager should use
            string curLang = Localize.GetSupportedLang(AppConfig.Preferences.Lang);

            // If Current language is not supported, show a message and switch to default English
            if (curLang == "")
            {
                System.Windows.Forms.MessageBox.Show("AED Manager does not support current system lanuguage. \r\nPlease choose a language in the following dialog");
                AppConfig.Preferences.Lang = "en-US";
                AppConfig.Preferences.CommitConfigToDisk();
            }
            // If Current language is supported, switch to supported language if it has changed
            else if (curLang != AppConfig.Preferences.Lang)
            {
                AppConfig.Preferences.Lang = curLang;
                AppConfig.Preferences.CommitConfigToDisk();
            }
        }

        /// <summary>
        /// Based on current user level (Administrator, Factory) this method changes
        /// the user interface to create a self explanitory and easy interface for each 
        /// user type
        /// </summary>
        private void CustomizeUiPerUser()
        {
            // Only administrators can change the password.
            if (AppConfig.UserLevel == Permission.ADMINISTRATOR)
            {
                btnChangePassword.Enabled = true;
            }
            else
            {
                btnChangePassword.Enabled = false;
            }

            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                txtFacProgPath.Visible = true;
                btnFacProgPath.Visible = true;
                gpBoxFacProgPath.Visible = true;
                comboBoxlang.Enabled = false;
                // The factory level loses the whole General tab, and its language combo is
                // disabled. The factory path controls that the designer hides are shown instead.
                tabControl.Controls.Remove(tpGeneral);
            }
            else
            {
                txtFacProgPath.Visible = false;
                btnFacProgPath.Visible = false;
                gpBoxFacProgPath.Visible = false;
                comboBoxlang.Enabled = true;

            }
         }

        private void btnFacProgPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                this.txtFacProgPath.Text = fd.SelectedPath;
            }
            // The factory path is not part of IsDirty, so this call reflects only the language and
            // export-path state.
            CheckDirty();
        }
    }
 
    /// <summary>
    /// Binding row for combo boxes. InternalValue holds the value written back to preferences, and
    /// DisplayString is the text shown.
    /// </summary>
    public class LocalizedDisplayItem
    {
        public object InternalValue {get;set;}
        public string DisplayString {get;set;}

        public LocalizedDisplayItem(object value, string displayString)
        {
            this.InternalValue = value;
            this.DisplayString = displayString;
        }
    }
}
