/*
 * Builds a Windows Forms editor whose rows come from the selected rescue template's field
 * definitions, then loads and edits those rows for one AEDRescue. CreateFields, run from the
 * constructor, adds a label, an optional red asterisk and an input control for each field, and
 * tags each control with a TemplateControlExtension that carries its FieldDef and ErrorProvider.
 * Setting Rescue runs UpdateFields, which adds one save button and either data-binds each control
 * to a Demographics or Incident member or copies its value from ExtendedData. Unbound controls
 * write back into ExtendedData through change and key handlers. Save writes the rescue to disk and
 * then validates, and Export saves before writing the rescue's XML to a chosen file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AEDManager
{
    public class TemplateDataEditorControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stays null until Rescue is set; UpdateFields, the value-changed handlers and Save all
        /// dereference it, so Rescue must be assigned before any of them run.
        /// </summary>
        private AEDRescue rescue;
        /// <summary>
        /// Reads RescueTemplate.SelectedTemplate afresh on every access, so CreateFields and
        /// UpdateFields each use whichever template is selected at the time they are called.
        /// </summary>
        private List<FieldDef> template
        {
            get { return RescueTemplate.SelectedTemplate; }
        }

        private Localize _localize;
        /// <summary>
        /// Makes sure only one save button is added per set of rows; CreateFields resets it when it
        /// clears the table.
        /// </summary>
        bool isButtonAdded;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBase;
        private System.Windows.Forms.Panel panel1;

        public TemplateDataEditorControl()
        {
            // InitializeComponent must run first because it creates tableLayoutPanelBase, and
            // _localize must exist before CreateFields builds the localized labels.
            InitializeComponent();
            _localize = new Localize(this);
            CreateFields();
            isButtonAdded = false;
        }

        public AEDRescue Rescue
        {
            // The property is write-only, and every assignment rebuilds the values and bindings of
            // the existing rows for the new rescue.
            set
            {
                rescue = value;
                UpdateFields();
            }
        }

        public object GetValue(string memberName, object source)
        {
            // Looks up a public instance property by exact name first, then a public field, and
            // returns null when neither exists; a null source throws on GetType.
            Type type = source.GetType();
            System.Reflection.PropertyInfo property = type.GetProperty(memberName);
            if (property != null)
                return property.GetValue(source, null);
            System.Reflection.FieldInfo field = type.GetField(memberName);
            if (field != null)
                return field.GetValue(source);
            return null;
        }

        public bool ValidateForm()
        {
            bool hasErrors = false;

            // Every tagged control is checked with no early exit, so each empty required field
            // gets its own error icon in one pass; untagged labels and the button are skipped.
            foreach (Control control in tableLayoutPanelBase.Controls)
            {
                if (control.Tag != null && control.Tag is TemplateControlExtension)
                {
                    TemplateControlExtension ext = (TemplateControlExtension)control.Tag;
                    FieldDef def = ext.FieldDefinition;

                    if (def.Required)
                    {
                        if (control is TextBox || control is ComboBox)
                        {
                            // For the TrueFalse combo, the blank first item has empty Text, so
                            // leaving it selected fails a required check.
                            if (control.Text.Length == 0)
                            {
                                hasErrors = true;
                                ext.ErrorProvider.SetError(control, Localize.LocalMessage("localized_msg_NonEmpty_Value_Required"));
                            }
                            else
                                ext.ErrorProvider.SetError(control, string.Empty);
                        }
                        else if (control is NullableDateTimePicker)
                        {
                            NullableDateTimePicker pick = (NullableDateTimePicker)control;
                            if (pick.Value == null)
                            {
                                hasErrors = true;
                                ext.ErrorProvider.SetError(control, Localize.LocalMessage("localized_msg_Valid_DateTime_Required"));
                            }
                            else
                                ext.ErrorProvider.SetError(control, string.Empty);
                        }
                        else if (control is NullableNumericUpDown)
                        {
                            // Checks Text rather than a numeric value, so a blank numeric box
                            // counts as missing.
                            if (string.IsNullOrEmpty(control.Text))
                            {
                                hasErrors = true;
                                ext.ErrorProvider.SetError(control, Localize.LocalMessage("localized_msg_Valid_Number_Rrequired"));
                            }
                            else
                                ext.ErrorProvider.SetError(control, string.Empty);
                        }
                        else
                            throw new NotImplementedException();
                    }
                }
            }
            // True only when no required field failed.
            return !hasErrors;
        }

        public void UpdateFields()
        {
            if (!isButtonAdded)
            {
                // Field rows are 0 to Count-1, so the button goes one row below the last field;
                // with 3 fields it lands in row 3, the 100 percent filler row added by
                // CreateFields.
                var currentRow = template.Count;
                Button btnSave = new Button();
                btnSave.AutoSize = true;
                btnSave.Click += btn_Click;

                tableLayoutPanelBase.Controls.Add(btnSave,2,currentRow);
                isButtonAdded = true;
                btnSave.Text = _localize.LocalString("localized_string_Save_to_Database");
            }

            foreach (Control control in tableLayoutPanelBase.Controls)
            {
                if (control.Tag != null && control.Tag is TemplateControlExtension)
                {
                    TemplateControlExtension ext = (TemplateControlExtension)control.Tag;
                    FieldDef def = ext.FieldDefinition;
                    // Labels were given their text in CreateFields, so this reassignment does not
                    // change what is shown.
                    def.Description = _localize.GetPatientInfoString(def.Description);
                    // Clears any error left from validating the previous rescue.
                    ext.ErrorProvider.SetError(control, string.Empty);

                    if (!string.IsNullOrEmpty(def.DataSource))
                    {
                        // For "Demographics.FirstName", ds[0] is "Demographics" and ds[1] is
                        // "FirstName"; a value with no dot leaves one element, and ds[1] then
                        // throws IndexOutOfRangeException.
                        var ds = def.DataSource.Split('.'); // Format: DataSourceName.PropertyName (Example: Demographics.FirstName)

                        object source = null;
                        // Only these two source names are handled; any other prefix throws.
                        switch (ds[0])
                        {
                            case "Demographics":
                                source = rescue.Data.Demographics;
                                break;

                            case "Incident":
                                source = rescue.Data.Incident;
                                break;

                            default:
                                throw new NotImplementedException();
                        }

                        // UpdateFields runs on every Rescue assignment, and WinForms throws
                        // ArgumentException when a second binding targets the same control
                        // property, so the old bindings are removed first.
                        control.DataBindings.Clear();
                        var srcType = source.GetType();
                        var members = srcType.GetMember(ds[1]);

                        // When the member name is not found on the source, the control is left
                        // with no binding.
                        if (members != null && members.Length > 0)
                        {
                            if (control is TextBox || control is ComboBox) // Simple type to type
                            {
                                control.DataBindings.Add("Text", (object)source, ds[1]);
                            }
                            else if (control is NullableDateTimePicker) // Date / TimeSpan
                            {
                                // Date pickers bind to a fresh IncidentData that holds only the
                                // incident time converted to the AED's local time, so ds[1] must
                                // also be a member of IncidentData, and picker edits change this
                                // copy rather than rescue.Data.
                                IncidentData converter = new IncidentData();
                                var incidentDateTime = Globals.ConvertToAEDLocalTime(rescue.Data.Incident.IncidentDateTime, rescue.Data.SnapShotUTCOffset);
                                converter.IncidentDateTime = incidentDateTime.DateTime;
                                control.DataBindings.Add("Value", converter, ds[1], true);
                            }
                            else if (control is NullableNumericUpDown) // Int
                            {
                                // Binding to StringValue passes the source member through as text.
                                control.DataBindings.Add("StringValue", (object)source, ds[1]);
                            }
                            else
                                throw new NotImplementedException();
                        }
                    }
                    else
                    {
                        // Unbound fields live in ExtendedData under def.Key; a missing key gets an
                        // empty USER string field so the Get below and ExtendedDataValueChanged
                        // always find one.
                        if (!rescue.Data.ExtendedData.Contains(def.Key))
                        {
                            XMLFieldString field = new XMLFieldString(def.Key, Permission.USER);
                            field.Value = string.Empty;
                            rescue.Data.ExtendedData.Put(def.Key, field);
                        }

                        var f = rescue.Data.ExtendedData.Get(def.Key);

                        if (control is TextBox || control is ComboBox)
                        {
                            // Setting Text raises TextChanged, and the attached handler writes the
                            // same value straight back to the field.
                            control.Text = f.Value;
                        }
                        else if (control is NullableDateTimePicker)
                        {
                            NullableDateTimePicker pick = (NullableDateTimePicker)control;
                            if (!string.IsNullOrEmpty(f.Value))
                            {

                                // Parsed with the current culture, the same culture
                                // ToShortDateString uses in ExtendedDataValueChanged; because only
                                // the date part is stored, a DateTime field reads back at
                                // midnight.
                                pick.Value = DateTime.Parse(f.Value);
                            }
                            else
                                pick.Value = null;
                        }
                        else if (control is NullableNumericUpDown)
                        {
                            var numeric = (NullableNumericUpDown)control;
                            numeric.StringValue = f.Value;
                        }
                        else
                            throw new NotImplementedException();
                    }
                }
            }
        }

        /// <summary>
        /// Numeric and combo controls may not raise TextChanged on every key, so key presses also
        /// push the value into ExtendedData (a key press comes before its change, so the values
        /// are also pushed on SelectedIndexChanged and ValueChanged).
        /// </summary>
        private void ExtendedKeyPressed(object sender, KeyEventArgs e)
        {
            Control control = (Control)sender;
            if (control is NullableNumericUpDown || control is ComboBox)
            {
                ExtendedDataValueChanged(sender, e);
            }
        }

        private void ExtendedDataValueChanged(object sender, EventArgs e)
        {
            // Runs only for controls without a DataSource and copies the control's current value
            // into the ExtendedData field for its key as text; the field must already exist, which
            // UpdateFields ensures.
            Control control = (Control)sender;
            TemplateControlExtension ext = (TemplateControlExtension)control.Tag;
            FieldDef def = ext.FieldDefinition;
            ExtendedData ed = rescue.Data.ExtendedData;
            var field = ed.Get(def.Key);

            if (control is TextBox || control is ComboBox)
            {
                field.Value = control.Text;
            }
            else if (control is NullableDateTimePicker)
            {
                var dt = ((NullableDateTimePicker)control).Value;
                if (dt == null)
                    field.Value = string.Empty;
                else
                    field.Value = ((DateTime)dt).ToShortDateString();
            }
            else if (control is NullableNumericUpDown)
            {
                field.Value = ((NullableNumericUpDown)control).StringValue;
            }
            else
                throw new NotImplementedException();
        }

        public void CreateFields()
        {
            // Rebuilds the whole table from the current template, so it can be called again when
            // the template changes; Rescue must then be set again to add the button and load
            // values.
            tableLayoutPanelBase.SuspendLayout();
            tableLayoutPanelBase.RowStyles.Clear();
            // Clearing controls also removes the save button, so isButtonAdded is reset.
            tableLayoutPanelBase.Controls.Clear();
            isButtonAdded = false;
            var cnt = 0;
            // Rows follow Order sorted ascending, but the row index is the position in that sort
            // (cnt), while TabIndex takes the Order value itself.
            foreach (FieldDef item in template.OrderBy(x => x.Order))
            {
                // One auto-sized row per field.
                tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                Control n = null;
                TemplateControlExtension ext = new TemplateControlExtension();
                ext.ErrorProvider = new ErrorProvider();
                ext.FieldDefinition = item;
                switch (item.DataType)
                {
                    case TemplateDataType.TrueFalse: // ComboBox
                        // The blank first item means no answer, and DropDownList limits input to
                        // the three items; item.ReadOnly is not applied to this combo.
                        n = new ComboBox() { FormattingEnabled = true, Items = { "", "True", "False" }, DropDownStyle = ComboBoxStyle.DropDownList};
                        n.AutoSize = true;
                        break;
                    case TemplateDataType.Date: // Date
                        // Pickers are disabled when read-only, while text and numeric boxes use
                        // their own ReadOnly flag.
                        n = new NullableDateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy", Size = new Size(112, 23), Enabled = !item.ReadOnly };
                        break;
                    case TemplateDataType.DateTime: // DateTime
                        n = new NullableDateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy hh:mm:ss tt", Size = new Size(180, 23), Enabled = !item.ReadOnly };
                        break;
                    case TemplateDataType.Integer: // Int
                        n = new NullableNumericUpDown() { Size = new System.Drawing.Size(45, 20), ReadOnly = item.ReadOnly };
                        break;
                    case TemplateDataType.String: // String
                        // Only editable fields with options get a dropdown; a read-only field with
                        // options falls back to a read-only TextBox.
                        if (item.Options.Count > 0 && !item.ReadOnly)
                        {
                            var c = new ComboBox();
                            c.FormattingEnabled = true;
                            c.Items.AddRange(item.Options.ToArray());
                            c.DropDownStyle = ComboBoxStyle.DropDownList;
                            n = c;
                        }
                        else
                            n = new TextBox() { Size = new Size(250, 23), ReadOnly = item.ReadOnly };
                        break;
                    default:
                        throw new NotImplementedException(item.DataType.ToString());
                }

                // Each field has its own ErrorProvider, whose icon sits 2 pixels to the right of
                // the control.
                ext.ErrorProvider.SetIconAlignment(n, ErrorIconAlignment.MiddleRight);
                ext.ErrorProvider.SetIconPadding(n, 2);
                // The tag is how ValidateForm, UpdateFields and the handlers find a control's
                // FieldDef.
                n.Tag = ext;
                n.TabIndex = item.Order;

                // Only fields stored in ExtendedData get write-back handlers; fields with a
                // DataSource depend on data binding instead.
                if (string.IsNullOrEmpty(item.DataSource))
                {
                    if (n is TextBox) // Simple type to type
                    {
                        n.TextChanged += ExtendedDataValueChanged;
                    }
                    else if (n is ComboBox) // Simple type to type
                    {
                        // Combos and numeric boxes also push on key press and selection or value
                        // change, as the summary on ExtendedKeyPressed describes.
                        n.TextChanged += ExtendedDataValueChanged;
                        n.KeyDown += ExtendedKeyPressed;
                        ((ComboBox)n).SelectedIndexChanged += ExtendedDataValueChanged;
                    }
                    else if (n is NullableDateTimePicker) // Date / TimeSpan
                    {
                        ((NullableDateTimePicker)n).ValueChanged += ExtendedDataValueChanged;
                    }
                    else if (n is NullableNumericUpDown) // Int
                    {
                        n.TextChanged += ExtendedDataValueChanged;
                        n.KeyDown += ExtendedKeyPressed;
                        ((NullableNumericUpDown)n).ValueChanged += ExtendedDataValueChanged;
                    }
                }

                Label lbl = new Label();
                lbl.Text = _localize.GetPatientInfoString(item.Description);
                lbl.AutoSize = true;
                lbl.Anchor = AnchorStyles.Right;

                if (item.Required)
                {
                    Label lblRequired = new Label();
                    lblRequired.Text = "*";
                    lblRequired.ForeColor = Color.Red;
                    lblRequired.Size = new Size(8, 12);
                    // Column 1 carries the required marker between the label in column 0 and the
                    // input in column 2.
                    tableLayoutPanelBase.Controls.Add(lblRequired, 1, cnt);
                }

                tableLayoutPanelBase.Controls.Add(lbl, 0, cnt);
                tableLayoutPanelBase.Controls.Add(n, 2, cnt);
                cnt++;
            }
            // The final percent row takes up the leftover height, keeping the field rows packed at
            // the top, and the save button is placed in it.
            tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // With 3 fields this gives 4 rows: three auto-sized rows plus the filler row.
            tableLayoutPanelBase.RowCount = tableLayoutPanelBase.RowStyles.Count;
            tableLayoutPanelBase.ResumeLayout();
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // Exceptions from Save, such as a failed disk write, are shown as a message; "Done"
            // appears whenever Save returns without throwing, including when it returns false.
            try
            {
                Save();
                MessageBox.Show(Localize.LocalMessage("localized_string_Done"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public bool Save()
        {
            // Copies each ExtendedData field's current Value into OrigValue before the write.
            foreach (var item in rescue.Data.ExtendedData.Fields)
            {
                item.OrigValue = item.Value;
            }

            // The rescue is written before validation, so data is saved even when required fields
            // are empty; the return value reflects validation only.
            rescue.SaveToDisk();

            // When the parent holds a rescue with the same RescueNum, that rescue is given this
            // rescue's ExtendedData; if none is found, nothing is changed.
            var r = rescue.Parent.FindRescue(rescue.Data.RescueNum);
            if (r != null)
                r.Data.ExtendedData = rescue.Data.ExtendedData;
            if (ValidateForm())
                return true;

            MessageBox.Show(Localize.LocalMessage("localized_msg_Please_fill_required_fields"));
            return false;
        }

        public void Export()
        {
            // Export goes ahead only when Save reports that all required fields are filled.
            if (Save())
            {
                SaveFileDialog d = new SaveFileDialog();
                d.Filter = _localize.LocalString("localized_string_Xml_Document") + "|*.xml";
                d.Title = _localize.LocalString("localized_string_Export");

                if (d.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(d.FileName))
                    {
                        // Passing false overwrites an existing file rather than appending to it.
                        using (System.IO.TextWriter w = new System.IO.StreamWriter(d.FileName, false))
                        {
                            w.Write(rescue.Data.ToXML().Value);
                            w.Close();
                        }
                    }

                    // The success message follows any OK result, even one with an empty file name.
                    MessageBox.Show(Localize.LocalMessage("localized_msg_File_saved_successfully"));
                }
            }
        }

        private void TemplateDataEditorControl_Load(object sender, EventArgs e)
        {

        }

        private void panel1_Leave(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container when one exists, then lets the base class
            // dispose the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table is docked at the top inside a panel that fills the control and scrolls, and it
        /// grows and shrinks with its rows; its two initial rows are replaced by CreateFields.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelBase
            // 
            this.tableLayoutPanelBase.AutoSize = true;
            this.tableLayoutPanelBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelBase.ColumnCount = 4;
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelBase.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBase.MinimumSize = new System.Drawing.Size(0, 100);
            this.tableLayoutPanelBase.Name = "tableLayoutPanelBase";
            this.tableLayoutPanelBase.RowCount = 2;
            this.tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBase.Size = new System.Drawing.Size(775, 100);
            this.tableLayoutPanelBase.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanelBase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(775, 569);
            this.panel1.TabIndex = 1;
            // 
            // TemplateDataEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Name = "TemplateDataEditorControl";
            this.Size = new System.Drawing.Size(775, 569);
            this.Load += new System.EventHandler(this.TemplateDataEditorControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
