/*
 * A labeled text box, with an optional help button, that shows and edits one model field held in
 * _data. UpdateState copies the field into the box. Every change of the box text runs back through
 * textBox_TextChanged, which writes the model, checks XMLFieldString values, and raises
 * uiTxtBoxTextChanged when the box is editable. The text "NULL" stands for an undefined value of a
 * nullable field in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace AEDManager
{
    public partial class UIConfigTextBoxControl : UIConfigUserControl, UIConfigSetting
    {
        public string DisplayText
        {
            get
            {
                return this.label.Text;
            }
            set
            {
                this.label.Text = value;
            }
        }

        public System.Drawing.Size DisplayTextSize
        {
            get
            {
                return this.label.Size;
            }
        }

        public System.Drawing.Size MinimumDisplayTextSize
        {
            get
            {
                return this.label.MinimumSize;
            }
            set
            {
                this.label.MinimumSize = value;
            }
        }

        public bool ShowHelp
        {
            get
            {
                return helpButton.Visible;
            }
            set
            {
                helpButton.Visible = value;
            }
        }

        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpText
        {
            get
            {
                if (this.helpButton != null)
                {
                    return this.helpButton.HelpText;
                }
                else
                {
                    return "";
                }                
            }
            set
            {
                this.helpButton.HelpText = value;
            }
        }

        public int SetMaxLength
        {
            get
            {
                return this.textBox.MaxLength;
            }
            set
            {
                this.textBox.MaxLength = value;
            }
        }

        public UIConfigTextBoxControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only comes from IsReadOnly first, but an undefined field that is not nullable
        /// forces it on with an empty box. Setting a defined value causes no write back, since the
        /// text then equals _data.Value. Showing "NULL" for an undefined nullable field, when the
        /// text changes, stores null in the field and raises uiTxtBoxTextChanged if the box is
        /// editable.
        /// </summary>
        public override void UpdateState()
        {
            if (_data == null)
                return;

            this.textBox.ReadOnly = this.IsReadOnly;

            if (_data.IsDefined)
            {
                this.textBox.Text = _data.Value;
            }
            else if (this.Nullable)
            {
                this.textBox.Text = "NULL";
            }
            else
            {
                this.textBox.Text = String.Empty;
                this.textBox.ReadOnly = true;
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (_data == null)
                return;

            // Proceeds only when there is something to write: an undefined nullable field, or text
            // that differs from the stored value.
            if ((!_data.IsDefined && this.Nullable) ||
                (_data.IsDefined && _data.Value != textBox.Text))
            {
                if (this.textBox.Text == "NULL")
                {
                    _data.Value = null;
                }
                else if (_data is XMLFieldString)
                {
                    XMLFieldString xfs = (XMLFieldString)_data;
                    if (xfs.ValidateValue(textBox.Text))
                    {
                        _data.Value = textBox.Text;
                    }
                    else
                    {
                        // A rejected value puts the stored text back. That nested TextChanged
                        // finds the text equal to _data.Value and stops, and this outer call still
                        // raises uiTxtBoxTextChanged below when the box is editable.
                        textBox.Text = _data.Value;
                    }
                }
                else
                {
                    _data.Value = textBox.Text;
                }
                // always updates state if this textbox can modify model data
                if (!this.textBox.ReadOnly)
                {
                    _uiTxtBoxTextChanged();
                }
            }
        }

        /// <summary>
        /// The next UpdateState resets this from IsReadOnly.
        /// </summary>
        public void setReadOnly(bool _status)
        {
            this.textBox.ReadOnly = _status;
        }

        public string TextBoxValue
        {
            get
            {
                return this.textBox.Text.ToString();
            }
            set
            {
                this.textBox.Text = value.ToString();
            }
        }


        public event EventHandler uiTxtBoxTextChanged;

        protected void _uiTxtBoxTextChanged()
        {
            if (uiTxtBoxTextChanged != null)
            {
                uiTxtBoxTextChanged(this, EventArgs.Empty);
            }
        }

        public void ClearTextBox()
        {
            this.textBox.Clear();
        }

        private void textBox_Click(object sender, EventArgs e)
        {
            // Only the control named tbHardwareVersion, when editable, clears a shown 65535 on
            // click; the cleared text then goes through textBox_TextChanged like any edit.
            if (this.Name == "tbHardwareVersion")
            {
                if (this.textBox.Text == "65535" && this.textBox.ReadOnly == false)
                {
                    textBox.Clear();
                }
            }
        }
    }
}
