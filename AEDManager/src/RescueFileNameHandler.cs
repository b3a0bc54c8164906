/*
 * Builds and parses rescue file names of the form RESCUE_D, then the rescue's AED-local time in
 * sortable format with ':' turned into '_', then __RESNUM, the rescue number, __ and the incident
 * ID. Building rejects years outside 2000 to 3000 and incident IDs shorter than six characters by
 * returning an empty string. Parsing reads the time from a fixed position, the incident ID after
 * the last __ with an .xml ending removed, and the number between __RESNUM and the next __. Both
 * directions format and parse with an en-US culture.
 */
using System;
using System.Linq;
using System.Globalization;

namespace AEDManager
{
    class RescueFileNameHandler
    {
        private const string RESCUE_PREFIX   = "RESCUE_";
        private const string RESCUE_D_PREFIX = "RESCUE_D";
        private const string RESCUENUM_PREFIX= "__RESNUM";

        private CultureInfo enUS;
        private int         prefixLen;

        public RescueFileNameHandler()
        {
            enUS = new CultureInfo("en-US");
            // prefixLen plus one equals the length of RESCUE_D, which is where the time text
            // starts when a name is parsed.
            prefixLen = RESCUE_PREFIX.Length;

            if ( enUS == null )
            {
                Logger.Instance.LogString("M2501. Failed creating CultureInfo");
            }
        }

        public string GenerateRescueFilename( DateTime dateTime, string incidentID, int res_num, int utcOffset )
        {

            // check if the incidnet id is invalid or the year is invalid return 
            if (dateTime.Year < 2000 || dateTime.Year > 3000)
            {
                Logger.Instance.LogString("M2503. Invalid Year: " + dateTime.Year.ToString());
                return "";
            }

            if (string.IsNullOrEmpty(incidentID) || (incidentID.Length < 6))
            {
                if (string.IsNullOrEmpty(incidentID))
                    Logger.Instance.LogString("M2504. Invalid Incident ID");
                else
                {
                    Logger.Instance.LogString("M2505. Invalid Incident ID: " + incidentID);
                }
                return "";
            }


            // The time is moved to the AED's local time using the snapshot UTC offset before it is
            // formatted.
            LocalDateTime localDateTime = Globals.ConvertToAEDLocalTime(dateTime, utcOffset);

            
            string filename = RESCUE_D_PREFIX + GetDateTimeString(localDateTime);

            // Append res_num information to finename
            filename += RESCUENUM_PREFIX;
            // Example: rescue 3 with ID ABC123 gives RESCUE_D, then the time text, then
            // __RESNUM3__ABC123, with no file extension.
            string resNumStr = filename + res_num.ToString();       
            
            // Append separator and incidnet ID information to finename
            resNumStr += "__";
            string incidentIDstr = incidentID;
            resNumStr += incidentIDstr;

            return resNumStr;
        }

        private string GetDateTimeString(LocalDateTime dt)
        {
            string[] formats;

            formats = dt.DateTime.GetDateTimeFormats('s', enUS);
            // The 's' pattern yields yyyy-MM-ddTHH:mm:ss, which is 19 characters; replacing ':'
            // keeps the name usable as a Windows file name.
            string datetimeStr = formats[0].Replace(':', '_');

            return datetimeStr;
        }


        public bool GetTimeAndResnum(string fn, ref DateTime dt, ref string resId, ref int res_num)
        {
            // Get the date and time of the rescue
            if (String.IsNullOrEmpty(fn))
            {
                Logger.Instance.LogString("M2506. Invalid file name");
                return false;
            }
            if (fn.Length < 19)
            {
                Logger.Instance.LogString("M2507. Invalid file name: " + fn);
                return false;
            }

            // Takes the 19 characters after RESCUE_D and turns '_' back into ':' so DateTime.Parse
            // can read the sortable time.
            string str = fn.Substring(prefixLen + 1, 19);
            String timeStr = str.Replace('_', ':');
            dt = DateTime.Parse(timeStr, enUS, DateTimeStyles.None);

            // Find the separator and get the incident ID information 
            int pos = fn.LastIndexOf("__");
            if (pos < 0)
            {
                Logger.Instance.LogString("M2508. Invalid file name: " + fn);
            }

            // Everything after the last __ becomes the ID, so an incident ID that itself contains
            // __ comes back cut to its final part.
            string idstr = fn.Substring(pos + 2);
            int pos1 = idstr.IndexOf('.');
            if (pos1 > 0)
            {
                // Only a lowercase .xml that starts at the first dot is stripped; any other ending
                // stays in the ID.
                if (String.Compare(idstr.Substring(pos1), ".xml") == 0)
                {
                    idstr = idstr.Substring(0, idstr.Length - 4);
                }
            }
            else
            {
                Logger.Instance.LogString("M2509. Invalid file name: " + fn);
            }

            resId = idstr;
            
            // Find the res_num information from filename
            int startPos = fn.IndexOf(RESCUENUM_PREFIX) + RESCUENUM_PREFIX.Length;
            if ((startPos - RESCUENUM_PREFIX.Length) < 0)
            {
                Logger.Instance.LogString("M2510. Invalid file name: " + fn);
            }

            // This text starts just after __RESNUM and is cut at the next __, which gives "3" for
            // __RESNUM3__ABC123.
            string resNumStrTemp = fn.Substring(startPos);
            int stopPos = resNumStrTemp.IndexOf("__");
            if (stopPos < 0)
            {
                Logger.Instance.LogString("M2511. Invalid file name: " + fn);
            }
            
            // Equals the actual res_num length of the Rescue
            resNumStrTemp = resNumStrTemp.Substring(0, stopPos);

            if (string.IsNullOrEmpty(resNumStrTemp))
            {
                Logger.Instance.LogString("M2512. Invalid file name: " + fn);
            }
            
            // Assign the actual res_num to the out params
            res_num = Convert.ToInt32(resNumStrTemp);

            return true;
        }

        public bool IsRescueFilename(string fn)
        {
            // Only the prefix is checked; the rest of the name is not validated.
            if (fn.StartsWith(RESCUE_D_PREFIX))
            {
                return true;
            }
            return false;
        }
    }
}
