/*
 * Turns the sub-information of a rescue annotation event into readable text lines. Each entry's
 * name is localized and paired with its value, except that rhythm decision and end reason codes
 * are mapped from numeric strings to fixed English labels through two private enums. Values are
 * parsed with Int32.Parse and cast to the enum, so a number that matches no named member falls to
 * the "Invalid" default.
 */
using System;
using System.Text;

namespace AEDManager
{
    public class AnnotatonText
    {
        /// <summary>
        /// Members count up from 0x01 in declaration order, so the codes run 1 to 11: 1 is
        /// non-human impedance, 11 lid closed.
        /// </summary>
        private enum ANALYSIS_END
        {
            ANALYSIS_END_NON_HUMAN_IMPEDANCE = 0x01,
            ANALYSIS_END_NONSHOCKABLE_RHYTHM,
            ANALYSIS_END_ARTIFACT_RHYTHM,
            ANALYSIS_END_CAP_NOT_CHARGED,
            ANALYSIS_END_BUTTON_NOT_PRESSED,
            ANALYSIS_END_CHARGE_DELIVERED,
            ANALYSIS_END_SHOCK_NOT_DELIVERED,
            ANALYSIS_END_RHYTHM_CHANGED,
            ANALYSIS_END_CPR_STARTED,
            ANALYSIS_END_MISC_FLUSH,
            ANALYSIS_END_LID_CLOSED_END
        };

        /// <summary>
        /// Codes 100 to 104 in declaration order, so 102 is artifact and 104 shockable.
        /// </summary>
        private enum RHYTHMX_RESULTS
        {
            RHY_LEARNING = 100,
            RHY_NONSHOCKABLE,
            RHY_ARTIFACT,
            RHY_CHANGE,
            RHY_SHOCKABLE,
        }

        private Localize _localize;

        public AnnotatonText()
        {
            _localize = new Localize(null);
        }

        /// <summary>
        /// Appends one line per sub-info entry: the localized name with trailing whitespace
        /// trimmed, two spaces, the value and two trailing spaces. The two named entries go through
        /// the lookups below and other entries print their value unchanged. An entry whose Value is
        /// null prints its OffSet instead. The builder is passed by ref but only appended to.
        /// </summary>
        public void GetAnalysisDetailsInfo(ref System.Text.StringBuilder sb, RescueMetaData evnt)
        {
            foreach (GenericSubAnn_SubInfo sub in evnt.GsaSubInfoList)
            {
                if (sub.Value != null)
                {
                    string tmpStr;
                    if (sub.Name == "Rhythm Decision")
                    {
                        tmpStr = GetRhythmDecisionTxt(sub.Value);
                        sb.AppendFormat("{0}  {1}  ", _localize.GetAnnString(sub.Name).TrimEnd(), tmpStr);
                        sb.AppendLine("");
                    }
                    else if (sub.Name == "End Reason")
                    {
                        tmpStr = GetEndReasonTxt(sub.Value);
                        sb.AppendFormat("{0}  {1}  ", _localize.GetAnnString(sub.Name).TrimEnd(), tmpStr);
                        sb.AppendLine("");
                    }
                    else
                    {
                        sb.AppendFormat("{0}  {1}  ", _localize.GetAnnString(sub.Name).TrimEnd(), sub.Value);
                        sb.AppendLine("");
                    }
                }
                else
                {
                    sb.AppendFormat("{0}  {1}  ", _localize.GetAnnString(sub.Name).TrimEnd(), sub.OffSet);
                    sb.AppendLine("");
                }
            }
        }

        public string GetRhythmDecisionTxt(string value)
        {
            // Int32.Parse throws on non-numeric text; a numeric value outside 100–104, such as
            // "99", reaches the default and gives "Invalid".
            AnnotatonText.RHYTHMX_RESULTS rhy = (AnnotatonText.RHYTHMX_RESULTS)Int32.Parse(value);
            string str;
            switch (rhy)
            {
                case AnnotatonText.RHYTHMX_RESULTS.RHY_LEARNING:
                    str = "Learn";
                    break;
                case AnnotatonText.RHYTHMX_RESULTS.RHY_NONSHOCKABLE:
                    str = "Nonshockable";
                    break;
                case AnnotatonText.RHYTHMX_RESULTS.RHY_CHANGE:
                    str = "Changed";
                    break;
                case AnnotatonText.RHYTHMX_RESULTS.RHY_SHOCKABLE:
                    str = "Shockable";
                    break;
                case AnnotatonText.RHYTHMX_RESULTS.RHY_ARTIFACT:
                    str = "Artifact";
                    break;
                default:
                    str = "Invalid";
                    break;
            }
            return str;
        }

        public string GetEndReasonTxt(string value)
        {
            string str = "";

            // For example "1" maps to "Pads Off" and "9" to "CPR Started", while "0" or "12" match
            // no case and give "Invalid".
            AnnotatonText.ANALYSIS_END end = (AnnotatonText.ANALYSIS_END)Int32.Parse(value);
            switch (end)
            {
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_NON_HUMAN_IMPEDANCE:
                    str = "Pads Off";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_CAP_NOT_CHARGED:
                    str = "Cap Not Charged";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_ARTIFACT_RHYTHM:
                    str = "Artifact";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_BUTTON_NOT_PRESSED:
                    str = "Button Not Pressed";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_CHARGE_DELIVERED:
                    str = "Charge Delivered";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_CPR_STARTED:
                    str = "CPR Started";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_LID_CLOSED_END:
                    str = "Lid Closed";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_MISC_FLUSH:
                    str = "Misc Flush";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_NONSHOCKABLE_RHYTHM:
                    str = "Nonshockable";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_RHYTHM_CHANGED:
                    str = "Rhythm Changed";
                    break;
                case AnnotatonText.ANALYSIS_END.ANALYSIS_END_SHOCK_NOT_DELIVERED:
                    str = "Shock Not Delivered";
                    break;
                default:
                    str = "Invalid";
                    break;
            }

            return str;
        }

    }
}
