/*
 * Shows a read-only details dialog for either a rescue annotation or a logged event. The comment
 * box text is built line by line from the record's sub-information, with annotation names
 * localized. The rescue constructor fills the elapsed-time and type labels. The event constructor
 * hides the elapsed time and fills the type and timestamp. Captions are localized on Load, which
 * runs after the constructor has filled the data labels.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class ViewEventDetailsForm : System.Windows.Forms.Form
    {
        private Localize _localize;

        public ViewEventDetailsForm(RescueMetaData e)
        {
            InitializeComponent();
            _localize = new Localize(this);

            labelElapsedTime.Text = Localize.TimeSpanToString(e.ElapsedTime);
            labelEventType.Text = _localize.GetAnnString(e.LocalizedName);
            StringBuilder builder = new StringBuilder();
            // Analysis entries are formatted by AnnotatonText, which appends into the same builder
            // passed by reference.
            if (e.LocalizedName == "Analysis")
            {
                // instatiating an instance of AnnotationText class to get the the details for Anaylsis which has special logic
                AnnotatonText analysisAnnotationTextObj = new AnnotatonText();
                analysisAnnotationTextObj.GetAnalysisDetailsInfo(ref builder, e);
            }
            else
            {
                foreach (GenericSubAnn_SubInfo subInfo in e.GsaSubInfoList)
                {
                    // Each sub-info becomes one line with the localized, end-trimmed name and then
                    // the value. When Value is null, the OffSet is shown instead.
                    if (subInfo.Value != null)
                    {
                        builder.AppendFormat("{0}  {1}  ", _localize.GetAnnString(subInfo.Name).TrimEnd(), subInfo.Value);
                        builder.AppendLine("");
                    }
                    else
                    {
                        builder.AppendFormat("{0}  {1}  ", _localize.GetAnnString(subInfo.Name).TrimEnd(), subInfo.OffSet);
                        builder.AppendLine("");
                    }
                }
            }

            textBoxDesc.AppendText(builder.ToString());
        }

        public ViewEventDetailsForm(EventMetaData evnt)
        {
            InitializeComponent();
            _localize = new Localize(this);

            // This variant shows no elapsed time, so the label is hidden rather than left blank.
            labelElapsedTime.Hide();
            labelEventType.Text = evnt.LocalizedName;
            labelTimeStamp.Text = evnt.Timestamp.ToString();

            if (evnt != null)
            {
                StringBuilder builder = new StringBuilder();
                var subinfos = evnt.GsaSubInfoList;

                // Header lines for name, entry number and timestamp come first, each followed by a
                // blank line.
                builder.AppendLine(_localize.LocalString("factory_string_Event_Name") + ": " + evnt.EventName);
                builder.AppendLine("");
                builder.AppendLine(_localize.LocalString("factory_string_Entry_Number") + ": " + evnt.EntryNumber);
                builder.AppendLine("");
                builder.AppendLine(_localize.LocalString("factory_string_Timestamp") + ": " + evnt.Timestamp);
                builder.AppendLine("");

                foreach (Events_SubInfo subInfo in subinfos)
                {
                    // Name and Value are trimmed in place on the sub-info objects. When EnumValue
                    // is present, it is shown instead of the raw Value. Entries missing a name or
                    // value print only the localized name.
                    if (subInfo.Name != null && subInfo.Value != null)
                    {
                        subInfo.Name = subInfo.Name.TrimEnd();
                        subInfo.Value = subInfo.Value.TrimEnd();

                        if (subInfo.EnumValue != null)
                        {
                            builder.AppendLine(_localize.GetAnnString(subInfo.Name) + " : " + subInfo.EnumValue);
                        }
                        else
                        {
                            builder.AppendLine(_localize.GetAnnString(subInfo.Name) + " : " + subInfo.Value);
                        }
                        builder.AppendLine("");
                    }
                    else
                    {
                        builder.AppendLine(_localize.GetAnnString(subInfo.Name));
                        builder.AppendLine("");
                    }
                   
                }

                // Trim drops the blank line left after the last entry.
                textBoxDesc.AppendText(builder.ToString().Trim());
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LocalizeUiText()
        {
            Localize localize = new Localize(this);

            this.buttonClose.Text = localize.LocalString("localized_string_Close");
            this.labelLEventType.Text = localize.LocalString("localized_string_Event_Type");
            this.labelLDesc.Text = localize.LocalString("localized_string_Comment");
            this.labelLTimestamp.Text = localize.LocalString("factory_string_Timestamp");
            this.labelLElapsedTime.Text = localize.LocalString("localized_string_Elapsed_Time");
            this.Text = localize.LocalString("factory_string_View_Event");            
        }

        private void ViewEventDetailsForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's captions and the window title with localized text. The data
            // labels filled by the constructor are left untouched.
            LocalizeUiText();
        }
    }
}
