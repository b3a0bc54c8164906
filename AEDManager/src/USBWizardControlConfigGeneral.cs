/*
 * Wizard page that edits the general device settings: prompt level, prompt volume, initial prompt
 * and time zone. The constructor builds the controls and then sets localized captions; Init binds
 * the controls to an AEDConfigurationData and fills the time-zone list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AEDManager
{
    public partial class USBWizardControlConfigGeneral : UserControl
    {
        public USBWizardControlConfigGeneral()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and combo boxes this
            // method writes to.
            LocalizeForm();
        }

        public void Init(AEDConfigurationData data)
        {
            // The four combo boxes share one group so AutoSizeText can size their captions
            // together.
            UIConfigSettingGroup g = new UIConfigSettingGroup();
            g.AddMembers(new UIConfigSetting[]{  cbInitialPrompt,
                                                 cbPromptLevel,
                                                 cbPromptVolume,
                                                 cbTimeZone});

            cbInitialPrompt.UnderlyingData = data.InitialPromptFld;
            cbPromptLevel.UnderlyingData = data.PromptingLevelFld;
            cbPromptVolume.UnderlyingData = data.PromptSoundLevelFld;
            g.AutoSizeText();

            List<LocalizedDisplayItem> l = new List<LocalizedDisplayItem>();
            // Keys are sorted as integers, so 10 and 2 give 2 then 10, not the string order "10",
            // "2".
            foreach (int i in Globals.UTCLocalizedMap.Keys.OrderBy(x => x))
            {
                l.Add( new LocalizedDisplayItem(i.ToString(), Globals.UTCLocalizedMap[i]) );
            }
            cbTimeZone.ListDataSource = l;
            cbTimeZone.UnderlyingData = data.TimeZoneFld;
        }

        private void LocalizeForm()
        {
            Localize localize = new Localize(this);
            // Unlike the other captions, this text is fixed and not looked up by key.
            labelTop.Text = "Powerheart 7700";
            label2.Text = localize.LocalString("localized_string_General_SettingsLower");
            cbPromptLevel.DisplayText = localize.LocalString("localized_string_AED_Overall_Prompting_Level");
            cbPromptVolume.DisplayText = localize.LocalString("localized_string_Volume_Level");
            cbInitialPrompt.DisplayText = localize.LocalString("localized_string_Initial_Prompt");
            cbTimeZone.DisplayText = localize.LocalString("localized_string_Time_Zone_UTC_Offset");
        }
    }
}
