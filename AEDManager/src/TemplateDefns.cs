/*
 * Plain data types for the extended-data template: FieldDef holds one field as read from the
 * template, and TemplateControlExtension pairs such a definition with an ErrorProvider.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AEDManager
{
    public class FieldDef
    {
        public string DataSource;
        public string Key;
        public TemplateDataType DataType;
        public string Description;

        public string ShortCutKey;

        public int Order;        
        public bool Required;
        public bool ReadOnly;
        public List<string> Options;

        public bool PatientIdentifiable;

        /// <summary>
        /// ReadTemplate does not set FieldSize, so it stays null for fields loaded from the
        /// template.
        /// </summary>
        public string FieldSize;
               
        public FieldDef()
        {
        }

        public FieldDef(string key, string dataSource)
        {
            Key = key;
            DataSource = dataSource;
        }

    }

    public class TemplateControlExtension
    {
		public FieldDef FieldDefinition;
		public ErrorProvider ErrorProvider;		
    }
}
