/*
 * Binds a drop-down list to the XMLField held by the base class. UpdateState picks the option
 * list. InitDataBoundComboBox then localizes the list, drops hidden options, binds it, selects the
 * field's current value and sizes the box to the widest entry. It also installs a handler that
 * writes each new selection back to the field and raises DataChanged. That handler is kept in the
 * combo box's Tag, so every rebuild can detach the previous one first. HideOption, UnHideOption
 * and ShowAllOptions edit the hidden list and rebuild through UpdateState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AEDManager
{
    public partial class UIConfigComboBoxControl : UIConfigUserControl, UIConfigSetting
    {
        /// <summary>
        /// Holds the internal values, as strings, of options to leave out of the list. Each
        /// option's InternalValue.ToString() is compared against this list whenever the list is
        /// rebuilt.
        /// </summary>
        private List<string> hiddenOptions;

        private Localize _localize;

        public UIConfigComboBoxControl()
        {
            hiddenOptions = new List<string>();

            InitializeComponent();

            ComboboxSelectedValue = null;
            HelpText = "NA";

            _localize = new Localize(this);
        }

        /// <summary>
        /// When set, this list takes precedence over an enumeration field's own values. It is read
        /// only in UpdateState, so assigning it changes nothing until the next UpdateState call.
        /// </summary>
        public IEnumerable<LocalizedDisplayItem> ListDataSource { get; set; }
        
        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DisplayText
        {
            get
            {
                if (label != null)
                {
                    return label.Text;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                label.Text = value;
            }
        }

        public bool ShowHelp
        {
            get { return helpButton.Visible; }
            set { helpButton.Visible = value; }
        }

        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpText
        {
            get
            {
                if (helpButton != null)
                {
                    return helpButton.HelpText;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                helpButton.HelpText = value;
            }
        }

        public Size DisplayTextSize
        {
            get { return label.Size; }
        }

        // Workaround for bug where text isn't dynamically resized.
        public Size MinimumDisplayTextSize
        {
            get
            {
                return label.MinimumSize;
            }
            set
            {
                label.MinimumSize = value;
            }
        }

        // Server getting Number here
        public int ComboboxValue
        {
            get
            {
                // Returns 0 when the visible text is empty or the control is named
                // cbShockEnergyProtocol. Otherwise the text is parsed with Convert.ToInt32, which
                // throws FormatException on non-numeric text.
                int temp = 0;
                if (comboBox.Text != null && comboBox.Text != "" && (this.Name != "cbShockEnergyProtocol"))
                {
                    temp = Convert.ToInt32(comboBox.Text);
                }
                return temp;
            }
        }

        // server getting String here
        public string ComboboxStringvalue
        {
            get
            {
                // Returns an empty string when nothing is selected, whereas ComboboxSelectedValue
                // returns a single space in that case.
                if (comboBox.SelectedValue != null)
                {
                    return comboBox.SelectedValue.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public string ComboboxSelectedValue
        {
            get
            {
                if (comboBox.SelectedValue != null)
                {
                    return comboBox.SelectedValue.ToString();
                }
                else
                {
                    return " ";
                }
            }
            set
            {
                comboBox.SelectedValue = value;
            }
        }

        public List<string> ComboboxValues
        {
            get
            {
                // Lists the localized display strings of the bound items in list order, so hidden
                // options are absent. The list is empty when nothing is bound.
                List<string> tempList = new List<string>();
                if (comboBox.Items.Count > 0)
                {
                    foreach (LocalizedDisplayItem item in comboBox.Items)
                    {
                        tempList.Add(item.DisplayString);
                    }
                }

                return tempList;
            }
        }

        public override void UpdateState()
        {

            // Without a field there is nothing to bind, so the box is disabled and its text
            // cleared.
            if (_data == null)
            {
                comboBox.Enabled = false;
                comboBox.Text = String.Empty;
                return;
            }

            // The box is editable only when IsReadOnly is false and the field either may be left
            // undefined or already has a value. For example, a non-nullable, undefined field stays
            // disabled.
            comboBox.Enabled = !IsReadOnly && (_nullable || _data.IsDefined);

            // An explicit ListDataSource wins over the field's own enumeration values. With
            // neither available, no list can be built and an exception is thrown.
            if (_data is XMLFieldEnumeration && ListDataSource == null)
            {
                InitDataBoundComboBox(comboBox, ((XMLFieldEnumeration)_data).LocalizedEnumValues, _data);
            }
            else if (_data is XMLFieldNumericEnumeration && ListDataSource == null)
            {
                InitDataBoundComboBox(comboBox, ((XMLFieldNumericEnumeration)_data).LocalizedEnumValues, _data);
            }
            else if (ListDataSource != null)
            {
                InitDataBoundComboBox(comboBox, ListDataSource, _data);
            }
            else
            {
                throw new InvalidOperationException(Localize.LocalMessage("factory_msg_Must_Specify_Listdatasource"));
            }
        }

        // Set Default values on combobox that binds the option to the field.
        // This routine will also internationalize the options.

        private void InitDataBoundComboBox(ComboBox cb, IEnumerable<LocalizedDisplayItem> options, XMLField dataSource)   
        {
            //Create an object to denote a null value. 
            object nullObject = new object();

            //Localize options
            List<LocalizedDisplayItem> temp = new List<LocalizedDisplayItem>();

            // The localized text is written back into each option object, so the caller's items
            // change too. Hidden options are still localized but are not added.
            foreach (LocalizedDisplayItem l in options)
            {
                l.DisplayString = _localize.GetConfigString(l.DisplayString);
                if (!hiddenOptions.Contains(l.InternalValue.ToString()))
                {
                    temp.Add(l);
                }
            }

            // Detaching the previous bind's handler keeps rebinds from stacking handlers and stops
            // DataSource and SelectedValue assignments below from writing to the field.
            if (cb.Tag != null)
            {
                if (cb.Tag is EventHandler)
                {
                    cb.SelectedValueChanged -= cb.Tag as EventHandler;
                }
            }

            cb.DataSource = temp;
            cb.DisplayMember = "DisplayString";
            cb.ValueMember = "InternalValue";

            // A defined field's string value is applied to both Text and SelectedValue. An
            // undefined field gets the sentinel created in this call, which matches no item's
            // value.
            if (dataSource.IsDefined)
            {
                cb.Text = dataSource.Value;
                cb.SelectedValue = dataSource.Value;
            }
            else
            {
                cb.SelectedValue = nullObject;
            }

            // Determine the largest string and resize the combo box accordingly.
            using (Graphics g = cb.CreateGraphics())
            {
                float maxWidth = 0;
                float textWidth;
                foreach (LocalizedDisplayItem l in cb.Items)
                {
                    textWidth = g.MeasureString(l.DisplayString, cb.Font).Width;
                    if (textWidth > maxWidth)
                    {
                        maxWidth = textWidth;
                    }
                }

                // Handle boundary condition where options list is empty.
                if (maxWidth == 0)
                {
                    maxWidth = 20;
                }

                // For example, a widest entry of 86.4 px gives Width 116 and DropDownWidth 86. An
                // empty list falls back to 20, giving 50 and 20.
                cb.Width = (int)maxWidth + 30;
                cb.DropDownWidth = (int)maxWidth;
            }

            // This assignment needs to be done before the cb changed callback is set or
            // else it will be invoked here and locked the actual data out of committing the data.

            cb.Tag = new EventHandler((o, args) =>
            {
                
                // The selection is compared by reference with this call's sentinel, which maps to
                // null on the field. Any other value is cast to string, so a non-string
                // InternalValue makes the cast throw. Both branches raise DataChanged.
                object sel = cb.SelectedValue;
                if (sel == nullObject)
                {
                    dataSource.Value = null;
                    _dataChanged();            
                }
                else
                {
                    dataSource.Value = (string)sel;
                    _dataChanged(); 
                }
            });
            
            cb.SelectedValueChanged += cb.Tag as EventHandler;

        }

        public void ShowAllOptions()
        {
            // Rebuilds the list every time, even when nothing was hidden.
            hiddenOptions.Clear();
            UpdateState();
        }

        public void HideOption(string option)
        {
            // Rebuilds only when the hidden set actually changes. The option is matched against
            // InternalValue.ToString().
            if (!hiddenOptions.Contains(option))
            {
                hiddenOptions.Add(option);
                UpdateState();
            }

        }

        public void UnHideOption(string option)
        {
            // Removing an option that was never hidden does nothing and skips the rebuild.
            if (hiddenOptions.Contains(option))
            {
                hiddenOptions.Remove(option);
                UpdateState();
            }
        }

        public void setReadOnly(bool _status)
        {
            comboBox.Enabled = _status;
        }

        private event EventHandler comboBoxDataChanged;
        /// <summary>
        /// This event is separate from the base class's DataChanged. It is raised only from
        /// comboBox_SelectedValueChanged, and only when the control is named cbCompRate.
        /// </summary>
        public event EventHandler Datachanged
        {
            add{
            comboBoxDataChanged += value;
            }
            remove
            {
            comboBoxDataChanged -= value;
            }
        }

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.Name == "cbCompRate")
            {
                if (comboBoxDataChanged != null)
                {
                    comboBoxDataChanged(this, EventArgs.Empty);
                }
            }
        }

    }
}
