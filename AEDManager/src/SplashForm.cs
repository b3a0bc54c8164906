/*
 * Serves as the startup window while the main form loads hidden. The loader reports progress
 * through UpdatePercentage, which may be called from another thread. Once it reaches 100, Continue
 * is enabled and the paint handler shows a done message. The user picks normal or administrator
 * access; administrator access needs a password that, after Utility.Encrypt_Password, must match a
 * string stored in AEDManager.BIN. LoadfrmMain then applies the chosen level to the main form and
 * shows it. At factory level, the access choices are hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class SplashForm : Form
    {
        int percent;
        frmMain parent;
        Localize _localize;

        public SplashForm(frmMain parent)
        {
            // The main form stays hidden until LoadfrmMain makes it visible.
            parent.Visible = false;

            InitializeComponent();
            _localize = new Localize(this);

            this.parent = parent;

            UpdatePercentage(0);

            radioButtonReadOnly.Checked = false;
            radioButtonAdmin.Checked = false;

            if (AppConfig.UserLevel == Permission.FACTORY)
            {
                radioButtonReadOnly.Visible = false;
                radioButtonAdmin.Visible = false;
                this.textBoxPass.Visible = false;
                this.labelPass.Visible = false;
            }

        }

        public void UpdatePercentage(int percent)
        {
            // Calls from a non-UI thread are handed to the UI thread. Invoke waits for the update
            // to finish before returning.
            if (InvokeRequired) { Invoke(new MethodInvoker( () => { UpdatePercentage(percent); })); return; }
            this.percent = percent;
            // Cancel becomes usable from the first progress report on, including the 0 reported by
            // the constructor.
            btnCancel.Enabled = true;
            if (percent == 100)
            {
                buttonContinue.Enabled = true;
                btnCancel.Enabled = true;
                
                buttonContinue.Text = _localize.LocalString("localized_string_Continue");
            }
            else
            {
                buttonContinue.Enabled = false;
                buttonContinue.Text = _localize.LocalString("localized_string_Continue");
            }
            // Refresh repaints the form right away, so the progress text updates even while the UI
            // thread is busy.
            this.Refresh();
        }

        private void SplashForm_Paint(object sender, PaintEventArgs e)
        {
            // For example, at 45 this reads as the localized "loading" text followed by " 45%".
            string text = _localize.LocalString("localized_string_loading") + " " + percent + "%";
            if (percent == 100)
                text = _localize.LocalString("localized_string_Done");

            Font font = new Font("Arial", 10);
            SizeF siz = e.Graphics.MeasureString(text, font);
            Color fontColor = Color.FromArgb(94, 93, 96);

            // The text is drawn at the left edge with its bottom aligned to the bottom of the clip
            // rectangle.
            e.Graphics.DrawString(text, font, new SolidBrush(fontColor), 0, e.ClipRectangle.Height - siz.Height);
            
        }

        private void radioButtonReadOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonReadOnly.Checked)
            {
                this.textBoxPass.Visible = false;
                this.labelPass.Visible = false;
            }
        }

        private void radioButtonAdmin_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAdmin.Checked)
            {
                textBoxPass.Enabled = true;
                this.textBoxPass.Visible = true;
                this.labelPass.Visible = true;
            }
        }

        private void buttonContinue_Click(object sender, EventArgs e)
        {
            // An empty administrator password is rejected before the stored password file is
            // opened.
            if ((radioButtonAdmin.Checked && this.textBoxPass.Text == ""))
            {
                MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Password"));
                return;

            }
            else if (radioButtonAdmin.Checked && this.textBoxPass.Text != "")
            {

                string newPass;
                try
                {
                    // BinaryReader.ReadString expects a string prefixed by its length, so the file
                    // must have been written with BinaryWriter.Write(string).
                    System.IO.FileStream file = new System.IO.FileStream(System.IO.Path.Combine(Globals.AppDataDirectory.FullName, "AEDManager.BIN"), System.IO.FileMode.Open);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(file);
                    newPass = reader.ReadString();
                    reader.Close();
                }
                catch (Exception err)
                {
                    // If the file is missing or unreadable, administrator access is refused and
                    // the form stays open.
                    MessageBox.Show(Localize.LocalMessage("locallzed_msg_Restricted_Privileges"));
                    return;
                }


                if (Utility.Encrypt_Password(this.textBoxPass.Text) != newPass)
                {
                    MessageBox.Show(Localize.LocalMessage("localized_string_Invalid_Password"));
                    return;
                }
                else
                {
                    this.Close();
                }
                // Close does not end this handler, so the user level is still set, and the main
                // form loads after the splash form closes.
                AppConfig.UserLevel = Permission.ADMINISTRATOR;
            }
            else if (radioButtonReadOnly.Checked)
            {
                this.Close();

                AppConfig.UserLevel = Permission.USER;
            }

            this.buttonContinue.Enabled = false;
            // The button is disabled and relabelled before LoadfrmMain runs on the UI thread, so
            // it cannot be clicked again meanwhile.
            this.buttonContinue.Text = Localize.LocalMessage("localized_string_loading");



            LoadfrmMain();
           



   
        }

        private void LoadfrmMain()
        {

            // Form.Opacity treats values above 1 as fully opaque.
            parent.Opacity = 100;
            // The order matters here. The user level must already be set when EditLevelChanged
            // runs, and loading finishes before the form becomes visible.
            parent.EditLevelChanged();


            
            parent.FinishLoading();
          
          

            parent.Visible = true;
            parent.Focus();
        }

        void LocalizeUiText()
        {
            labelPass.Text = _localize.LocalString("localized_string_Password");
            radioButtonAdmin.Text = _localize.LocalString("localized_string_Administrator");
            buttonContinue.Text = _localize.LocalString("localized_string_Continue");
            radioButtonReadOnly.Text = _localize.LocalString("localized_string_Normal_User");
            btnCancel.Text = _localize.LocalString("localized_string_Cancel");
        }

        private void textBoxPass_TextChanged(object sender, EventArgs e)
        {

        }

        private void SplashForm_Load(object sender, EventArgs e)
        {
            LocalizeUiText();
        }

        private void textBoxPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts like Continue, but only after loading has reached 100, matching when
                // the button is enabled.
                if (percent == 100)
                {
                    buttonContinue_Click(buttonContinue, EventArgs.Empty);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The main form is closed first, then the splash form, and then the application exits.
            parent.Close();

            this.Close();
            Application.Exit();
        }

     
     
    }
}
