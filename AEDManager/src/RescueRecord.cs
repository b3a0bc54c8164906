/*
 * Describes one rescue file by its path. The constructor fills the incident time, incident ID and
 * rescue number by parsing the file name with RescueFileNameHandler.GetTimeAndResnum. IsOnAed is a
 * flag that callers set.
 */
using System;

namespace AEDManager
{
   public class RescueRecord
   {
       private String path;
       private DateTime m_IncidentDateTime;
       public String m_IncidentID;
       public int m_RescueNumber;
       private bool m_IsOnAed;


       public RescueRecord(String newpath)
       {
           // A null or empty path is logged and reported to the user, then the constructor returns
           // early without parsing, so path stays null.
           if (!String.IsNullOrEmpty(newpath))
           {
               // Zero ticks is the value the time keeps unless parsing sets it.
               m_IncidentDateTime = new DateTime(0);
               path = newpath;
           }
           else
           {
               Logger.Instance.LogString("M2644. RescueRecord, invalid path to RescueRecord: "+newpath);
               System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_msg_Could_not_find_file"));
               return;
           }
           RescueFileNameHandler rnh = new RescueFileNameHandler();
           m_IsOnAed = false;
           // If parsing fails, the record is still created, and the fields hold whatever they have
           // after the call.
           if (!rnh.GetTimeAndResnum(newpath, ref m_IncidentDateTime, ref m_IncidentID,ref m_RescueNumber))
           {
               Logger.Instance.LogString("M2645. RescueRecord, could not parse rescue file name:" + newpath); 
           }
       }

       public String GetPath()
       {
           return path;
       }

       public bool IsOnAed
       {
           get {return m_IsOnAed;}
           set {m_IsOnAed = value;}
       }

       public DateTime IncidentDateTime
       {
           get {return m_IncidentDateTime;}
       }

       public int RescueNumer
       {
           get {return m_RescueNumber; }
       }
   }
}
