using System;
using System.IO;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Sets the administrator password. The hash from Utility.Encrypt_Password is written as the
    /// first string of AEDManager.BIN, which SplashForm reads back for the administrator login.
    /// Changing an existing password asks for the current one first.
    /// </summary>
    public partial class SetPassword : Form
    {
        private bool _initial;

        public SetPassword()
        {
            InitializeComponent();
            labelCurrent.Text = Localize.LocalMessage("localized_string_Current_Password");
            labelNew.Text = Localize.LocalMessage("localized_string_Password");
            labelConfirm.Text = Localize.LocalMessage("localized_string_Confirm_Password");
            buttonOK.Text = Localize.LocalMessage("localized_string_OK");
            buttonCancel.Text = Localize.LocalMessage("localized_string_Cancel");
        }

        /// <summary>
        /// With true there is no password yet, so the current password is not asked for.
        /// </summary>
        public void SetIntialPassword(bool initial)
        {
            _initial = initial;
            labelCurrent.Visible = !initial;
            textBoxCurrent.Visible = !initial;
            this.Text = Localize.LocalMessage(initial ? "localized_string_Password" : "localized_string_Change_Password");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(Globals.AppDataDirectory.FullName, "AEDManager.BIN");
            if (!_initial)
            {
                string oldPass;
                using (BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open)))
                {
                    oldPass = reader.ReadString();
                }
                if (Utility.Encrypt_Password(textBoxCurrent.Text) != oldPass)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Password"));
                    return;
                }
            }
            // The splash refuses an empty password, so one is never stored.
            if (textBoxNew.Text == "")
            {
                MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Password"));
                return;
            }
            if (textBoxNew.Text != textBoxConfirm.Text)
            {
                MessageBox.Show(Localize.LocalMessage("localized_msg_Passwords_Do_Not_Match"));
                return;
            }
            using (BinaryWriter writer = new BinaryWriter(new FileStream(path, FileMode.Create)))
            {
                writer.Write(Utility.Encrypt_Password(textBoxNew.Text));
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
