/*
 * Loads the extended-data field template from ExtTemplate.xml beside the running assembly and
 * turns each DataItem element into a FieldDef. SelectedTemplate reads the file on first use and
 * keeps the list in a static field shared by all callers, so later reads return that same list.
 * Option texts for known English values are swapped for localized strings as they are read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;

namespace AEDManager
{
    public class RescueTemplate
    {

        private static List<FieldDef> _template;


        public static List<FieldDef> SelectedTemplate
        {
            get
            {
                if (_template == null)
                {
                    DirectoryInfo currentAssemblyDirInfo = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory;
                    FileInfo templateFile = new FileInfo(Path.Combine(currentAssemblyDirInfo.FullName, "ExtTemplate.xml"));

                    // A missing file returns a fresh empty list without caching it, so the file is
                    // looked for again on the next access.
                    if (!templateFile.Exists)
                    {
                        return new List<FieldDef>();
                    }

                    XmlReader reader = XmlReader.Create(templateFile.FullName);
                    try
                    {
                        XmlDocument template = new XmlDocument();
                        template.Load(reader);

                        // If loading or parsing throws, _template stays null and the next access
                        // tries again.
                        _template = ReadTemplate(template);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                return _template;
            }
        }


        public static List<FieldDef> ReadTemplate(XmlDocument template)
        {
            List<FieldDef> retVal = new List<FieldDef>();

            XmlElement root = template.DocumentElement;

            // Only direct DataItem children of the root are read, and each one gives a single
            // FieldDef in document order.
            foreach (XmlElement dataInfoElement in root.SelectNodes("DataItem"))
            {
                FieldDef fieldDef = new FieldDef();

                // Each named child element must exist; for a missing one SelectSingleNode returns
                // null and the InnerText access throws.
                fieldDef.Description = dataInfoElement.SelectSingleNode("Description").InnerText;                
                // Enum.Parse throws if the text is not a TemplateDataType name.
                fieldDef.DataType = (TemplateDataType) Enum.Parse(typeof(TemplateDataType),  dataInfoElement.SelectSingleNode("DataType").InnerText);
                // These flags are true only when the trimmed text is "true" in any letter case;
                // any other text gives false.
                fieldDef.ReadOnly = (dataInfoElement.SelectSingleNode("ReadOnly").InnerText.Trim().ToLower() == "true");
                fieldDef.Required = (dataInfoElement.SelectSingleNode("Required").InnerText.Trim().ToLower() == "true");
                fieldDef.Key = dataInfoElement.SelectSingleNode("Name").InnerText;
                fieldDef.DataSource = dataInfoElement.SelectSingleNode("DataSource").InnerText;                
                // Order is parsed with US number format, so the result does not depend on the
                // user's culture.
                fieldDef.Order = Int32.Parse(dataInfoElement.SelectSingleNode("Order").InnerText, Globals.EnglishUSCulture.NumberFormat);
                fieldDef.PatientIdentifiable = dataInfoElement.SelectSingleNode("PatientIdentifiable").InnerText.Trim().ToLower() == "true";
                fieldDef.ShortCutKey = dataInfoElement.SelectSingleNode("ShortCutKey").InnerText;

                
                List<string> options = new List<string>();
                foreach (XmlElement optionsElement in dataInfoElement.SelectNodes("Options/Option")) 
                {
                    options.Add(LocalizePatientInfoString(optionsElement.InnerText));
                }
                fieldDef.Options = options;
               

                retVal.Add(fieldDef);
            }
            return retVal;

        }

        private static string LocalizePatientInfoString(string key)
        {
            string keyToLookFor = key;

            // Matching is exact and case-sensitive; unlisted values, including differently cased
            // ones, are returned unchanged.
            switch(keyToLookFor)
            {
                case "Male":
                    return Localize.LocalMessage("frmMain.comboBoxPtGender.Items");
                case "Female":
                    return Localize.LocalMessage("frmMain.comboBoxPtGender.Items1");
                case "Yes":
                    return Localize.LocalMessage("locallzed_string_Yes");
                case "No":
                    return Localize.LocalMessage("locallzed_string_No"); 
                case "Home":
                    return Localize.LocalMessage("locallzed_string_Home");
                case "Work":
                    return Localize.LocalMessage("locallzed_string_Work"); 
                case "Public Place":
                    return Localize.LocalMessage("locallzed_string_Public_Place"); 
                case "Other":
                    return Localize.LocalMessage("locallzed_string_Other"); 
                default:
                    return key;
            }         
        }
    }
}
