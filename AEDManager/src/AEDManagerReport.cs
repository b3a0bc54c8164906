/*
 * Builds an AED report as PDF pages and can print the result. CreateReport reads the ReportArgs
 * flags and calls section builders for the AED summary, operating parameters, self-test history
 * and current errors, and for each rescue its summary, incident, events and waveform pages. It
 * collects all of them in order before adding them to the single PDFDocument. Every page comes
 * from getDefaultPage, which adds the header, the rules, the footer timestamp, the disclaimer and
 * a running number from pageNumCount, so numbering follows creation order. Most sections fill a
 * PDFDisplayableTable from XMLField lists with localized labels, and the longer ones render it
 * across as many pages as they need.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Obretec.PDFOne;
using GDI=System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AEDManager
{
   /// <summary>
   /// Holds one PDF document per instance. Each CreateReport call appends pages to that same
   /// document, and page numbers keep counting across calls. A new instance restarts numbering at 1
   /// and takes a new footer timestamp.
   /// </summary>
   public class AEDManagerReport
   {
      const float TOP_MARGIN = 14; //leave a gap between the line and the first line of text
      const int LINE_HEIGHT = 5; //big enough to hold a line at font 10
      const int TEXT_HEIGHT = 18; //big enough to hold a line at font 16

      /// <summary>
      /// PDF fonts for the pages. hdr_font is for the header, page_font is the page and document
      /// default, page_font_sm is for the self-test table, and ftr_font and disclaimer_font are for
      /// the footer. The constructor builds all of them from the GDI fonts below.
      /// </summary>
      Obretec.PDFOne.PDFFont hdr_font;
      Obretec.PDFOne.PDFFont page_font;
      Obretec.PDFOne.PDFFont ftr_font;
      Obretec.PDFOne.PDFFont disclaimer_font;
      Obretec.PDFOne.PDFFont page_font_sm;


      /// <summary>
      /// GDI fonts in the localized font family. pg_font is also handed to the waveform renderer,
      /// which draws through GDI-style calls.
      /// </summary>
      System.Drawing.Font pg_font;
      System.Drawing.Font pg_font_sm;
      System.Drawing.Font pg_font_dis;
      System.Drawing.Font pg_font_hdr;

      /// <summary>
      /// Page geometry in points. getDefaultPage builds every page from these values, and the
      /// paginated reports subtract the same values plus TOP_MARGIN to get the table height. The
      /// waveform size is derived from them as well, so one change here moves the footer rule, the
      /// row capacity and the waveform area together.
      /// </summary>
      float leftMargin = 10;
      float rightMargin = 10;

      float topMargin = 1;
      float bottomMargin = 1;
      float headerHeight = 20;
      float footerHeight = 13;

      /// <summary>
      /// The document that receives all generated pages. CreateReport adds the pages only after
      /// every selected section has been built.
      /// </summary>
      PDFDocument doc;
      /// <summary>
      /// Footer text, captured once in the constructor in the general "G" date-time format. Every
      /// page of the report therefore shows the same time, the time the instance was constructed
      /// rather than the time each page was created.
      /// </summary>
      string ftr_text;

      Localize _localize;



      /// <summary>
      /// rpt_name becomes both the PDF title and the subject. Fonts come from the font family that
      /// Localize returns for AppConfig.Preferences.Lang at construction, so later language changes
      /// do not affect this instance's fonts.
      /// </summary>
      public AEDManagerReport(string rpt_name)
      {
         _localize = new Localize(null);

         // The four GDI sizes are 9, 8, 7 and 16 points. They all share the same localized family.
         string fontString=Localize.GetLocalieFontString(AppConfig.Preferences.Lang);
         pg_font = new System.Drawing.Font(fontString, (float)9);
         pg_font_sm = new System.Drawing.Font(fontString, (float)8);
         pg_font_dis = new System.Drawing.Font(fontString, (float)7);
         pg_font_hdr = new System.Drawing.Font(fontString, (float)16);

         // TrueType fonts are embedded as subsets, holding only the glyphs used. Both footer fonts
         // below are built from the same 7-point GDI font.
         page_font = new Obretec.PDFOne.PDFFont(pg_font, false, PDFFontEmbedType.PDF_TT_SUBSET);
         page_font_sm = new Obretec.PDFOne.PDFFont(pg_font_sm, false, PDFFontEmbedType.PDF_TT_SUBSET);
         ftr_font = new Obretec.PDFOne.PDFFont(pg_font_dis, false, PDFFontEmbedType.PDF_TT_SUBSET);
         disclaimer_font=new Obretec.PDFOne.PDFFont(pg_font_dis, false, PDFFontEmbedType.PDF_TT_SUBSET);
         
         
         hdr_font = new Obretec.PDFOne.PDFFont(pg_font_hdr,
             false, PDFFontEmbedType.PDF_TT_SUBSET);

         doc = new PDFDocument();
         // Content streams are left uncompressed. The document default font and the point unit
         // match those that getDefaultPage uses for each page.
         doc.CompressionLevel = PDFCompressionLevel.PDF_NO_COMPRESSION;
         doc.Font = page_font;
         doc.MeasurementUnit = PDFMeasurementUnit.PDF_POINT;

         doc.DocInfo.Author = "";
         doc.DocInfo.Creator = "Example Medical Devices Inc.";
         doc.DocInfo.Subject = rpt_name;
         doc.DocInfo.Title = rpt_name;

         ftr_text = System.DateTime.Now.ToString("G");

         // Page numbers start at 1, and each getDefaultPage call increments the counter.
         pageNumCount = 1;
      }

      /// <summary>
      /// Returns the same document instance. It holds no pages until CreateReport has run.
      /// </summary>
      public Obretec.PDFOne.PDFDocument Document
      {
         get
         {
            return doc;
         }
      }

      

      #region Create AED Summary Page

      /// <summary>
      /// Builds a single summary page. When isAedReport is true, a trailing row gives the number of
      /// rescues. The header becomes the passed text followed by " - " and the localized section
      /// name.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateAEDSummaryPage(string hdr_text, string ftr_text, AED aed, bool isAedReport)
      {
         // create a page with the specified fonts and colors
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_AED_Summary");
         // getDefaultPage uses up a page number here, even if the table ends up with no rows.
         Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);

         //Get the AED Summary Data and add it to the page
         IEnumerable<XMLField> aedSummary = aed.Data.Fields;
         // Left-aligns the first (label) column; the other columns keep the table's default
         // alignment.
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);

         FillSummaryTable(pdt, aedSummary, aed, isAedReport);
         // Renders every row from row 0 onto this one page using the full page height. Unlike the
         // operating-parameter, event and history reports, rows that do not fit get no
         // continuation page.
         pdt.RenderTableOnPage(page, 0, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT), page.GetWidth(PDFMeasurementUnit.PDF_POINT), true);
         return new PDFPage[] { page };        
      }

      /// <summary>
      /// Walks the field list in its own order and turns only the ten recognized keys into
      /// label/value rows; the default case skips any other key. A key that appears twice yields
      /// two rows.
      /// </summary>
      private void FillSummaryTable(PDFDisplayableTable pdt, IEnumerable<XMLField> sum, AED aed, bool isAedReport)
      {
         
         foreach (XMLField xf in sum)
         {
            String printLine;
            switch (xf.Key)
            {
               case "AEDModel":
                  printLine = _localize.LocalString("model_number");
                  String modelNumber = GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, modelNumber });
                  break;

               case "AEDSerial":
                  printLine = _localize.LocalString("AED_Serial");
                  String serialNumber = GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, serialNumber });
                  break;

               case "FirmwareVersion":
                  printLine = _localize.LocalString("localized_string_Software_Version");
                  String fw = GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, fw });
                  break;

               case "HardwareVersion":
                  printLine = _localize.LocalString("Hardware_version");
                  String hw =GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, hw });
                  break;

               case "BatteryCapacityRemaining":
                  printLine = _localize.LocalString("localized_string_BatteryCapacityRemaining");
                  String remaining=GetPrintString(xf.Value);
                  remaining.TrimStart(new char[] { });
                  // Adds a percent sign after the value returned by GetPrintString. A null field
                  // value gives two spaces followed by "%".
                  pdt.AddRow(new string[] { printLine, remaining+"%" });
                  break;

               case "BatteryModelNumber":
                  printLine = _localize.LocalString("localized_string_Battery_Model");
                  String modelNum = GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, modelNum });
                  break;

               case "BatteryInstallationDate":
                  printLine = _localize.LocalString("localized_string_Install_Date");
                  // The stored value is a day count from Globals.EPOCH, parsed by double.Parse in
                  // the current culture; "10" gives the date ten days after EPOCH. Non-numeric
                  // text throws out of this method.
                  DateTime elapsedTime = Globals.EPOCH.AddDays(double.Parse(xf.Value));
                  String DateTimeValue = elapsedTime.ToShortDateString();
                  pdt.AddRow(new string[] { printLine, DateTimeValue });
                  break;

               case "default_language":
                  printLine = _localize.LocalString("primary language.Default_Language");
                  String lang1=GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, lang1 });
                  break;

               case "alternate_language":
                  printLine = _localize.LocalString("primary language.Alternate_Language");
                  String lang2 = GetPrintString(xf.Value);
                  pdt.AddRow(new string[] { printLine, lang2 });
                  break;

               case "SoftwareAcquiredVer":
                  printLine = _localize.LocalString("localized_string_AED_Manager_Version");
                  // The row shows the version of the running assembly, not this field's value. The
                  // field only decides that the row appears and where it sits.
                  string acquiredVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                  pdt.AddRow(new string[] { printLine, acquiredVersion });
                  break;
               default:
                  continue;
            }
         }
         // CreateReport passes IncludeAllRescues as isAedReport, so the rescue count appears only
         // when all rescues are reported. It counts RescueList entries, which can differ from the
         // number of loaded rescues.
         if (isAedReport)
         {
            var localizedNumberOfRescue = _localize.LocalString("localized_string_Number_Of_Rescues");
            var numberOfRescue = aed.RescueList.Count();
            pdt.AddRow(new string[] { localizedNumberOfRescue, numberOfRescue.ToString() });
         }
      }

      #endregion
      
      #region Create AED Operating Parameters Page

      /// <summary>
      /// Reads the AED's current configuration and paginates it. Passing a null rescue to
      /// FillConfigTable makes both SVT rows take their values from the configuration fields.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateAEDOperatingParametersRpt(string hdr_text, string ftr_text, AED aed)
      {
         // create a page with the specified fonts and colors
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_AED_Operating_Parameters");
         List<Obretec.PDFOne.PDFPage> pageList = new List<Obretec.PDFOne.PDFPage>();

         IEnumerable<XMLField> aedSummary = aed.Configuration.Data.Fields;
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);


         FillConfigTable(pdt, aedSummary, null);
         // lastline holds the index of the last row rendered so far, and each pass starts at the
         // row after it. The loop treats RenderTableOnPage's return value as the index of the last
         // row placed. With an empty table, RowCount - 1 is -1, so the loop never runs and no
         // pages are returned.
         int lastline = -1;
         while (lastline != pdt.RowCount - 1)
         {
             Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
             // The available height is the page height less 1 + 1 + 13 + 20 + 14 = 49 points. A
             // 683-point page therefore leaves 634 points for rows.
             lastline = pdt.RenderTableOnPage(page, lastline + 1, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT) -
                 (topMargin + bottomMargin + footerHeight + headerHeight + TOP_MARGIN), page.GetWidth(PDFMeasurementUnit.PDF_POINT), false);
             pageList.Add(page);
         }
         return pageList;
      }


      /// <summary>
      /// Serves both the single selected rescue and each rescue in the all-rescues section. A
      /// non-null rescue switches the header to the snapshot title and makes the SVT rows come from
      /// the rescue's typed config settings.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateRescueOperatingParametersRpt(string hdr_text, string ftr_text, AEDRescue rescue)
      {
         // create a page with the specified fonts and colors
         if (rescue != null)
         {
             hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_AED_Snapshot");
         }
         else
         {
             hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_AED_Operating_Parameters");
         }
         List<Obretec.PDFOne.PDFPage> pageList = new List<Obretec.PDFOne.PDFPage>();

         // A null rescue gives an empty field list, so only the section headings and separators
         // are printed.
         IEnumerable<XMLField> aedOperatingInformation = rescue != null ? rescue.Data.ConfigData.Fields : Enumerable.Empty<XMLField>();
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);

         FillConfigTable(pdt, aedOperatingInformation, rescue);

         // Uses the same pagination as CreateAEDOperatingParametersRpt. Even with a null rescue
         // the table still has headings and separators, so at least one page is made.
         int lastline = -1;
         while (lastline != pdt.RowCount - 1)
         {
             Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
             lastline = pdt.RenderTableOnPage(page, lastline + 1, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT) -
                (topMargin + bottomMargin + footerHeight + headerHeight + TOP_MARGIN), page.GetWidth(PDFMeasurementUnit.PDF_POINT), false);
             pageList.Add(page);
         }
         return pageList;
      }

      /// <summary>
      /// Linear search that returns the first field whose Key matches exactly; string == is a
      /// case-sensitive ordinal comparison. It returns null when nothing matches, and every caller
      /// treats that as a missing setting.
      /// </summary>
      private XMLField FindXmlField(IEnumerable<XMLField> xmlList, string key)
      {
         foreach (XMLField xf in xmlList)
         {
            if (xf.Key == key)
               return xf;
         }
         return null;
      }

      /// <summary>
      /// Lays out the configuration in a fixed order: general settings, a separator, shock
      /// settings, a separator, the adult CPR block, a separator, the pediatric CPR block, then
      /// optionally the compression-device block. Missing fields are logged and their rows are left
      /// out. The two SVT rows are the exception: they are always added. The rescue argument only
      /// decides where the SVT values come from.
      /// </summary>
      private void FillConfigTable(PDFDisplayableTable pdt, IEnumerable<XMLField> config, AEDRescue rescue)
      {
          // printLine and value are reused by every section, and each block sets both before
          // adding its row.
          String printLine;
          String value;

          // The style fields are looked up once up front. The CPR sections below skip their
          // style-dependent rows when a style field is missing.
          XMLField cpr_behavior_ped_style = FindXmlField(config, "cpr_behavior_ped_style");             
              

          // These pre-fetched style fields decide which CPR rows follow. A missing style, or any
          // style other than Compressions_Only or Traditional_CPR, drops every row that depends on
          // it.
          XMLField cpr_behavior_a_style = FindXmlField(config, "cpr_behavior_a_style");

          XMLField cpr_behavior_a_full_timeout_2_time = FindXmlField(config, "cpr_behavior_a_full_timeout_2_time");
          XMLField cpr_behavior_ped_full_timeout_2_time = FindXmlField(config, "cpr_behavior_ped_full_timeout_2_time");
          // The full_timeout choice is fetched early because the Traditional_CPR timeout row
          // prints 0 when that choice is OnlySets.
          XMLField cpr_behavior_a_full_timeout = FindXmlField(config, "cpr_behavior_a_full_timeout");
          XMLField cpr_behavior_ped_full_timeout = FindXmlField(config, "cpr_behavior_ped_full_timeout");

          //Add User ID
          XMLField UserDefID = FindXmlField(config, "UserDefID");
          // The raw OrigValue is printed without localization.
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("UserDefID");
             value = UserDefID.OrigValue;
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
            Logger.Instance.LogString("UserDefID null");
          }

          //Add Primary Language
          UserDefID = FindXmlField(config, "primary_language");
          // From here on, UserDefID is reused as the variable for every lookup, whatever the key.
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("primary_language");
             // Only the two known values are localized; anything else prints as ---.
             switch (UserDefID.OrigValue)
             {
                case "Default_Language":
                   value = _localize.LocalString("primary language.Default_Language");
                   break;

                case "Alternate_Language":
                   value = _localize.LocalString("primary language.Alternate_Language");
                   break;

                default:
                   value = "---";
                   break;
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Primary Lang null");
          }

          //Add overall prompting level
          UserDefID = FindXmlField(config, "overall_prompting_level");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_AED_Overall_Prompting_Level");
             // Advanced, Basic and Standard are localized; any other level prints ---.
             switch (UserDefID.OrigValue)
             {
                case "Advanced":
                   value = _localize.LocalString("localized_string_Advanced");
                   break;
                case "Basic":
                   value = _localize.LocalString("localized_string_Basic");
                   break;
                case "Standard":
                   value = _localize.LocalString("localized_string_Standard");
                   break;
                default:
                   value = "---";
                   break;
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Overall Prompting Level null");
          }

          //Add Volume level
          UserDefID = FindXmlField(config, "prompt_sound_level");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_Volume_Level");
             // Only Low and Maximum have labels here; any other level prints ---.
             switch (UserDefID.OrigValue)
             {
                case "Low":
                   value = _localize.LocalString("localized_string_Low");
                   break;
                case "Maximum":
                   value = _localize.LocalString("Maximum");
                   break;
                default:
                   value = "---";
                   break;
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Volume level null");
          }

          // Add CPR First
          UserDefID = FindXmlField(config, "cpr_first");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_CPR_First");
             value = GetEnabledValue(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("CPR first null");
          }

          //Add Startup prompt
          UserDefID = FindXmlField(config, "initial_prompt");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_Startup_Prompt");
             // The localization key is built from the field key and its value joined by a dot. For
             // example, value X looks up "initial_prompt.X".
             value = UserDefID.Key + "." + UserDefID.OrigValue;
             value = _localize.LocalString(value);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Startup Prompt null");
          }

          //Add Time zone
          XMLField UTCOffset = FindXmlField(config, "p_utc_local_time_offset");
          if (UTCOffset != null)
          {
             int ts;
             // int.Parse reads the offset as a time-zone identifier and throws on non-numeric
             // text. If Globals.GetTimeZoneFromTZID finds no zone, no row is added and nothing is
             // logged.
             ts = int.Parse(UTCOffset.OrigValue);
             TimeZoneInfo tzonei=Globals.GetTimeZoneFromTZID(ts);
             if (tzonei != null)
             {
                printLine = _localize.LocalString("localized_string_Time_Zone_UTC_Offset");
                value = tzonei.DisplayName;
                // The printed text comes from Globals.GetLocalizedTimeZoneString with the zone's
                // Id.
                value = Globals.GetLocalizedTimeZoneString(tzonei.Id);
                pdt.AddRow(new string[] { printLine, value });
             }
          }
          else
          {
             Logger.Instance.LogString("time zone null");
          }
          
          //Add a line
          AddSeperatorLine(pdt);

          //Add Same energy aftr conversion
          UserDefID = FindXmlField(config, "same_energy_after_conversion");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("same_energy_after_conversion");
             value = GetEnabledValue(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Same Energy After Conversion null");
          }

          //Add Shocks per shock sequence
          UserDefID = FindXmlField(config, "max_sequential_shocks");
          if (UserDefID != null)
          {
             // The label joins two localized strings with a space.
             printLine = _localize.LocalString("max_sequential_shocks") + " " + _localize.LocalString("localized_string_Per_Sequence");
             value = GetPrintString(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report max shock per sequence null");
          }

          //Adult Shock energy protocol
          XMLField a_shock_energy1 = FindXmlField(config, "adult_shock_energy_first");
          XMLField a_shock_energy2 = FindXmlField(config, "adult_shock_energy_second");
          XMLField a_shock_energy3 = FindXmlField(config, "adult_shock_energy_third");

          // The adult protocol row needs all three energies. They are printed as raw values
          // separated by spaces, so 150, 150 and 200 give "150 150 200". If any one is missing,
          // the row is dropped.
          if (a_shock_energy1 != null && a_shock_energy2 != null && a_shock_energy3 != null)
          {
             printLine = _localize.LocalString("localized_string_Shock_Energy_Protocol") + " (" + _localize.LocalString("localized_string_ADULT") + ")";
             value = a_shock_energy1.OrigValue + " " + a_shock_energy2.OrigValue + " " + a_shock_energy3.OrigValue;
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report adult shock energys null");
          }
          
          //Adult VFVT energy
          UserDefID = FindXmlField(config, "adult_vfvt_rate");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_VFVT_rate") + " (" + _localize.LocalString("localized_string_ADULT") + ")";
             value = GetPrintString(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report adult vfvt rate null");
          }

          //Adult SVT energy
          printLine = _localize.LocalString("localized_string_SVT_Rate") + " (" + _localize.LocalString("localized_string_ADULT") + ")";
          // The adult SVT row is always added. With no rescue, the value comes from the
          // adult_svt_rate field and stays a single space when that field is missing. With a
          // rescue, it comes from the AdultSVTSetting property converted to text, and the field
          // list is ignored.
          value = " "; //default in case no fields are present
          if (rescue == null)
          {
             UserDefID = FindXmlField(config, "adult_svt_rate");
             if (UserDefID != null)
             {
                value = _localize.GetSvtRateString(UserDefID.OrigValue);
             }
             else
             {
                Logger.Instance.LogString("Report adult svt null");
             }
          }
          else
          {
             value = _localize.GetSvtRateString(rescue.Data.ConfigData.AdultSVTSetting.ToString());
          }
          pdt.AddRow(new string[] { printLine, value });
          
          
          //Pediatric Shock energy protocol
          XMLField p_shock_energy1 = FindXmlField(config, "ped_shock_energy_first");         
          XMLField p_shock_energy2 = FindXmlField(config, "ped_shock_energy_second");
          XMLField p_shock_energy3 = FindXmlField(config, "ped_shock_energy_third");

          // Follows the same all-three rule as the adult protocol, using the pediatric energy
          // fields.
          if (p_shock_energy1 != null && p_shock_energy2 != null && p_shock_energy3 != null)
          {
             printLine = _localize.LocalString("localized_string_Shock_Energy_Protocol") + " (" + _localize.LocalString("localized_string_PEDIATRIC") + ")";
             value = p_shock_energy1.OrigValue + " " + p_shock_energy2.OrigValue + " " + p_shock_energy3.OrigValue;
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report  ped shock energy null");
          }

          //Pediatric VFVT energy
          UserDefID = FindXmlField(config, "ped_vfvt_rate");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("localized_string_VFVT_rate") + " (" + _localize.LocalString("localized_string_PEDIATRIC") + ")";
             value = GetPrintString(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report ped vfvt rate null");
          }

          //Pediatric SVT energy
          printLine = _localize.LocalString("localized_string_SVT_Rate") + " (" + _localize.LocalString("localized_string_PEDIATRIC") + ")";
          // Same sourcing as the adult SVT row, reading ped_svt_rate or PediatricSVTSetting; this
          // row is also always added.
          value = " "; //default in case no fields are present
          if (rescue == null)
          {
             UserDefID = FindXmlField(config, "ped_svt_rate");
             if (UserDefID != null)
             {
                value = _localize.GetSvtRateString(UserDefID.OrigValue);
             }
             else
             {
                Logger.Instance.LogString("Report ped svt null");
             }
          }
          else
          {
             value = _localize.GetSvtRateString(rescue.Data.ConfigData.PediatricSVTSetting.ToString());
          }
          pdt.AddRow(new string[] { printLine, value });

          //Add Seperator line
          AddSeperatorLine(pdt);


          // Section heading row with a blank second cell. It is added even when every adult CPR
          // field is missing.
          pdt.AddRow(new string[] { _localize.LocalString("localized_string_CPR_SETTINGS") + " - " + _localize.LocalString("localized_string_ADULT"), "  " });



          
          //session_type
          UserDefID = FindXmlField(config, "cpr_behavior_a_style");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("cpr_behavior_a_style");
             switch (UserDefID.OrigValue)
             {
                case "Compressions_Only":
                   value = _localize.LocalString("cpr_behavior_a_style.Compressions_Only");
                   break;

                case "Traditional_CPR":
                   value = _localize.LocalString("Traditional_CPR");
                   break;

                default:
                   value = "---";
                   Logger.Instance.LogString("Invalid adult CPR session type");
                   break;
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report adult session type null");
          }

          
          //timeout
          int time;
          // The timeout row depends on the style. Compressions_Only reads the hands-only time, and
          // Traditional_CPR reads the _2_time field. Both values are integer-divided by 1000, so
          // 120000 prints 120 and 1500 prints 1. Convert.ToInt32 throws on non-numeric text.
          if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_hands_only_time");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_timeout");
                time = ((Convert.ToInt32(UserDefID.OrigValue)) / 1000);
                value = time.ToString();
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
               Logger.Instance.LogString("Report adult cpr timeout  null");
             }
          }
          else if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_full_timeout_2_time");
             if (UserDefID != null)
             {
                // For Traditional_CPR the row also needs the full_timeout field. When that field
                // is OnlySets, the time shows as 0, mirroring the set count that shows 0 under
                // OnlyTime further down. If full_timeout is missing, no row is added and nothing
                // is logged.
                if (cpr_behavior_a_full_timeout != null)
                {
                   printLine = _localize.LocalString("cpr_behavior_a_full_timeout");
                   if (cpr_behavior_a_full_timeout.OrigValue == "OnlySets")
                      value = "0";
                   else
                   {
                      time = ((Convert.ToInt32(UserDefID.OrigValue)) / 1000);
                      value = time.ToString();
                   }
                   pdt.AddRow(new string[] { printLine, value });
                }
             }
             else
             {
                Logger.Instance.LogString("Report adult cpr timeout null");
             }
          }
          else
          {
             Logger.Instance.LogString("Invalid adult cpr stype");
          }

          //metronome prompt
          if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_hands_only_compression_prompt");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_prompt");
                switch (UserDefID.OrigValue)
                {
                   case "Ping":
                      value = _localize.LocalString("localized_string_Metrhome_Ping");
                      break;

                   case "Press":
                      value = _localize.LocalString("Press");
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid adult metronome prompt");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult cpr prompt null");
             }
          }
          else if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_full_compression_prompt");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_prompt");
                switch (UserDefID.OrigValue)
                {
                   case "Ping":
                      value = _localize.LocalString("localized_string_Metrhome_Ping");
                      break;

                   case "Press":
                      value = _localize.LocalString("Press");
                      break;

                   case "No_Metronome":
                      value = _localize.LocalString("localized_string_No_Metronome");
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid adult metronome prompt");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult metronome prompt null");
             }
          }

          //Adult metronome rate
          if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_hands_only_compression_rate");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_rate");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult metronome rate null");
             }
          }
          else if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_a_full_compression_rate");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_rate");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult metronome rate null");
             }
          }

          // The end-session, set count, breaths and compressions rows exist only for
          // Traditional_CPR.
          if (cpr_behavior_a_style != null && cpr_behavior_a_style.OrigValue == "Traditional_CPR")
          {
             // OnlyTimeChosen stays false for OnlySets and for any unrecognized value, so only
             // OnlyTime forces the set count to 0.
             var OnlyTimeChosen = false;
             UserDefID = FindXmlField(config, "cpr_behavior_a_full_timeout");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("localized_string_End_session_when");
                switch (UserDefID.OrigValue)
                {
                   case "OnlySets":
                      value = _localize.LocalString("cpr_behavior_a_full_timeout.OnlySets");
                      OnlyTimeChosen = false;
                      break;

                   case "OnlyTime":
                      value = _localize.LocalString("localized_string_Time_Elapses");
                      OnlyTimeChosen = true;
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid adult End session when value");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult End sesion when null");
             }

             // When OnlyTime is chosen, the set count shows 0 whatever is stored; otherwise the
             // stored count is printed.
             UserDefID = FindXmlField(config, "cpr_behavior_a_full_timeout_0_set_count");
             if (UserDefID != null)
             {
                if (cpr_behavior_a_style.OrigValue == "Traditional_CPR")
                {
                   printLine = _localize.LocalString("cpr_behavior_a_full_timeout_0_set_count");
                   if (OnlyTimeChosen)
                      value = "0";
                   else
                      value = GetPrintString(UserDefID.OrigValue);
                   pdt.AddRow(new string[] { printLine, value });
                }
             }
             else
             {
                Logger.Instance.LogString("Report adult num sets null");
             }

             UserDefID = FindXmlField(config, "cpr_behavior_a_full_number_of_breaths");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_number_of_breaths");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult breaths per set null");
             }

             UserDefID = FindXmlField(config, "cpr_behavior_a_full_number_of_compressions");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("localized_string_Compressions_Per_Set");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult num of sets null");
             }
          }


          //Add seperator line         
          AddSeperatorLine(pdt);

          // Pediatric heading row, built with a single cell.
          pdt.AddRow(new string[] { _localize.LocalString("localized_string_CPR_SETTINGS") + " - " + _localize.LocalString("localized_string_PEDIATRIC") });

          
          
          //CPR session type
          UserDefID = FindXmlField(config, "cpr_behavior_ped_style");
          // The pediatric section reuses the adult localization keys for its labels, so both
          // blocks show the same captions.
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("cpr_behavior_a_style");
             switch (UserDefID.OrigValue)
             {
                case "Compressions_Only":
                   value = _localize.LocalString("cpr_behavior_a_style.Compressions_Only");
                   break;

                case "Traditional_CPR":
                   value = _localize.LocalString("Traditional_CPR");
                   break;

                default:
                   value = "---";
                   Logger.Instance.LogString("Invalid ped CPR session type");
                   break;
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report  null");
          }


          //timeout
          if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_hands_only_time");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_timeout");
                time = ((Convert.ToInt32(UserDefID.OrigValue)) / 1000);
                value = time.ToString();
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
               Logger.Instance.LogString("Report ped cpr timeout  null");
             }
          }
          else if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_timeout_2_time");
             if (UserDefID != null)
             {
                if (cpr_behavior_ped_full_timeout != null)
                {
                   printLine = _localize.LocalString("cpr_behavior_a_full_timeout");
                   if (cpr_behavior_ped_full_timeout.OrigValue == "OnlySets")
                      value = "0";
                   else
                   {
                      time = ((Convert.ToInt32(UserDefID.OrigValue)) / 1000);
                      value = time.ToString();
                   }
                   pdt.AddRow(new string[] { printLine, value });
                }
             }
             else
             {
                Logger.Instance.LogString("Report ped cpr timeout null");
             }
          }

          //metronome prompt
          if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_hands_only_compression_prompt");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_prompt");
                switch (UserDefID.OrigValue)
                {
                   case "Ping":
                      value = _localize.LocalString("localized_string_Metrhome_Ping");
                      break;

                   case "Press":
                      value = _localize.LocalString("Press");
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid ped metronome prompt");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped cpr prompt null");
             }
          }
          else if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_compression_prompt");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_prompt");
                switch (UserDefID.OrigValue)
                {
                   case "Ping":
                      value = _localize.LocalString("localized_string_Metrhome_Ping");
                      break;

                   case "Press":
                      value = _localize.LocalString("Press");
                      break;

                   case "No_Metronome":
                      value = _localize.LocalString("localized_string_No_Metronome");
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid ped metronome prompt");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped metronome prompt null");
             }
          }

          //Ped metronome rate
          if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Compressions_Only")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_hands_only_compression_rate");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_rate");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped metronome rate null");
             }
          }
          else if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Traditional_CPR")
          {
             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_compression_rate");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_compression_rate");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report adult metronome rate null");
             }
          }

          // Same Traditional_CPR-only block as the adult one, with OnlyTime forcing the pediatric
          // set count to 0.
          if (cpr_behavior_ped_style != null && cpr_behavior_ped_style.OrigValue == "Traditional_CPR")
          {
             bool OnlyTimeChosen = false;
             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_timeout");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("localized_string_End_session_when");
                switch (UserDefID.OrigValue)
                {
                   case "OnlySets":
                      value = _localize.LocalString("cpr_behavior_a_full_timeout.OnlySets");
                      OnlyTimeChosen = false;
                      break;

                   case "OnlyTime":
                      value = _localize.LocalString("localized_string_Time_Elapses");
                      OnlyTimeChosen = true;
                      break;

                   default:
                      value = "---";
                      Logger.Instance.LogString("Invalid ped End session when value");
                      break;
                }
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped End sesion when null");
             }

             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_timeout_0_set_count");
             if (UserDefID != null)
             {
                if (cpr_behavior_ped_style.OrigValue == "Traditional_CPR")
                {
                   printLine = _localize.LocalString("cpr_behavior_a_full_timeout_0_set_count");
                   if (OnlyTimeChosen)
                      value = "0";
                   else
                      value = GetPrintString(UserDefID.OrigValue);
                   pdt.AddRow(new string[] { printLine, value });
                }
             }
             else
             {
                Logger.Instance.LogString("Report ped num sets null");
             }

             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_number_of_breaths");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("cpr_behavior_a_full_number_of_breaths");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped breaths per set null");
             }

             UserDefID = FindXmlField(config, "cpr_behavior_ped_full_number_of_compressions");
             if (UserDefID != null)
             {
                printLine = _localize.LocalString("localized_string_Compressions_Per_Set");
                value = GetPrintString(UserDefID.OrigValue);
                pdt.AddRow(new string[] { printLine, value });
             }
             else
             {
                Logger.Instance.LogString("Report ped num of compressions per set null");
             }
          }

          //CompressionDevice settings
          UserDefID = FindXmlField(config, "puck_adult_min_comp_rate");
          // The compression-device block starts only when the minimum rate field exists. It adds a
          // separator, a heading row, a rate subheading and then the minimum row. The maximum rate
          // and depth rows below are looked up independently, so they can appear without this
          // heading when only the minimum rate is missing.
          if (UserDefID != null)
          {
             AddSeperatorLine(pdt);
             printLine = _localize.LocalString("localized_string_CPR_Device_SETTINGS");
             value = "  "; //default in case no fields are present
             pdt.AddRow(new string[] { printLine, value });


             printLine = _localize.LocalString("localized_string_Compression_Rate") + " " + _localize.LocalString("localized_string_compression_per_minute");
             value = "  "; //default in case no fields are present
             pdt.AddRow(new string[] { printLine, value });
             printLine = _localize.LocalString("localized_string_Minimum");
             value = GetPrintString(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report adult min comp rate null");
          }

          UserDefID = FindXmlField(config, "puck_adult_max_comp_rate");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("Maximum");
             value = GetPrintString(UserDefID.OrigValue);
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report adult max comp rate null");
          }

          UserDefID = FindXmlField(config, "puck_adult_min_comp_depth");
          if (UserDefID != null)
          {
             // Localize.IsBritishUnits for the current language chooses both the depth caption and
             // the divisor.
             if (Localize.IsBritishUnits(AppConfig.Preferences.Lang))
             {
                printLine = _localize.LocalString("localized_string_Compression_Depth_inch");
             }
             else
             {
                printLine = _localize.LocalString("localized_string_Compression_Depth_in_cm");
             }
             value = "  "; //default in case no fields are present
             pdt.AddRow(new string[] { printLine, value });
             printLine = _localize.LocalString("localized_string_Minimum");
             if (Localize.IsBritishUnits(AppConfig.Preferences.Lang))
             {
                double inchResult = Convert.ToDouble(UserDefID.OrigValue) / 2540;
                value = inchResult.ToString("F1");
             }
             else
             {
                double result = Convert.ToDouble(UserDefID.OrigValue) / 1000;
                value = result.ToString("F1");
             }
             pdt.AddRow(new string[] { printLine, value });
          }
          else
          {
             Logger.Instance.LogString("Report min compression depth null");
          }

          UserDefID = FindXmlField(config, "puck_adult_max_comp_depth");
          if (UserDefID != null)
          {
             printLine = _localize.LocalString("Maximum");
             if (Localize.IsBritishUnits(AppConfig.Preferences.Lang))
             {
                double inchResult = Convert.ToDouble(UserDefID.OrigValue) / 2540;
                value = inchResult.ToString("F1");
             }
             else
             {
                double result = Convert.ToDouble(UserDefID.OrigValue) / 1000;
                value = result.ToString("F1");
             }
             pdt.AddRow(new string[] { printLine, value });
             // The closing separator is added only together with the maximum depth row.
             AddSeperatorLine(pdt);
          }
          else
          {
             Logger.Instance.LogString("Report max compression depth null");
          }          
      }

      /// <summary>
      /// Null becomes two spaces; any other value goes through Localize.GetEventLogString.
      /// </summary>
      private string GetPrintString(String value)
      {
         if (value == null)
         {
            return "  ";
         }
         return _localize.GetEventLogString(value);
      }

      /// <summary>
      /// Only the exact, case-sensitive text "Enabled" maps to the enabled label. Null, empty or
      /// any other text shows as disabled.
      /// </summary>
      private string GetEnabledValue(string value)
      {
         if (value == "Enabled")
         {
            return _localize.LocalString("localized_string_Enabled");
         }
         return _localize.LocalString("localized_string_Disabled");
      }

      /// <summary>
      /// Adds one row with 40 dashes in each of its two cells.
      /// </summary>
      private void AddSeperatorLine(PDFDisplayableTable pdt)
      {
         pdt.AddRow(new string[] { "----------------------------------------", "----------------------------------------" });

      }
      #endregion

      #region Create Battery Information Page

      /// <summary>
      /// Builds one page with a single row. PercentCapacityRemainingReported is divided by 1000
      /// before formatPercent, whose "P1" format multiplies by 100 and keeps one decimal.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateAEDBatteryInformationRpt(string hdr_text, string ftr_text, AED aed)
      {
         // create a page with the specified fonts and colors
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Battery_Information");
         Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);

         PDFDisplayableTable pdt = new PDFDisplayableTable();

         //add the rows to the display table
         BATTERY_INFO_LOG_DATA bat = aed.BatteryInfo;
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_BatteryCapacityRemaining") + ": ", formatPercent(bat.PercentCapacityRemainingReported / 1000) });
         
         //render the table to the page
         pdt.RenderTableOnPage(page, 0, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT), page.GetWidth(PDFMeasurementUnit.PDF_POINT), true);

         return new PDFPage[] { page };
      }
      #endregion

      #region Create AED Self-Test History Page

      /// <summary>
      /// Lists completed self-tests from the AED event log in entry order, limited to events near
      /// the last shown event. The header row is always present, so at least one page is made even
      /// when there are no events.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateAEDSelfTestHistoryRpt(string hdr_text, string ftr_text, AED aed)
      {
          hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Selftest_History");
          List<Obretec.PDFOne.PDFPage> pageList = new List<Obretec.PDFOne.PDFPage>();

         //Get the AED Selftest History Data and add it to the page
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);
         pdt.FirstRowIsHeader = true;
         pdt.AddRow(new string[] {
             Localize.LocalMessage("localized_string_Date_Time"),
             Localize.LocalMessage("localized_string_Seltest"),
             Localize.LocalMessage("localized_string_Details")
         });


         // The brace-less nested ifs act as one chained condition. The table stays header-only
         // unless the list has at least two events and at least one of them has ShowEvent == 1.
         if (aed != null)
         if (aed.EventLogData != null)
         if (aed.EventLogData.EventDataList != null)
         if (aed.EventLogData.EventDataList.Count > 1 && aed.EventLogData.EventDataList.Any(x => x.ShowEvent == 1))
         {
            // The history is listed only when at least one event has ShowEvent == 1, so Last()
            // always finds an entry.
            var last = aed.EventLogData.EventDataList.Where(x => x.ShowEvent == 1).OrderBy(x => x.EntryNumber).Last();
            // The cutoff is the last shown event's timestamp minus 60*60*24*30 = 2,592,000
            // seconds, and events before it are skipped. Timestamps are unsigned seconds from
            // Globals.EPOCH, as the conversion further down uses them.
            uint oneyear = last.Timestamp-(60*60*24*30);

            // The filter and sort are repeated here, so events are walked in EntryNumber order,
            // not timestamp order.
            foreach (var ev in aed.EventLogData.EventDataList.Where(x => x.ShowEvent == 1).OrderBy(x => x.EntryNumber))
            {
               var val = new System.Text.StringBuilder();

               if (ev.Timestamp >= oneyear)
               {
                  // Builds the details text from sub-entries that have a non-null Name, a non-null
                  // EnumValue and Show == 1. Each one adds its localized name, followed directly
                  // by the localized enum value and a space.
                  foreach (var sub in ev.GsaSubInfoList)
                  {
                     if ((sub.Name != null) && (sub.Show == 1))
                     if ((sub.EnumValue != null) && (sub.Show == 1))
                     {
                        string strname = _localize.GetEventLogString(sub.Name.TrimEnd(new char[] { }));
                        var strenum= sub.Value.TrimEnd(new char[] { });
                        if (sub.EnumValue != null)
                        {
                           strname = strname + _localize.GetEventLogString(sub.EnumValue) + " ";
                           val.Append(strname);
                        }
                        else
                        {
                           strname = strname + sub.Value + " ";
                           val.Append(strname);
                        }
                     }
                  }

                  // Converts seconds since EPOCH to the AED's local time and shows the short date
                  // and short time, separated by two spaces.
                  LocalDateTime ldt = aed.ConvertToAEDLocalTime(Globals.EPOCH.AddSeconds(ev.Timestamp));
                  string date = ldt.DateTime.ToShortDateString() + "  " + ldt.DateTime.ToShortTimeString();

                  // Only Selftest events are listed, and only when their details text contains the
                  // localized Completed string. Other events still go through the formatting above
                  // but add no row.
                  if (ev.EventName == "Selftest")
                  {
                     String completed = val.ToString();
                     if (completed.Contains(_localize.GetEventLogString("Completed")))
                     {
                        pdt.AddRow(new string[] { date, GetPrintString(ev.LocalizedName), completed });
                     }
                  }
               }
            }
         }
             
         // create a page with the specified fonts and colors
         int lastline = -1;
         while (lastline != pdt.RowCount - 1)
         {
            Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
            // History pages use the smaller 8-point font.
            page.Font = page_font_sm;

            lastline = pdt.RenderTableOnPage(page, lastline + 1, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT) -
               (topMargin + bottomMargin + footerHeight + headerHeight + TOP_MARGIN), page.GetWidth(PDFMeasurementUnit.PDF_POINT), false);
            pageList.Add(page);
         }

         return pageList;
      }
      #endregion

      #region Create Saved Rescue Report Pages

      #region Create Saved Rescue Waveform Page

      /// <summary>
      /// Renders the rescue's waveform through WaveformPrintDocument, one PDF page per printed
      /// page, until AdvancePage returns false. The scale arguments become the display's sub-grid
      /// settings, and includePuck turns on the compression-device data. The loop always produces
      /// at least one page.
      /// </summary>
      IEnumerable<Obretec.PDFOne.PDFPage> CreateRescueWaveformPages(string hdr_text, string ftr_text, AEDRescue rescue, int mmPerSec, int mmPerMV, int mmPerG, bool includePuck, bool showSubGrids)
      {
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Waveform");
         //get some information about the page
         //margines, fonts, line sizes
         List<PDFPage> pageList = new List<PDFPage>();

         //get the data to print
         WaveformPrintDocument pd = new WaveformPrintDocument(new WaveformDisplay { ResData = rescue.Data, SubGridsPerSecond = mmPerSec, SubGridsPerMv = mmPerMV, SubGridsPerG = mmPerG, DisplayPuckData = includePuck });
         pd.ShowSubGrid=showSubGrids;

         bool pageOK = true;
         while (pageOK)
         {
            Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
            // The printable size is in hundredths of an inch less the margins divided by
            // 0.73. For example, a page width of W inches gives W*100 - (10+10)/0.73 ≈ W*100 - 27.4.
            // Width and height are each passed twice, in the same order.
            pd.PrintSinglePage(new GraphicsWrapper(page), 0, 14,
               //printable width
               (int)(page.GetWidth(PDFMeasurementUnit.Inch) * 100 - (leftMargin + rightMargin) / 0.73f),
               //printable Height - bottom marigin - HeaderHeight/0.73f
               (int)(page.GetHeight(PDFMeasurementUnit.Inch) * 100 - (topMargin + bottomMargin + footerHeight + headerHeight) / 0.73f),
               //printable width
               (int)(page.GetWidth(PDFMeasurementUnit.Inch) * 100 - (leftMargin + rightMargin) / 0.73f),
               //printable Height - bottom marigin - HeaderHeight/0.73f
               (int)(page.GetHeight(PDFMeasurementUnit.Inch) * 100 - (topMargin + bottomMargin + footerHeight + headerHeight) / 0.73f),
               true, pg_font);

            pageList.Add(page);

            pageOK = pd.AdvancePage();
            // Forces a garbage collection after each waveform page.
            GC.Collect();
         }
         return pageList;
      }

      #endregion

      #region Create Saved Rescue summary Page

      /// <summary>
      /// Builds one page of key rescue facts in three columns, the third always empty. A null
      /// install date or capacity prints ----. The capacity row still gets a percent sign, so a
      /// missing value shows as ----%.
      /// </summary>
      IEnumerable<Obretec.PDFOne.PDFPage> CreateRescueSummaryPages(string hdr_text, string ftr_text, AEDRescue rescue)
      {
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Rescue_Summary");

         Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
         IncidentData incident = rescue.Data.Incident;
         AEDSummaryData aed = rescue.Data.AEDData;
         PatientDemographics demo = rescue.Data.Demographics;

         PDFDisplayableTable pdt = new PDFDisplayableTable();
         string CapacityRemaining;
         string DateTimeValue;
         DateTime elapsedTime;

         if (rescue.Data.AEDData.BatteryInstallationDate == null)
         {
             DateTimeValue = "----";
         }
         else
         {
             // As in the AED summary, the install date is a day count from Globals.EPOCH.
             elapsedTime = Globals.EPOCH.AddDays(double.Parse(rescue.Data.AEDData.BatteryInstallationDate));
             DateTimeValue = elapsedTime.ToShortDateString();
         }

         if (rescue.Data.AEDData.BatteryCapacityRemaining.Value == null)
         {
             CapacityRemaining = "----";
         }
         else
         {
             CapacityRemaining = rescue.Data.AEDData.BatteryCapacityRemaining.Value;
         }

         // The parent AED converts the incident time using the rescue's snapshot UTC offset. The
         // result is followed by "(+-)" and the localized DST label.
         LocalDateTime ldt = rescue.Parent.ConvertToAEDLocalTime(incident.IncidentDateTime, rescue.Data.SnapShotUTCOffset);
         String DateTimeValue1 = ldt.ToString() + "(+-)" + Localize.LocalMessage("localized_string_DST");

         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Incident_ID") + ":", incident.IncidentID, string.Empty });
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Date_Time") + ":", DateTimeValue1, string.Empty });
         // The duration row prints ECGData.Length as is, with no unit conversion.
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Rescue_Duration") + ":", rescue.Data.ECGData.Length.ToString(), string.Empty });
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Number_of_Shocks") + ":", rescue.Data.NumOFShocks.ToString(), string.Empty });
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Battery_Model") + ":", rescue.Data.AEDData.BatteryModelNumber, string.Empty });
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Install_Date") + ":", DateTimeValue, string.Empty });
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_BatteryCapacityRemaining") + ":", CapacityRemaining + "%", string.Empty });                  

         pdt.RenderTableOnPage(page, 0, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT),
            page.GetWidth(PDFMeasurementUnit.PDF_POINT), true);

         return new PDFPage[] { page };
      }
      #endregion

      #region Create Saved Rescue Incident Page

      /// <summary>
      /// Prints the incident number and date first. Then it adds one row per field of
      /// RescueTemplate.SelectedTemplate, in template order, skipping IncidentDate and
      /// IncidentNumber because they are already at the top.
      /// </summary>
      IEnumerable<Obretec.PDFOne.PDFPage> CreateRescueIncidentPages(string hdr_text, string ftr_text, AEDRescue rescue)
      {
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Incident_Information");

         Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
         IncidentData incident = rescue.Data.Incident;
         AEDSummaryData aed = rescue.Data.AEDData;
         PatientDemographics demo = rescue.Data.Demographics;

         //dates go here
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);

         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Incident_Number"), incident.IncidentID, string.Empty });
         LocalDateTime ldt = rescue.Parent.ConvertToAEDLocalTime(incident.IncidentDateTime, rescue.Data.SnapShotUTCOffset);
         pdt.AddRow(new string[] { Localize.LocalMessage("localized_string_Date"), ldt.DateTime.ToShortDateString(), string.Empty });

         //iterate through every field in the List of Fields
         foreach (FieldDef def in RescueTemplate.SelectedTemplate)
         {
             string key = def.Key;
             if (key == "IncidentDate")
             {
                 //already printed
             }
             else if (key == "IncidentNumber")
             {
                 //already printed
             }
             else
             {
                 string strValue = "";
                 // A field absent from ExtendedData still gets a row with an empty value; present
                 // values pass through GetPrintString. The label comes from the template
                 // description via GetPatientInfoString.
                 XMLField field = rescue.Data.ExtendedData.Get(key);
                 if (field != null)
                 {
                     strValue = field.Value;
                     strValue = GetPrintString(strValue);
                 }
                 pdt.AddRow(new string[] { _localize.GetPatientInfoString(def.Description), strValue, string.Empty });
             }
         }

         pdt.RenderTableOnPage(page, 0, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT),
            page.GetWidth(PDFMeasurementUnit.PDF_POINT), true);

         return new PDFPage[] { page };
      }
      #endregion

      #region Create Saved Rescue Events Page

      /// <summary>
      /// Lists rescue annotations with their elapsed times, paginated like the configuration
      /// report. The header row guarantees at least one page.
      /// </summary>
      IEnumerable<Obretec.PDFOne.PDFPage> CreateRescueEventPages(string hdr_text, string ftr_text, AEDRescue rescue)
      {

         // This WaveformDisplay is used only for its electrode-state helpers.
         WaveformDisplay wd=new WaveformDisplay();
         
         hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Rescue_Events");
         List<Obretec.PDFOne.PDFPage> pageList = new List<Obretec.PDFOne.PDFPage>();
         PDFDisplayableTable pdt = new PDFDisplayableTable();
         pdt.FirstRowIsHeader = true;
         pdt.AddRow(new string[] { 
            Localize.LocalMessage("localized_string_Elapsed_Time"), 
            Localize.LocalMessage("localized_string_Event") 
         });
         
         //add all of the rows
         foreach (RescueMetaData ev in rescue.Data.Events.Where(c => c.GetType() == typeof(RescueSubAnnotation)).OrderBy(ev=>ev.ElapsedTime))
         {
            // Electrode-state annotations take their text from WaveformDisplay. The others are
            // looked up by localized name and skipped when Localize returns null.
            if (wd.IsElectrodeStateAnn(ev))
            {
               string printString = wd.GetAnnString(ev);
               pdt.AddRow(new string[] {  Localize.TimeSpanToString(ev.ElapsedTime), printString });
            }
            else
            {
               String localizedString = _localize.GetAnnString(ev.LocalizedName);
               if (localizedString != null)
               {
                  string printString = _localize.GetAnnString(ev.LocalizedName);
                  pdt.AddRow(new string[] {  Localize.TimeSpanToString(ev.ElapsedTime), printString });
               }                                                     
            }

         }

         // create a page with the specified fonts and colors
         int lastline = -1;
         while (lastline != pdt.RowCount - 1)
         {
            Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);
            lastline = pdt.RenderTableOnPage(page, lastline + 1, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT) -
               (topMargin + bottomMargin + footerHeight + headerHeight + TOP_MARGIN), page.GetWidth(PDFMeasurementUnit.PDF_POINT), false);
            pageList.Add(page);
         }

         return pageList;
      }
      #endregion
      #endregion

      #region Create Report From Selected Options
      /// <summary>
      /// Builds the sections in a fixed order and appends every page to doc at the end. hdr_text is
      /// the header prefix for all sections. The footer is the construction-time ftr_text field,
      /// not anything in args.
      /// </summary>
      public void CreateReport(ReportArgs args)
      {
         string hdr_text = args.HeaderText;
         List<Obretec.PDFOne.PDFPage> pdfPageList=new List<Obretec.PDFOne.PDFPage>();
         //AED SECTION         
         #region print AED report
         if (args.IncludeAEDReport)
         {

            // IncludeAllRescues also serves as the flag that adds the rescue count to the summary.
            if (args.IncludeAEDSummary)
            {
                pdfPageList.AddRange(CreateAEDSummaryPage(hdr_text, ftr_text, args.AED, args.IncludeAllRescues));
            }

            if (args.IncludeAEDConfiguration)
            {
                // When all rescues are reported, the configuration comes from the AED itself.
                // Otherwise it comes from args.Rescue, which may be null and then yields a
                // headings-only table.
                if (args.IncludeAllRescues)
                {
                    pdfPageList.AddRange(CreateAEDOperatingParametersRpt(hdr_text, ftr_text, args.AED));
                }
                else
                {
                    pdfPageList.AddRange(CreateRescueOperatingParametersRpt(hdr_text, ftr_text, args.Rescue));
                }
            }

            // Self-test history and current errors are produced only in the all-rescues case, even
            // when their own flags are set.
            if (args.IncludeAllRescues)
            {
                if (args.IncludeAEDEventLog)
                {
                    pdfPageList.AddRange(CreateAEDSelfTestHistoryRpt(hdr_text, ftr_text, args.AED));
                }
                if (args.IncludeCurrentErrors)
                {
                    pdfPageList.AddRange(CreateCurrentErrorsPage(hdr_text, ftr_text, args.AED));
                }
            }
         }
         #endregion

         #region Print Rescue Report
         // The summary, incident, events and waveform builders read args.Rescue's data without a
         // null check, so they need a non-null rescue.
         if (args.IncludeRescueReport)
         {
             if (args.IncludeRescueSummary)
             {
                 pdfPageList.AddRange(CreateRescueSummaryPages(hdr_text, ftr_text, args.Rescue));
             }
             if (args.IncludeIncidentDetails)
             {
                 pdfPageList.AddRange(CreateRescueIncidentPages(hdr_text, ftr_text, args.Rescue));
             }
             if (args.IncludeEventsList)
             {
                 pdfPageList.AddRange(CreateRescueEventPages(hdr_text, ftr_text, args.Rescue));
             }
             if (args.IncludeWaveform)
             {
                pdfPageList.AddRange(CreateRescueWaveformPages(hdr_text, ftr_text, args.Rescue, args.MmPerSec, args.MmPerMV, args.MmPerG, args.IncludePuck, args.ShowSubGrids));
             }
         }
         #endregion

         #region Print All Saved Rescues
         if (args.IncludeAllRescues)
         {
             //do this in an orderly fashion, and limit the number wedo
             if (args.AED.Rescues.Count() < args.AED.RescueList.Count())
             {
                 //load them all
                 foreach (RescueRecord record in args.AED.RescueList)
                 {
                     args.AED.LoadOneRescue(record, true);
                 }
             }

             int i = 0;
             // Newest incident first. The counter stops after ten rescues, so an AED with 15
             // rescues gets its ten most recent. Each rescue always gets summary, configuration
             // snapshot, events and waveform pages; incident details follow
             // IncludeIncidentDetails.
             foreach (var rescue in args.AED.Rescues.OrderByDescending(x => x.Data.Incident.IncidentDateTime))
             {
                 pdfPageList.AddRange(CreateRescueSummaryPages(hdr_text, ftr_text, rescue));
                 pdfPageList.AddRange(CreateRescueOperatingParametersRpt(hdr_text, ftr_text, rescue));
                 if (args.IncludeIncidentDetails)
                 {
                     pdfPageList.AddRange(CreateRescueIncidentPages(hdr_text, ftr_text, rescue));
                 }
                 pdfPageList.AddRange(CreateRescueEventPages(hdr_text, ftr_text, rescue));
                 pdfPageList.AddRange(CreateRescueWaveformPages(hdr_text, ftr_text, rescue, args.MmPerSec, args.MmPerMV, args.MmPerG, args.IncludePuck, args.ShowSubGrids));

                 i++;
                 if (i >= 10)//no more than 10 rescues
                 {
                     break;
                 }
             }
         }
         #endregion


          //add all the generated pages to the base pdf document
          foreach(var page in pdfPageList)
          {
              // Pages join the document in creation order, which matches the numbers that
              // getDefaultPage stamped on them.
              doc.AddPage(page);
          };
          
      }

      #endregion
      /// <summary>
      /// Loads doc into the library printer after adjusting the page margins, then prints it. The
      /// using block disposes of the printer afterwards.
      /// </summary>
      public void PrintDoc(PrinterSettings ps)
      {
         using (Obretec.PDFOne.PDFPrinter.PDFPrinter pdfp = new Obretec.PDFOne.PDFPrinter.PDFPrinter())
         {
            //copy all the options
            pdfp.PrintOptions = ps;

            // The top margin is half the amount by which the paper height exceeds 948, using
            // integer division. PageSettings measures in hundredths of an inch, so a height of
            // 1100 gives 76. The bottom margin is set to 0.
            pdfp.PrintOptions.DefaultPageSettings.Margins.Top
               = (pdfp.PrintOptions.DefaultPageSettings.PaperSize.Height - 948) / 2;

            pdfp.PrintOptions.DefaultPageSettings.Margins.Bottom = 0;

            // The left margin works the same way against 650: a width of 850 gives 100. The right
            // margin is set to 0.
            pdfp.PrintOptions.DefaultPageSettings.Margins.Left
               = (pdfp.PrintOptions.DefaultPageSettings.PaperSize.Width - 650) / 2;

            pdfp.PrintOptions.DefaultPageSettings.Margins.Right = 0;



            pdfp.LoadDocument(doc);
            pdfp.PageScaleType = Obretec.PDFOne.PDFPrinter.PrintScaleType.PDFPRINT_IGNORE_PAGE_SIZE;
            pdfp.Print();
         }
      }

      #region Utility methods

      /// <summary>
      /// Running page number, shared by all sections. It starts at 1 in the constructor and rises
      /// once per getDefaultPage call.
      /// </summary>
      int pageNumCount;
      /// <summary>
      /// Creates a page with the standard decoration: the section header at top left with a rule
      /// under it, the timestamp footer at bottom left, the localized disclaimer centered, and the
      /// page number at bottom right. The page number is taken and advanced here, so a page that is
      /// created and then discarded still uses up a number.
      /// </summary>
      private PDFPage getDefaultPage(string header, string footer)
      {
          // Fixed page size of 468 by 683 points. The header, footer and margin fields are passed
          // in the order shown, and the printer's paper size does not change them.
          Obretec.PDFOne.PDFPage page = new PDFPage(468f, 683f,
              headerHeight, footerHeight,
              leftMargin, topMargin,
              rightMargin, bottomMargin,
              PDFMeasurementUnit.PDF_POINT);

         float pageHeight = page.GetHeight(PDFMeasurementUnit.PDF_POINT);
         float pageWidth = page.GetWidth(PDFMeasurementUnit.PDF_POINT);

         
         page.MeasurementUnit = PDFMeasurementUnit.PDF_POINT;
         page.Font = page_font;
         page.AddHeaderText(header, hdr_font,
            PDFHAlignment.PDF_ALIGN_LEFT,
            PDFVAlignment.PDF_ALIGN_CENTER);
         // Rule under the header at y = 10, spanning the width less both margins: 468 - 10 - 10 =
         // 448 points.
         page.DrawLine(0, 10, pageWidth - leftMargin - rightMargin, 10);
         page.AddFooterText(footer, ftr_font,PDFHAlignment.PDF_ALIGN_LEFT,PDFVAlignment.PDF_ALIGN_BOTTOM);
         // Rule above the footer at pageHeight - 13 - 1 - 1 - 20 - 4; a 683-point page puts it at
         // y = 644.
         page.DrawLine(0, pageHeight - footerHeight - bottomMargin - topMargin - headerHeight- 4,
            pageWidth - leftMargin - rightMargin, pageHeight - footerHeight - bottomMargin - topMargin - headerHeight - 4);

         //footer for page numbers and disclaimer
         string sDisclaimer = _localize.LocalString("localized_string_Not_For_Diagnosis");
         page.AddFooterText( sDisclaimer, disclaimer_font,PDFHAlignment.PDF_ALIGN_CENTER,PDFVAlignment.PDF_ALIGN_BOTTOM);
         page.AddFooterText( pageNumCount.ToString(), ftr_font,PDFHAlignment.PDF_ALIGN_RIGHT,PDFVAlignment.PDF_ALIGN_BOTTOM);
         pageNumCount++;

          return page;
      }

      /// <summary>
      /// Adds the label, then either the field's Value or the localized "not available" text in
      /// braces. A missing key makes the Hashtable indexer return null, which fails the is-check
      /// and lands in the else branch. A value of any other type does the same.
      /// </summary>
      static void addConfigItem(ArrayList list, Hashtable data, String label, string key)
      {
         list.Add(label);
         if (data[key] is XMLField)
         {
            XMLField field = (data[key] as XMLField);
            list.Add(field.Value);
         }
         else
         {
            list.Add("{" + Localize.LocalMessage("not available") + "}");
         }
      }

      /// <summary>
      /// Returns "city, state zip" when any part is non-empty, otherwise an empty string. Null
      /// parts format as empty text, so a zip of 12345 alone gives ",  12345".
      /// </summary>
      static string formatAddress(String city, String state, String zip)
      {
         if ((city != null && city.Length > 0) ||
            (state != null && state.Length > 0) ||
            (zip != null && zip.Length > 0))
         {
            return string.Format("{0}, {1} {2}", city, state, zip);
         }
         return string.Empty;
      }

      /// <summary>
      /// Joins the names with one space. Null parts become empty, so a missing first name leaves a
      /// leading space.
      /// </summary>
      static string formatName(String first, String last)
      {
         return string.Format("{0} {1}", first, last);
      }

      //format a counter from the start of the rescue
      static string formatTime(int i)
      {
         // Treats i as seconds after today's midnight and passes the result to the DateTime
         // overload. For example, 3725 gives 01:02:05, and 90000 wraps past one day to 01:00:00.
         DateTime dt = DateTime.Now;

         return formatTime(dt.Date.AddSeconds((double)i));
      }

      /// <summary>
      /// Null gives an empty string; otherwise the time is shown in 24-hour HH:mm:ss form.
      /// </summary>
      static string formatTime(DateTime? dt)
      {
         if (dt == null)
         {
            return string.Empty;
         }
         return dt.Value.ToString("HH:mm:ss");
      }

      /// <summary>
      /// "d" is the current culture's short date pattern; null gives an empty string.
      /// </summary>
      static string formatDate(DateTime? dt)
      {
         if (dt == null)
         {
            return string.Empty;
         }
         return dt.Value.ToString("d");
      }

      /// <summary>
      /// "P1" multiplies by 100 and keeps one decimal with the culture's percent sign, so 0.853
      /// gives 85.3 and the sign.
      /// </summary>
      static string formatPercent(double d)
      {
         return d.ToString("P1");
      }

      /// <summary>
      /// Null becomes an empty string; other strings are returned unchanged.
      /// </summary>
      static string formatString(String s)
      {
         if (s == null)
         {
            return string.Empty;
         }
         return s;
      }
      #endregion


      /// <summary>
      /// Builds one page of the AED's current errors, newest first. With no errors the table has no
      /// rows at all, not even a header.
      /// </summary>
      public IEnumerable<Obretec.PDFOne.PDFPage> CreateCurrentErrorsPage(string hdr_text, string ftr_text, AED aed)
      {
          // create a page with the specified fonts and colors
          hdr_text = hdr_text + " - " + Localize.LocalMessage("localized_string_Current_Errors");
          Obretec.PDFOne.PDFPage page = getDefaultPage(hdr_text, ftr_text);

          List<AEDError> s = aed.Data.Errors;
          PDFDisplayableTable pdt = new PDFDisplayableTable();
          pdt.SetColumnAlignment(0, PDFAlignment.PDF_LEFT);

          FillCurrentErrorsTable(pdt, s, aed);

          pdt.RenderTableOnPage(page, 0, 0, TOP_MARGIN, page.GetHeight(PDFMeasurementUnit.PDF_POINT), page.GetWidth(PDFMeasurementUnit.PDF_POINT), true);
          return new PDFPage[] { page };
      }

      private void FillCurrentErrorsTable(PDFDisplayableTable pdt, List<AEDError> errs, AED aed)
      {
          // FirstRowIsHeader is set before the empty checks, so it applies even to a table left
          // without rows.
          pdt.FirstRowIsHeader = true;

          if (errs == null)
          {
              return;
          }
          if (errs.Count < 1)
          {
              return;
          }

          pdt.AddRow(new string[] {
             Localize.LocalMessage("localized_string_Date_Time"),
             Localize.LocalMessage("localized_string_Error_ID")
         });


          string DateTimeValue;
          // Sorted newest first by Time. Each ID is shown as uppercase hex with a 0x prefix, so
          // 255 gives 0xFF.
          foreach (AEDError sr in errs.OrderByDescending(x => x.Time))
          {
              LocalDateTime ldt = aed.ConvertToAEDLocalTime(sr.Time);
              DateTimeValue = ldt.ToString();

              pdt.AddRow(new string[] { DateTimeValue, "0x" + sr.ID.ToString("X") });
          }
      }
   }
}
