/*
 * Converts between the application's field-based data models and the XML and binary formats
 * exchanged with the AED. Inbound, XML field specs become typed XMLField lists. Device output XML
 * then fills those lists with values. Binary event log files are scanned at 64-byte steps for
 * entries framed by a marker word and decoded from a LogFormatXmlData description. Outbound,
 * configuration fields and request lists are written as Key/Value XML and wrapped with a signature
 * block ahead of a Content element. Config loading must run GenerateEmptyConfig before
 * ParseFieldsSimple, because values are only copied into fields the template already declares.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.Xml.Schema;
using System.Reflection;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Data.SqlClient;
using AEDManagerCore;
using AEDManager;

using Ionic.Zip;

namespace AEDManager
{
    public static class DataConverter
    {

        #region FROM-AED


        /// <summary>
        /// Marker word expected at the header field of each event entry and again eight bytes
        /// before the entry's end. IsValidEventHeader, IsValidEventFooter and BinaryToEvents all
        /// compare against it, and the unknown-event branch stops reading when it meets it.
        /// </summary>
        private const UInt32 SYSLOG_EYECATCHER = 0xCAFEBABE;
        

        /// <summary>
        /// Generates an empty set of AED Configuration data
        /// </summary>
        public static AEDConfigurationData GenerateEmptyConfig()
        {
            // Builds the config template from the embedded ConfigV2 resource rather than from a
            // device. Every field therefore exists with its type, limits and edit level but no
            // value. ParseConfig depends on this template being complete before it copies values
            // in.
            XmlDocument doc = new XmlDocument();

            // retrieve version specific AEDConfig spec from resource files.
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(Properties.Resources.ConfigV2)))
            {
                // load stream of xsd into Xml Document.
                doc.Load(xmlReader);
            }
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The namespace declarations are read from the document element only, so every prefix
            // the field specs use must be declared there.
            XmlNode root = doc.DocumentElement;
            // Loop through the attributes collection and if the prefix is "xmlns",
            // then add the attribute value (ie the namespace) and the localname (ie the namespace prefix)
            // to the NamespaceManager
            foreach (XmlAttribute attr in root.Attributes)
            {
                // Prefixed declarations such as xmlns:x are registered under their own prefix, so
                // XPath can use them unchanged.
                if (attr.Prefix == "xmlns")
                {
                    nsmgr.AddNamespace(attr.LocalName, attr.Value);
                }
                // XPath 1.0 has no default namespace, so unprefixed elements in the resource's
                // default namespace can only be selected through a prefix. Mapping that namespace
                // to "lns" is what lets ParseFields2 select them with "lns:Field".
                if (attr.Name == "xmlns")
                {
                    nsmgr.AddNamespace("lns", attr.Value);
                }
            }
            AEDConfigurationData configData = new AEDConfigurationData();
            // The template list replaces configData.Fields wholesale, so the order of fields
            // follows the order of Field elements in the resource.
            ParseFields2(doc.DocumentElement, configData, nsmgr);
            return configData;

        }

        /// <summary>
        /// Builds one typed XMLField per lns:Field child of inputRoot from its DataType element,
        /// limits, Key and EditLevel, and replaces output.Fields with the list. Only structure is
        /// read; no Value element is consulted, so the fields come out without values. The prefix
        /// is fixed to "lns", so nsmgr must map it, as GenerateEmptyConfig does. An unknown type
        /// name throws NotImplementedException. A Field lacking DataType or Key throws
        /// NullReferenceException.
        /// </summary>
        public static void ParseFields2(XmlNode inputRoot, XMLFieldData output, XmlNamespaceManager nsmgr)
        {
            List<XMLField> fields = new List<XMLField>();
            foreach (XmlNode fieldData in inputRoot.SelectNodes("lns:Field", nsmgr))
            {
                XmlNode dataTypeNode = fieldData.SelectSingleNode("lns:DataType", nsmgr);
                // The first child of DataType must be the type element (Int, UInt, String and so
                // on), and its local name picks the XMLField subclass. XmlDocument drops
                // indentation whitespace by default, so this is the element rather than a text
                // node.
                XmlNode dataTypeEle = dataTypeNode.ChildNodes[0];
                XMLField field = null;
                if (dataTypeEle.LocalName == "Int")
                {
                    field = new XMLFieldInt();
                    XmlNode minNode = dataTypeEle.SelectSingleNode("lns:MinValue", nsmgr);
                    if (minNode != null)
                    {
                        // Numbers are parsed with the en-US number format, so the same spec text
                        // gives the same limit on every machine. Malformed text throws
                        // FormatException.
                        int value = int.Parse(minNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).MinValue = value;
                    }
                    XmlNode maxNode = dataTypeEle.SelectSingleNode("lns:MaxValue", nsmgr);
                    if (maxNode != null)
                    {
                        int value = int.Parse(maxNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).MaxValue = value;
                    }
                    XmlNode increment = dataTypeEle.SelectSingleNode("lns:Increment", nsmgr);
                    if (increment != null)
                    {
                        // Increment and UIIncrement are unsigned, so a negative value in the spec
                        // throws OverflowException rather than wrapping.
                        UInt32 value = UInt32.Parse(increment.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).Increment = value;
                    }
                    XmlNode UIincrement = dataTypeEle.SelectSingleNode("lns:UIIncrement", nsmgr);
                    if (UIincrement != null)
                    {
                        UInt32 value = UInt32.Parse(UIincrement.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).UIIncrement = value;
                    }
                }
                else if (dataTypeEle.LocalName == "UInt")
                {
                    // The UInt branch mirrors the Int branch, but every limit is unsigned, so a
                    // negative MinValue or MaxValue in the spec throws OverflowException.
                    field = new XMLFieldUInt();
                    XmlNode minNode = dataTypeEle.SelectSingleNode("lns:MinValue", nsmgr);
                    if (minNode != null)
                    {
                        UInt32 value = UInt32.Parse(minNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldUInt)field).MinValue = value;
                    }
                    XmlNode maxNode = dataTypeEle.SelectSingleNode("lns:MaxValue", nsmgr);
                    if (maxNode != null)
                    {
                        UInt32 value = UInt32.Parse(maxNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldUInt)field).MaxValue = value;
                    }
                    XmlNode increment = dataTypeEle.SelectSingleNode("lns:Increment", nsmgr);
                    if (increment != null)
                    {
                        UInt32 value = UInt32.Parse(increment.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldUInt)field).Increment = value;
                    }
                    XmlNode UIincrement = dataTypeEle.SelectSingleNode("lns:UIIncrement", nsmgr);
                    if (UIincrement != null)
                    {
                        UInt32 value = UInt32.Parse(UIincrement.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldUInt)field).UIIncrement = value;
                    }
                }
                else if (dataTypeEle.LocalName == "String")
                {
                    field = new XMLFieldString();
                    XmlNode maxlen = dataTypeEle.SelectSingleNode("lns:MaxLength", nsmgr);
                    if (maxlen != null)
                    {
                        int lenVal = int.Parse(maxlen.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldString)field).MaxLength = lenVal;
                    }
                    // The regex text is stored as given; it is neither compiled nor checked here.
                    XmlNode options = dataTypeEle.SelectSingleNode("lns:ValidateAgainstRegex", nsmgr);
                    if (options != null)
                    {
                        ((XMLFieldString)field).ValidationRegex = options.InnerText;
                    }
                }
                else if (dataTypeEle.LocalName == "Enumeration")
                {
                    field = new XMLFieldEnumeration();
                    // An Enumeration with no Options element still gets an empty list rather than
                    // null.
                    List<string> enums = new List<string>();
                    XmlNode options = dataTypeEle.SelectSingleNode("lns:Options", nsmgr);
                    if (options != null)
                    {
                        foreach (XmlNode opt in options.SelectNodes("lns:Option", nsmgr))
                        {
                            enums.Add(opt.InnerText);
                        }
                    }
                    ((XMLFieldEnumeration)field).EnumValues = enums;
                }
                else if (dataTypeEle.LocalName == "NumericEnumeration")
                {
                    field = new XMLFieldNumericEnumeration();
                    List<int> enums = new List<int>();
                    XmlNode options = dataTypeEle.SelectSingleNode("lns:Options", nsmgr);
                    if (options != null)
                    {
                        foreach (XmlNode opt in options.SelectNodes("lns:Option", nsmgr))
                        {
                            // These option values are parsed with the machine's current culture,
                            // while the limits elsewhere use the en-US format.
                            enums.Add(int.Parse(opt.InnerText));
                        }
                    }
                    ((XMLFieldNumericEnumeration)field).EnumValues = enums;
                }
                else if (dataTypeEle.LocalName == "Double")
                {
                    field = new XMLFieldDouble();
                    XmlNode minNode = dataTypeEle.SelectSingleNode("lns:MinValue", nsmgr);
                    if (minNode != null)
                    {
                        double value = double.Parse(minNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldDouble)field).MinValue = value;
                    }
                    XmlNode maxNode = dataTypeEle.SelectSingleNode("lns:MaxValue", nsmgr);
                    if (maxNode != null)
                    {
                        double value = double.Parse(maxNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldDouble)field).MaxValue = value;
                    }
                }
                else if (dataTypeEle.LocalName == "DateTime")
                {
                    // DateTime fields carry no limits in the spec, so only Key and EditLevel are
                    // set for them.
                    field = new XMLFieldDateTime();
                }
                else
                {
                    throw new NotImplementedException(dataTypeEle.LocalName);
                }

                XmlNode key = fieldData.SelectSingleNode("lns:Key", nsmgr);
                XmlNode editLevel = fieldData.SelectSingleNode("lns:EditLevel", nsmgr);

                field.Key = key.InnerText;
                // A missing EditLevel defaults to ADMINISTRATOR. When present, the text must name
                // a Permission member with matching case, or Enum.Parse throws ArgumentException.
                field.EditLevel = editLevel != null ? (Permission)Enum.Parse(typeof(Permission), editLevel.InnerText) : Permission.ADMINISTRATOR;
                fields.Add(field);
            }

            output.Fields = fields;
        }

        /// <summary>
        /// Parses a device output file through OutputXMLDocument; the XML-based overload below
        /// shows how summary fields are extracted.
        /// </summary>
        public static AEDSummaryData ToAEDData(string filePth)
        {
            OutputXMLDocument doc = new OutputXMLDocument(filePth);
            return doc.ToAEDData();
        }


        /// <summary>
        /// Returns the prefix:Content child of the document element, or null when there is none.
        /// The callers then treat its first child as the payload.
        /// </summary>
        public static XmlNode UnWrapSignedXML2(XmlDocument input, string prefix, XmlNamespaceManager nsmgr)
        {

            XmlNode root = input.DocumentElement;

            XmlNode used = root.SelectSingleNode(prefix + ":Content", nsmgr);
            return used;
        }

        /// <summary>
        /// Reads summary data from a wrapped output document. The Content child's first child holds
        /// the summary; its children become read-only fields, and its prefixConfig:Languages child
        /// lists language codes. Both the Content and Languages elements must exist, or a
        /// NullReferenceException is thrown.
        /// </summary>
        public static AEDSummaryData ToAEDData(XmlDocument input, string prefixMain, string prefixConfig, XmlNamespaceManager nsmgr)
        {
            AEDSummaryData data = new AEDSummaryData();
            XmlNode used = UnWrapSignedXML2(input, prefixMain, nsmgr);
            // FirstChild is the single payload element inside Content, matching WrapAndSign3,
            // which places exactly one content element in the wrapper.
            XmlNode content = used.FirstChild;

            ParseXMLToFields(content, data);

            List<string> languages = new List<string>();
            XmlNode langEles = content.SelectSingleNode(prefixConfig + ":Languages", nsmgr);
            // Only Lang children are taken, in document order, and duplicates are kept.
            // data.Languages is appended to, not replaced, so a non-empty list gains further
            // entries.
            foreach (XmlElement tmpEle in langEles.ChildNodes)
            {
                if (tmpEle.LocalName == "Lang")
                {
                    languages.Add(tmpEle.InnerText);
                }
            }
            data.Languages.AddRange(languages);
            return data;
        }

        /// <summary>
        /// Flattens root's direct children into string fields keyed by local name and replaces
        /// dest.Fields with them. Leaf elements, and elements whose first child is text, give one
        /// read-only field each with InnerText as the value. A Languages element with element
        /// children gives three derived fields. Any other nested element is dropped.
        /// </summary>
        public static void ParseXMLToFields(XmlNode root, XMLFieldData dest)
        {
            List<XMLField> fields = new List<XMLField>();
            foreach (XmlNode namedata in root.ChildNodes)
            {
                // An empty element also lands in this branch, giving a field whose value is the
                // empty string.
                if ((!namedata.HasChildNodes) || namedata.FirstChild.NodeType == XmlNodeType.Text)
                {
                    XMLField stdField = new XMLFieldString();
                    stdField.Key = namedata.LocalName;
                    stdField.Value = namedata.InnerText;
                    stdField.EditLevel = Permission.READ_ONLY;
                    fields.Add(stdField);
                }
                else if (namedata.HasChildNodes && (namedata.FirstChild.NodeType == XmlNodeType.Element) && (namedata.LocalName == "Languages"))
                {
                    XMLField DefLangField = new XMLFieldString();
                    XMLField AltLangField = new XMLFieldString();
                    XMLField SoftVersField = new XMLFieldString();
                    DefLangField.Key = "default_language";
                    // Languages needs at least four children. Children 0 and 1 form
                    // default_language and children 2 and 3 form alternate_language, each pair
                    // joined by two spaces; for example, children "aa", "BB", "cc", "DD" give "aa
                    // BB" and "cc  DD". With fewer children, ChildNodes[n] is null and InnerText
                    // throws NullReferenceException.
                    DefLangField.Value = namedata.ChildNodes[0].InnerText + "  " + namedata.ChildNodes[1].InnerText;
                    DefLangField.EditLevel = Permission.READ_ONLY;
                    fields.Add(DefLangField);

                    AltLangField.Key = "alternate_language";
                    AltLangField.Value = namedata.ChildNodes[2].InnerText + "  " + namedata.ChildNodes[3].InnerText;
                    AltLangField.EditLevel = Permission.READ_ONLY;
                    fields.Add(AltLangField);

                    SoftVersField.Key = "SoftwareAcquiredVer";
                    // The version recorded is that of the assembly running this code, not a value
                    // from the device. Unlike the two language fields, its EditLevel is not set
                    // here.
                    SoftVersField.Value = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    fields.Add(SoftVersField);
                }
            }
            dest.Fields = fields;
        }

        public static AEDConfigurationData ToAEDConfig(string filePath)
        {
            OutputXMLDocument doc = new OutputXMLDocument(filePath);
            // The time is captured before parsing, so LoadedOn marks when loading began rather
            // than when it finished.
            DateTime time = DateTime.Now; //get time
            AEDConfigurationData data = doc.ToAEDConfig();
            data.LoadedOn = time;
            return data;

        }
        /// <summary>
        /// Starts from the full template, so every known field exists with its type and limits. It
        /// then copies values and defaults from rootEle's prefix:Field entries; keys the template
        /// lacks are logged and skipped. AcceptChanges runs once, after every value has been
        /// applied.
        /// </summary>
        public static AEDConfigurationData ParseConfig(XmlNode rootEle, string prefix, XmlNamespaceManager nsmgr)
        {
            AEDConfigurationData aedConfigData = GenerateEmptyConfig();
            ParseFieldsSimple(rootEle, prefix, aedConfigData, nsmgr);
            aedConfigData.AcceptChanges();
            return aedConfigData;
        }

        /// <summary>
        /// Appends a Field element with Key and Value children to parent for each selected field.
        /// For example, on a real AED a field with OrigValue "5" and Value "7" is written, while
        /// one with both at "5" is skipped. When isRealAED is false, every defined field except the
        /// time offset is written.
        /// </summary>
        public static void XMLFieldsToXMLSimple(XmlDocument doc, XmlElement parent, XMLFieldData fieldContainer, string namespaceURI, bool isRealAED)
        {
            // Create Configurationn and append to doc
            foreach (XMLField field in fieldContainer.Fields)
            {
                // p_utc_local_time_offset is never written by this filter; CreateDateTimeConfigXML
                // sends it together with rtc_time.
                if (field.IsDefined && field.Key != "p_utc_local_time_offset")
                {
                    // && binds tighter than ||, so the condition reads: (real device and value
                    // changed and not a shock energy enum key) or not a real device. For a real
                    // device only edited fields go out. Otherwise every defined field is written,
                    // shock energy enums included.
                    if ((isRealAED == true) && (field.OrigValue != field.Value) && (field.Key != "shock_energy_Enums_Adult") && (field.Key != "shock_energy_Enums_Pediatric") ||
                        (isRealAED == false))
                    {
                        XmlElement childEleKey;
                        XmlElement childEleValue;

                        // Field, Key and Value share namespaceURI, which the callers set to the
                        // config namespace; this differs from the base namespace of the parent
                        // element.
                        childEleKey = doc.CreateElement("", "Key", namespaceURI);
                        childEleKey.InnerText = field.Key;
                        childEleValue = doc.CreateElement("", "Value", namespaceURI);
                        childEleValue.InnerText = field.Value;
                        XmlElement fieldEle = doc.CreateElement("", "Field", namespaceURI);
                        fieldEle.AppendChild(childEleKey);
                        fieldEle.AppendChild(childEleValue);
                        parent.AppendChild(fieldEle);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same Key/Value shape as XMLFieldsToXMLSimple, but for every defined field
        /// regardless of change state. It excludes the time offset, the shock energy enums, the SVT
        /// settings and a fixed set of keys such as model_number, AED_Serial, rtc_time and
        /// UserDefID.
        /// </summary>
        public static void XMLFieldsToXMLSimple_PrepFlash(XmlDocument doc, XmlElement parent, XMLFieldData fieldContainer, string namespaceURI, bool isRealAED)
        {
            // Create Configurationn and append to doc
            foreach (XMLField field in fieldContainer.Fields)
            {
                if (field.IsDefined && field.Key != "p_utc_local_time_offset" &&
                    field.Key != "shock_energy_Enums_Adult" &&
                    field.Key != "shock_energy_Enums_Pediatric" &&
                    field.Key != "manufacturing_date" &&
                    field.Key != "model_number" &&
                    field.Key != "dual_language" &&
                    field.Key != "rtc_time" &&
                    field.Key != "AED_Serial" &&
                    field.Key != "device_semi_auto" &&
                    field.Key != "ped_svt_setting" &&
                    field.Key != "adult_svt_setting" &&
                    field.Key != "UserDefID")
                {
                    XmlElement childEleKey;
                    XmlElement childEleValue;

                    childEleKey = doc.CreateElement("", "Key", namespaceURI);
                    childEleKey.InnerText = field.Key;
                    childEleValue = doc.CreateElement("", "Value", namespaceURI);
                    childEleValue.InnerText = field.Value;
                    XmlElement fieldEle = doc.CreateElement("", "Field", namespaceURI);
                    fieldEle.AppendChild(childEleKey);
                    fieldEle.AppendChild(childEleValue);
                    parent.AppendChild(fieldEle);
                }
            }
        }

        /// <summary>
        /// Factory filter: writes every defined field except the two shock energy enums and the two
        /// SVT settings, whatever its change state. Unlike the other two filters, it keeps
        /// p_utc_local_time_offset and identity keys such as AED_Serial.
        /// </summary>
        public static void XMLFieldsToXMLSimple_Factory(XmlDocument doc, XmlElement parent, XMLFieldData fieldContainer, string namespaceURI, bool isRealAED)
        {
            // Create Configurationn and append to doc
            foreach (XMLField field in fieldContainer.Fields)
            {
                if (field.IsDefined &&
                    field.Key != "shock_energy_Enums_Adult" &&
                    field.Key != "shock_energy_Enums_Pediatric" &&
                    field.Key != "ped_svt_setting" &&
                    field.Key != "adult_svt_setting")
                {
                    XmlElement childEleKey;
                    XmlElement childEleValue;

                    childEleKey = doc.CreateElement("", "Key", namespaceURI);
                    childEleKey.InnerText = field.Key;
                    childEleValue = doc.CreateElement("", "Value", namespaceURI);
                    childEleValue.InnerText = field.Value;
                    XmlElement fieldEle = doc.CreateElement("", "Field", namespaceURI);
                    fieldEle.AppendChild(childEleKey);
                    fieldEle.AppendChild(childEleValue);
                    parent.AppendChild(fieldEle);
                }
            }
        }

        /// <summary>
        /// Copies values into fields already in output, matching each by Key through output.Get; no
        /// field is added or removed. Each Key text is recorded in document order, duplicates
        /// included, and at the end the list replaces Globals.ConfigKeysList, so every parse
        /// overwrites the previous one. A Field without a Key, or a known Field without a Value,
        /// throws NullReferenceException.
        /// </summary>
        public static void ParseFieldsSimple(XmlNode inputRoot, string prefix, XMLFieldData output, XmlNamespaceManager nsmgr)
        {
            List<string> XMLKeys = new List<string>();

            foreach (XmlNode fieldData in inputRoot.SelectNodes(prefix + ":Field", nsmgr))
            {
                XmlNode keyEle = fieldData.SelectSingleNode(prefix + ":Key", nsmgr);
                string keyVal = keyEle.InnerText;

                XMLKeys.Add(keyVal);

                XMLField field = output.Get(keyVal);
                if (field != null)
                {
                    XmlNode valEle = fieldData.SelectSingleNode(prefix + ":Value", nsmgr);
                    // A duplicated key resolves to the same field, so the later entry's value
                    // overwrites the earlier one.
                    field.Value = valEle.InnerText;
                        if (field.Key == "p_utc_local_time_offset")
                        {
                            // Recalculate the time zone
                                field.Value = OutputXMLDocument.Calclatetimezone(Int32.Parse(field.Value).ToString());
                        }

                        // Def is optional; without it, the field keeps whatever DefaultValue it
                        // already had.
                        if (fieldData.SelectSingleNode(prefix + ":Def", nsmgr) != null)
                    {
                        XmlNode defValueEle = fieldData.SelectSingleNode(prefix + ":Def", nsmgr);
                        field.DefaultValue = defValueEle.InnerText;
                    }
                }
                else
                {
                    // Parsing continues after an unknown key is logged, and that key still appears
                    // in Globals.ConfigKeysList.
                    Logger.Instance.LogString("XMLFieldData output must contain all fields specified in configuration file. Could not find: " + keyVal);
                 
                }
            }
            Globals.ConfigKeysList = XMLKeys;
        }

        /// <summary>
        /// Works like ParseFields2, but with a caller-chosen prefix, and it also reads each field's
        /// Value. It recognizes only Int, String, Enumeration, Double and DateTime, so UInt or
        /// NumericEnumeration specs throw NotImplementedException here. Int fields get only
        /// MinValue and MaxValue, without increments.
        /// </summary>
        public static void ParseFields(XmlNode inputRoot, string prefix, XMLFieldData output, XmlNamespaceManager nsmgr)
        {
            List<XMLField> fields = new List<XMLField>();
            foreach (XmlNode fieldData in inputRoot.SelectNodes(prefix + ":Field", nsmgr))
            {
                XmlNode dataTypeNode = fieldData.SelectSingleNode(prefix + ":DataType", nsmgr);
                XmlNode dataTypeEle = dataTypeNode.ChildNodes[0];
                XMLField field = null;
                if (dataTypeEle.LocalName == "Int")
                {
                    field = new XMLFieldInt();
                    XmlNode minNode = dataTypeEle.SelectSingleNode(prefix + ":MinValue", nsmgr);
                    if (minNode != null)
                    {
                        int value = int.Parse(minNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).MinValue = value;
                    }
                    XmlNode maxNode = dataTypeEle.SelectSingleNode(prefix + ":MaxValue", nsmgr);
                    if (maxNode != null)
                    {
                        int value = int.Parse(maxNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldInt)field).MaxValue = value;
                    }
                }
                else if (dataTypeEle.LocalName == "String")
                {
                    field = new XMLFieldString();
                    XmlNode maxlen = dataTypeEle.SelectSingleNode(prefix + ":MaxLength", nsmgr);
                    if (maxlen != null)
                    {
                        int lenVal = int.Parse(maxlen.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldString)field).MaxLength = lenVal;
                    }
                    XmlNode options = dataTypeEle.SelectSingleNode(prefix + ":ValidateAgainstRegex", nsmgr);
                    if (options != null)
                    {
                        ((XMLFieldString)field).ValidationRegex = options.InnerText;
                    }
                }
                else if (dataTypeEle.LocalName == "Enumeration")
                {
                    field = new XMLFieldEnumeration();
                    List<string> enums = new List<string>();
                    XmlNode options = dataTypeEle.SelectSingleNode(prefix + ":Options", nsmgr);
                    if (options != null)
                    {
                        foreach (XmlNode opt in options.SelectNodes(prefix + ":Option", nsmgr))
                        {
                            enums.Add(opt.InnerText);
                        }
                    }
                    ((XMLFieldEnumeration)field).EnumValues = enums;
                }
                else if (dataTypeEle.LocalName == "Double")
                {
                    field = new XMLFieldDouble();
                    XmlNode minNode = dataTypeEle.SelectSingleNode(prefix + ":MinValue", nsmgr);
                    if (minNode != null)
                    {
                        double value = double.Parse(minNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldDouble)field).MinValue = value;
                    }
                    XmlNode maxNode = dataTypeEle.SelectSingleNode(prefix + ":MaxValue", nsmgr);
                    if (maxNode != null)
                    {
                        double value = double.Parse(maxNode.InnerText, Globals.EnglishUSCulture.NumberFormat);
                        ((XMLFieldDouble)field).MaxValue = value;
                    }
                }
                else if (dataTypeEle.LocalName == "DateTime")
                {
                    field = new XMLFieldDateTime();
                }
                else
                {
                    throw new NotImplementedException(dataTypeEle.LocalName);
                }

                XmlNode key = fieldData.SelectSingleNode(prefix + ":Key", nsmgr);
                XmlNode valueNode = fieldData.SelectSingleNode(prefix + ":Value", nsmgr);
                XmlNode editLevel = fieldData.SelectSingleNode(prefix + ":EditLevel", nsmgr);

                field.Key = key.InnerText;
                // Every Field must carry a Value element here; a missing one throws
                // NullReferenceException.
                field.Value = valueNode.InnerText;
                field.EditLevel = editLevel != null ? (Permission)Enum.Parse(typeof(Permission), editLevel.InnerText) : Permission.ADMINISTRATOR;
                fields.Add(field);
            }

            // The resulting list replaces output.Fields, so fields defined on the target before
            // the call are discarded.
            output.Fields = fields;
        }

        /// <summary>
        /// Builds a SelfTestData from a self-test element. It reads the timestamp and type, then
        /// one SelfTestTest per lns:Tests/lns:Test, each with Name and Result attributes and a Data
        /// child. Finally the lns:Data block is parsed as typed fields into ExtraData. The prefix
        /// is fixed to "lns", and each named node must exist or a NullReferenceException is thrown.
        /// </summary>
        private static SelfTestData ParseSelfTestNode(XmlDocument doc, XmlNode selfTestNode, XmlNamespaceManager nsmgr)
        {
            // DateTime.Parse uses the machine's current culture, so the timestamp text must be in
            // a form that culture accepts; ISO 8601 text parses under any culture.
            DateTime timeStamp = DateTime.Parse(selfTestNode.SelectSingleNode("lns:TimeStamp", nsmgr).InnerText);
            string testType = selfTestNode.SelectSingleNode("lns:Type", nsmgr).InnerText;
            SelfTestData selfTest = new SelfTestData(testType, timeStamp);

            XmlNode testsNode = selfTestNode.SelectSingleNode("lns:Tests", nsmgr);
            foreach (XmlNode testNode in testsNode.SelectNodes("lns:Test", nsmgr))
            {
                string testName = testNode.Attributes["Name"].Value;
                string resultText = testNode.Attributes["Result"].Value;
                string testData = testNode.SelectSingleNode("lns:Data", nsmgr).InnerText;
                // Only the exact text "Pass" counts as passing; any other value, "pass" included,
                // becomes Fail.
                TestResult result = resultText == "Pass" ? TestResult.Pass : TestResult.Fail;
                SelfTestTest test = new SelfTestTest(testName, result, testData);
                selfTest.Tests.Add(test);
            }

            XmlNode dataNode = selfTestNode.SelectSingleNode("lns:Data", nsmgr);
            selfTest.ExtraData = new ExtraSelfTestData();
            // The ExtraData fields take their types and limits from the spec embedded in this data
            // block, through ParseFields, rather than from a template.
            ParseFields(dataNode, "lns", selfTest.ExtraData, nsmgr);
            return selfTest;
        }

        /// <summary>
        /// Positions br at a candidate event entry. Entries are only sought at multiples of 64
        /// bytes from the start of the file. When br is not aligned, it moves to the next boundary
        /// first. The header marker and size are then checked, followed by the footer marker and
        /// size copy. Returns true with br on the size word just after the header marker. Returns
        /// false when a check fails or data runs out, leaving br where the checks stopped.
        /// </summary>
        public static bool SeekToNextEventLogEntry(AEDFileReader br, LogFrmtHeader header)
            {
                UInt32 entrysize = 0;    
                
                // An EndOfStreamException from any read below is caught and turns into a false
                // result instead of propagating.
                try
                {
                if (!Is64ByteBoundary(br))
                {
                    if (!GotoNext64ByteBoundary(br))
                        return false;
                }

                // The footer is only checked once the header has yielded a size within range,
                // because the footer offsets are computed from that size.
                if (IsValidEventHeader(br, header, out entrysize))
                {
                    if (IsValidEventFooter(br, entrysize))
                        return true;
                }
                else
                    return false;
                }
                catch (EndOfStreamException e)
                {
                    e.ToString();
                }

                return false;
            }

        private static bool Is64ByteBoundary(AEDFileReader br)
        {
            if (br.Position % 64 == 0)
                return true;
            return false;
        }
        private static bool GotoNext64ByteBoundary(AEDFileReader br)
        {
            long currPos = br.Position;
            // Example: at position 70, note = (70 / 64 + 1) * 64 = 128, and the probe goes to 191,
            // the last byte of the 64-byte block starting at 128. If br reports data there, it
            // moves to 128 and returns true. Otherwise br is still left at 128, but false tells
            // the caller that no full block remains.
            long note = (currPos / 64 + 1) * 64;

            br.Position = (note + 64 - 1);
            if (br.HasData)
            {
                br.Position = note;
                return true;
            }

            br.Position = note;
            return false;
        }
        /// <summary>
        /// Moves br forward by the first header field's FldOffset and, for a u32 field, reads the
        /// marker word there. When the marker matches, it peeks the following word as the entry
        /// size, which must lie between 64 and 3072 inclusive. The size is only peeked, so
        /// BinaryToEvents later reads the same word as totalBytesToRead.
        /// </summary>
        private static bool IsValidEventHeader(AEDFileReader br, LogFrmtHeader header, out UInt32 entrysize)
        {
            entrysize = 0;
            br.Position += header.LogFrmtFields[0].FldOffset;
            UInt32 entryStatusWord = 0;

            // compare event log entry's status word with SYSLOG_EYECATCHER macro value
            if (header.LogFrmtFields[0].FldType == "u32")
                entryStatusWord = br.ReadUInt32();

            // A first header field of any type other than u32 leaves the status word at zero,
            // which never equals the marker, so the entry is rejected.
            if (entryStatusWord == SYSLOG_EYECATCHER)
            {
                entrysize = br.PeekUInt32();

                // check payload entrysize
                if (entrysize >= 64 && entrysize <= 3072)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// With br on the size word at position P, the trailing marker must sit at P + entrysize -
        /// 8 and a copy of the size at P + entrysize - 12. For example, with entrysize 64 these are
        /// P + 56 and P + 52. Both reads are peeks at absolute positions.
        /// </summary>
        private static bool IsValidEventFooter(AEDFileReader br, UInt32 entrysize)
        {
            long pointerBegin = entrysize - 4 - 4; // sizeof(eventsize + status)
            long pointeSize = entrysize - 8 - 4; // sizeof(eventsize + status + crc)

            UInt32 EventStatusWord_1 = br.PeekUInt32At(br.Position + pointerBegin);
            if (EventStatusWord_1 == SYSLOG_EYECATCHER)
            {
                UInt32 entrysizeAt = br.PeekUInt32At(br.Position + pointeSize);
                if (entrysizeAt == entrysize)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Decodes each event log entry in filePath whose age word exceeds latestEntryNum, using
        /// lfData to name the event and lay out its payload. Each decoded entry becomes an
        /// EventMetaData holding the tick count, age, event name and a list of named sub-values. A
        /// missing file gives an empty list. Reading past the end is logged, and the events
        /// collected so far are returned.
        /// </summary>
        public static List<EventMetaData> BinaryToEvents(EventSource source, string filePath, LogFormatXmlData lfData, UInt32 latestEntryNum)
        {
            List<EventMetaData> eventList = new List<EventMetaData>();
            List<Events_SubInfo> eventSubInfo;
            EventMetaData eventmetadata;
            UInt32 totalBytesToRead, eventId, Syslog_tick_count;
            UInt32 entryStatusWord, junk;
            Int64 eventDataStart; UInt32 EventAge;

            if (File.Exists(filePath))
            {
                try
                {
                    using (AEDFileReader br = new AEDFileReader(filePath))
                    {
                        // Each pass asks SeekToNextEventLogEntry for the next valid entry; a
                        // failed seek has already moved br, so the loop advances until data runs
                        // out.
                        while (br.HasData)
                        {
                            if (SeekToNextEventLogEntry(br, lfData.Header))
                            {
                                // Five u32 words are read in order from the size word at P: size,
                                // a status word, event id, tick count and age, which leaves br at
                                // P + 20.
                                totalBytesToRead = br.ReadUInt32();
                                entryStatusWord = br.ReadUInt32();
                                eventId = br.ReadUInt32();
                                Syslog_tick_count = br.ReadUInt32();
                                EventAge = br.ReadUInt32();

                                // Entries whose age is not above latestEntryNum are skipped
                                // without further reads, and the next seek realigns to the
                                // following 64-byte boundary.
                                if (EventAge > latestEntryNum)
                                {
                                    // From P + 20 this skips entrysize - 32 bytes to P + entrysize
                                    // - 12, where the size copy (read into junk) and the trailing
                                    // marker sit, the same offsets IsValidEventFooter checked. For
                                    // size 64, br moves to P + 52, reads the copy, then reads the
                                    // marker at P + 56.
                                    br.Position += (totalBytesToRead - 20 - 8 - 4); // skip to next ev's SYSLOG_EYECATCHER
                                    junk = br.ReadUInt32();

                                    UInt32 EventStatusWord_2 = br.ReadUInt32();

                                    if (EventStatusWord_2 == SYSLOG_EYECATCHER)
                                    {
                                        // After the marker is read, br is at P + size - 4.
                                        // Subtracting the size and adding 24 returns to P + 20,
                                        // the first payload byte right after the age word; for
                                        // size 64 that is 60 - 64 + 24 = 20.
                                        br.Position = (br.Position - totalBytesToRead + 24);
                                        eventDataStart = br.Position;

                                        // An event id missing from lfData.Events falls through to
                                        // the raw hex branch below.
                                        if (lfData.Events.Where(c => c.Key == (int)eventId).ToList().Count != 0)
                                        {
                                            LogFrmtEvents logEvent = lfData.Events[(int)eventId];
                                            // An event with no payload description is recorded as
                                            // one sub-value named after the event, with an empty
                                            // value.
                                            if (logEvent.EventPayload == null)
                                            {
                                                eventSubInfo = new List<Events_SubInfo>();
                                                Events_SubInfo myEventsTable = new Events_SubInfo();
                                                myEventsTable.Name = logEvent.EventName;
                                                myEventsTable.Value = "";
                                                eventSubInfo.Add(myEventsTable);
                                                eventmetadata = new EventMetaData(Syslog_tick_count, eventSubInfo, logEvent.EventName, EventAge, logEvent.ShowValue);
                                                eventList.Add(eventmetadata);
                                            }
                                            else if (logEvent.PayloadType == "enum"||logEvent.PayloadType=="struct" ||logEvent.PayloadType=="u32")
                                            {
                                                eventSubInfo = new List<Events_SubInfo>();
                                                // Each payload field is read at eventDataStart plus
                                                // its own FldOffset, so the order of fields in the
                                                // description need not match their byte order.
                                                foreach (EventFields field in logEvent.EventPayload)
                                                {
                                                    br.Position = eventDataStart + field.FldOffset;
                                                    Events_SubInfo myEventsTable = new Events_SubInfo();
                                                    myEventsTable.Name = field.FldName;

                                                    if (field.FldType == "u32" || field.FldType == "enum")
                                                    {
                                                        // For u32 and enum fields, the number is kept in
                                                        // IntValue. When Fld_values lists it, EnumValue
                                                        // receives the matching name, and Show becomes 1 if
                                                        // that entry's show flag is 1.
                                                        myEventsTable.IntValue = br.ReadUInt32();
                                                        myEventsTable.Value = TrimSplCharacters(myEventsTable.IntValue.ToString());
                                                        if (field.Fld_values != null)
                                                        {
                                                            if (field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault() != null)
                                                            {
                                                                myEventsTable.EnumValue = field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault().name;

                                                                if (field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault().show == 1)
                                                                    myEventsTable.Show = 1;
                                                            }
                                                        }

                                                        // The break also skips the add further down, so the
                                                        // zero-valued field that triggers it is not included
                                                        // in eventSubInfo.
                                                        if (eventId == 0x101D && int.Parse(myEventsTable.Value) == 0 && myEventsTable.EnumValue == null)
                                                        {
                                                            // no further fields are read for this event
                                                            break;
                                                        }
                                                    }
                                                    else if (field.FldType == "union")
                                                    {
                                                        // A union is selected by an earlier sibling: the
                                                        // sub-value named FldUswitch supplies the number
                                                        // that picks the Ucases entry. The selector must
                                                        // appear earlier in the payload list, or tempSubInfo
                                                        // is null and reading its IntValue throws
                                                        // NullReferenceException.
                                                        Events_SubInfo tempSubInfo = eventSubInfo.Where(c => c.Name == field.FldUswitch).FirstOrDefault();
                                                        Ucases fldUcase = field.Fld_Ucases.Where(d => d.UcaseValue == (long)tempSubInfo.IntValue).FirstOrDefault();
                                                        StringBuilder sb = new StringBuilder();
                                                        Int64 unionBegining = br.Position;

                                                        // With a matching case, its sub-fields are read
                                                        // relative to the union's start and appended as
                                                        // name:value pairs with no separator, for example
                                                        // "A:1B:xyz". Without a matching case, the text is
                                                        // the union's own name followed by the selector's
                                                        // value.
                                                        if (fldUcase != null) //Command_ID.Update
                                                        {
                                                            foreach (EventFields UcaseField in fldUcase.Field_Ucase_FldValues)//SW_Version
                                                            {
                                                                string FldVal = "";
                                                                br.Position = unionBegining + UcaseField.FldOffset;
                                                                if (UcaseField.FldType == "u32")
                                                                    FldVal = TrimSplCharacters(br.ReadUInt32().ToString());
                                                                else if (UcaseField.FldType == "chararray")
                                                                    FldVal = TrimSplCharacters(br.ReadChars(UcaseField.FldSize));
                                                                sb.Append("" + UcaseField.FldName + ":" + FldVal);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sb.Append("" + field.FldName + ":" + TrimSplCharacters(tempSubInfo.Value));
                                                        }

                                                        myEventsTable.Value = TrimSplCharacters(sb.ToString());
                                                    }
                                                    else if (field.FldType == "chararray")
                                                    {
                                                        myEventsTable.Value = TrimSplCharacters(br.ReadChars(field.FldSize).ToString());
                                                    }
                                                    else if (field.FldType == "u8")
                                                    {
                                                        myEventsTable.IntValue = br.ReadByte();
                                                        myEventsTable.Value = TrimSplCharacters(myEventsTable.IntValue.ToString());
                                                    }
                                                    else if (field.FldType == "u16")  // For Display Errors
                                                    {
                                                        // u16 fields take their name from Fld_values but,
                                                        // unlike u32 and bool fields, never set Show.
                                                        myEventsTable.IntValue = br.ReadUInt16();
                                                        myEventsTable.Value = TrimSplCharacters(myEventsTable.IntValue.ToString());
                                                        if (field.Fld_values != null)
                                                        {
                                                            if (field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault() != null)
                                                            {
                                                                myEventsTable.EnumValue = field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault().name;
                                                            }
                                                        }
                                                    }
                                                    else if (field.FldType == "bool")
                                                    {
                                                        // A bool field occupies one byte, and its name and
                                                        // Show flag are looked up the same way as for u32
                                                        // fields.
                                                        myEventsTable.IntValue = br.ReadByte();
                                                        myEventsTable.Value = TrimSplCharacters(myEventsTable.IntValue.ToString());
                                                        if (field.Fld_values != null)
                                                        {
                                                            if (field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault() != null)
                                                            {
                                                                myEventsTable.EnumValue = field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault().name;

                                                                if (field.Fld_values.Where(x => x.value == (long)myEventsTable.IntValue).FirstOrDefault().show == 1)
                                                                    myEventsTable.Show = 1;
                                                            }
                                                        }
                                                    }

                                                    //convert back the uint to int
                                                    else if (field.FldType == "s8")
                                                    {
                                                        // Signed types set only Value; their IntValue is
                                                        // left as initialized.
                                                        myEventsTable.Value = TrimSplCharacters(br.ReadSByte().ToString());
                                                    }
                                                    else if (field.FldType == "s16")
                                                    {
                                                        myEventsTable.Value = TrimSplCharacters(br.ReadInt16().ToString());
                                                    }
                                                    else if (field.FldType == "s32")
                                                    {
                                                        myEventsTable.Value = TrimSplCharacters(br.ReadInt32().ToString());
                                                    }


                                                    // When the field has value names and no union cases,
                                                    // Value is reset to the plain number. A matched
                                                    // entry's value equals IntValue, so both branches
                                                    // yield the same digits, and the name stays in
                                                    // EnumValue. Each branch below adds the sub-value.
                                                    if (field.Fld_values != null)
                                                    {
                                                        if ((field.Fld_Ucases == null) || (field.Fld_Ucases.Count == 0))
                                                        {
                                                            Values value = field.Fld_values.Where(c => c.value == (long)myEventsTable.IntValue).FirstOrDefault();
                                                            if (value == null)
                                                            {
                                                                myEventsTable.Value = TrimSplCharacters(myEventsTable.IntValue.ToString());
                                                            }
                                                            else
                                                            {
                                                                myEventsTable.Value = TrimSplCharacters(value.value.ToString());
                                                            }
                                                            eventSubInfo.Add(myEventsTable);
                                                        }
                                                        else 
                                                        { 
                                                            eventSubInfo.Add(myEventsTable); 
                                                        }
                                                    }
                                                    else
                                                    {
                                                         eventSubInfo.Add(myEventsTable);
                                                    }
                                                }
                                                eventmetadata = new EventMetaData(Syslog_tick_count, eventSubInfo, logEvent.EventName, EventAge, logEvent.ShowValue);
                                                eventList.Add(eventmetadata);
                                                // eventDataStart - 24 is P - 4, the word before the
                                                // size field, so this moves br size bytes past it to
                                                // the end of the entry, where the next seek begins.
                                                br.Position = (eventDataStart - 24) + totalBytesToRead;
                                            }
                                            else if (logEvent.PayloadType == "bool") // For Bool type payloads
                                            {
                                                // Bool payloads are read as consecutive u32 words
                                                // starting at eventDataStart, one per field in list
                                                // order, and FldOffset is not used. Each word must
                                                // be listed in Fld_values, whose name becomes the
                                                // value text. br is not repositioned afterwards, so
                                                // the next seek realigns.
                                                eventSubInfo = new List<Events_SubInfo>();
                                                foreach (EventFields field in logEvent.EventPayload)
                                                {
                                                    Events_SubInfo myEventsTable = new Events_SubInfo();
                                                    UInt32 boolByte = br.ReadUInt32();

                                                    myEventsTable.Name = field.FldName;
                                                    if (field.Fld_values != null)
                                                    {
                                                        myEventsTable.Value = TrimSplCharacters(field.Fld_values.Where(c => c.value == (int)boolByte).FirstOrDefault().name.ToString());
                                                    }
                                                    eventSubInfo.Add(myEventsTable);
                                                }
                                                eventmetadata = new EventMetaData(Syslog_tick_count, eventSubInfo, logEvent.EventName, EventAge, logEvent.ShowValue);
                                                eventList.Add(eventmetadata);
                                            }
                                            
                                        }
                                        else
                                        {
                                            // An unknown id becomes one sub-value named after the
                                            // decimal id. Its text is the words that follow,
                                            // written in hex, read until the marker or the end of
                                            // data. The event is named by the id itself and given
                                            // show value 0.
                                            eventSubInfo = new List<Events_SubInfo>();
                                            Events_SubInfo myEventsTable = new Events_SubInfo();
                                            UInt32 subComp;
                                            StringBuilder sb = new StringBuilder();
                                            subComp = br.ReadUInt32();
                                            if (subComp != SYSLOG_EYECATCHER)
                                            {
                                                while (true)
                                                {
                                                    if (subComp == SYSLOG_EYECATCHER || !br.HasData)
                                                        break;
                                                    subComp = br.ReadUInt32();
                                                    sb.AppendFormat("{0:X}", subComp);
                                                }

                                            }
                                            myEventsTable.Name = eventId.ToString();
                                            myEventsTable.Value = TrimSplCharacters(sb.ToString());
                                            eventSubInfo.Add(myEventsTable);
                                            eventmetadata = new EventMetaData(Syslog_tick_count, eventSubInfo, eventId.ToString(), EventAge, 0);
                                            eventList.Add(eventmetadata);
                                        }
                                    }
                                    else
                                    {
                                        // The marker is missing at the expected footer position,
                                        // so the entry is logged and skipped, and the next seek
                                        // realigns from the current position.
                                        Logger.Instance.LogString("Corrupt Record in Event Log at position: " + br.Position);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (EndOfStreamException eosE)
                {
                    Logger.Instance.LogString("Error while reading eventlog " + filePath + ", tried to read past the end of the stream");
                    Logger.Instance.LogString(eosE.ToString());
                }
            }
            return eventList;
        }

        /// <summary>
        /// Characters whose low byte falls in 0x20 to 0x7E are kept, while the listed control
        /// characters and other bytes outside that range are written as spaces. The result is
        /// trimmed at both ends of nulls, newlines, tabs and spaces, then of any other whitespace.
        /// Spaces inside the text are not collapsed. For example, "12\0\0" yields "12".
        /// </summary>
        public static string TrimSplCharacters(string s)
        {
            StringBuilder result = new StringBuilder();
            char[] charsToTrim = { '\0', '\n', '\t', ' ' };

            foreach (char c in s)
            {

                switch (c)
                {
                    case '\0':
                    case '\a':
                    case '\f':
                    case '\n':
                    case '\r':
                    case '\t':
                    case '\v':
                    case ' ':
                        {
                            result.Append(' ');
                            break;
                        }
                    default: break;
                }

                if ((byte)c >= '\x20' && (byte)c <= '\x7E')
                    result.Append(c);
                else
                    result.Append(' ');
            }

            // trim leading and trailing null characters.
            return result.ToString().Trim(charsToTrim).Trim();
        }

        #endregion

        #region TO-AED

        /// <summary>
        /// Create an Intent XML  from the AED
        /// </summary>
        public static XmlDocument CreateIntentXML2(int seqNum, IntentTask task)
        {
            // Builds an unsigned intent document with no namespace. Its children are, in order:
            // seq holding the number, empty cipher and IV elements, and task holding the enum
            // member name.
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("intent");
            // Sequence number should be different for every intent and should match on the AED
            XmlElement seqNumEle = doc.CreateElement("seq");
            seqNumEle.InnerText = seqNum.ToString();
            root.AppendChild(seqNumEle);

            XmlElement cipherEle = doc.CreateElement("cipher");
            root.AppendChild(cipherEle);

            XmlElement ivEle = doc.CreateElement("IV");
            root.AppendChild(ivEle);

            XmlElement taskEle = doc.CreateElement("task");
            taskEle.InnerText = task.ToString();
            root.AppendChild(taskEle);

            doc.AppendChild(root);
            return doc;
        }

        public static XmlDocument CreateErrorIntentXML(int seqNum, string task)
        {
            // Same layout as CreateIntentXML2, except that the task text is taken verbatim from
            // the string.
            XmlDocument doc = new XmlDocument();

            XmlElement root = doc.CreateElement("intent");
            // Sequence number should be different for every intent and should match on the AED
            XmlElement seqNumEle = doc.CreateElement("seq");
            seqNumEle.InnerText = seqNum.ToString();
            root.AppendChild(seqNumEle);

            XmlElement cipherEle = doc.CreateElement("cipher");
            root.AppendChild(cipherEle);

            XmlElement ivEle = doc.CreateElement("IV");
            root.AppendChild(ivEle);

            XmlElement taskEle = doc.CreateElement("task");
            taskEle.InnerText = task.ToString();
            root.AppendChild(taskEle);

            doc.AppendChild(root);
            return doc;
        }

        #region CREATE
        /// <summary>
        /// Used to create a ErrClr.xml (Error Clear) message to send to the AED.
        /// </summary>
        public static XmlDocument CreateManifestXMLErrorClr(params int[] ids)
        {

            // The ErrClr root lives in the base namespace, while each id child uses a separate
            // error namespace declared below.
            String inputurl = @"http://www.belvilin.com/AED";

            String ns = @"http://www.belvilin.com/AED/Error";


            // Create empty manifest doc
            XmlDocument doc = new XmlDocument();
            // Create manifest root elem
            XmlElement manifestEle = doc.CreateElement("", "ErrClr", inputurl);


            // Add in download tasks
            foreach (int id in ids)
            {
                // One id element is written per argument, in argument order. With no ids, ErrClr
                // is empty but is still wrapped and signed.
                XmlElement idEle = doc.CreateElement("", "id", ns);
                idEle.InnerText = id.ToString();
                manifestEle.AppendChild(idEle);
            }
            // Manifest XML must be signed
            WrapAndSign2("InputXML", doc, manifestEle, inputurl, "Input.xsd");
            //wrap it up, sign it.
            return doc;
        }

        /// <summary>
        /// Used to create a Manifest.xml to send to the AED. Specifies these data types desired from the AED.
        /// </summary>
        public enum ManifestDownloadEnum
        {
            /// <summary>
            /// Member names are written verbatim as Task text, so renaming a member changes the
            /// request the AED receives.
            /// </summary>
            AedInfo,
            RD1,
            ErrLog,
            CritLog,
            DeviceOpLog,
            Cfg
        }
        /// <summary>
        /// Produces a signed InputXML document. Its Content holds Manifest/DownloadTasks with one
        /// Task per requested type in array order, followed by PreparedInfo. Duplicate entries in
        /// downloadTypes are written twice.
        /// </summary>
        public static XmlDocument CreateManifestXMLDownloadData(ManifestDownloadEnum[] downloadTypes)

        {
            String inputurl = @"http://www.belvilin.com/AED";
            // Create empty manifest doc
            XmlDocument doc = new XmlDocument();
            // Create manifest root elem
            XmlElement manifestEle = doc.CreateElement("", "Manifest", inputurl);
            // Create DownloadTasks ifne
            XmlElement downloadsEle = doc.CreateElement("", "DownloadTasks", inputurl);
            // Add in download tasks
            foreach (ManifestDownloadEnum dlTask in downloadTypes)
            {
                XmlElement taskEle = doc.CreateElement("", "Task", inputurl);
                taskEle.InnerText = dlTask.ToString();
                downloadsEle.AppendChild(taskEle);
            }
            // Create Prepared element
            XmlElement preparedEle = doc.CreateElement("", "PreparedInfo", inputurl);
            // Append sub elements
            XmlElement preparedByEle = doc.CreateElement("", "PreparedBy", inputurl);
            preparedByEle.InnerText = "GARVANEX";
            preparedEle.AppendChild(preparedByEle);
            XmlElement preparedAtEle = doc.CreateElement("", "PreparedAt", inputurl);
            // DateTime.Now is local time, and this format has a literal T and no zone offset, so
            // the receiver gets local wall-clock time to the second.
            preparedAtEle.InnerText = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            preparedEle.AppendChild(preparedAtEle);

            // PreparedInfo is appended inside DownloadTasks after the tasks, not as a sibling of
            // it.
            downloadsEle.AppendChild(preparedEle);
            // Append downloadsEle to manifest
            manifestEle.AppendChild(downloadsEle);
            // Manifest XML must be signed
            WrapAndSign2("InputXML", doc, manifestEle, inputurl, "Input.xsd");

            return doc;
        }

        /// <summary>
        /// Creates, but does not attach, a rootName element in baseNamespaceURI with a Template
        /// attribute and Field children chosen by XMLFieldsToXMLSimple. doc only owns the new
        /// nodes; the caller places the element, usually through WrapAndSign2.
        /// </summary>
        public static XmlElement CreateConfigXML(XmlDocument doc, AEDConfigurationData input, string rootName,string baseNamespaceURI, string namespaceURI, bool isRealAED)
        {
            XmlElement configEle = doc.CreateElement("", rootName, baseNamespaceURI);
            XmlAttribute attr = doc.CreateAttribute("Template");
            attr.Value = "string";
            configEle.Attributes.Append(attr);
            XMLFieldsToXMLSimple(doc, configEle, input, namespaceURI, isRealAED);
            
            return configEle;
        }

        /// <summary>
        /// Same as CreateConfigXML, but fields are chosen by the PrepFlash filter, which ignores
        /// change state and excludes identity and clock keys.
        /// </summary>
        public static XmlElement CreateConfigXML_PrepFlash(XmlDocument doc, AEDConfigurationData input, string rootName, string baseNamespaceURI, string namespaceURI, bool isRealAED)
        {
            XmlElement configEle = doc.CreateElement("", rootName, baseNamespaceURI);
            XmlAttribute attr = doc.CreateAttribute("Template");
            attr.Value = "string";
            configEle.Attributes.Append(attr);
            XMLFieldsToXMLSimple_PrepFlash(doc, configEle, input, namespaceURI, isRealAED);

            return configEle;
        }

        /// <summary>
        /// Same as CreateConfigXML, but fields are chosen by the Factory filter, which writes all
        /// defined fields except the shock energy enums and SVT settings.
        /// </summary>
        public static XmlElement CreateConfigXML_Factory(XmlDocument doc, AEDConfigurationData input, string rootName, string baseNamespaceURI, string namespaceURI, bool isRealAED)
        {
            XmlElement configEle = doc.CreateElement("", rootName, baseNamespaceURI);
            XmlAttribute attr = doc.CreateAttribute("Template");
            attr.Value = "string";
            configEle.Attributes.Append(attr);
            XMLFieldsToXMLSimple_Factory(doc, configEle, input, namespaceURI, isRealAED);

            return configEle;
        }

        /// <summary>
        /// Writes only rtc_time and p_utc_local_time_offset. Each is written when present and, for
        /// a real AED, only when its value has changed. IsDefined is not consulted here, unlike the
        /// other filters.
        /// </summary>
        public static XmlElement CreateDateTimeConfigXML(XmlDocument doc, AEDConfigurationData input, string rootName, string baseNamespaceURI, string namespaceURI, bool isRealAED)
        {
            XmlElement configEle = doc.CreateElement("", rootName, baseNamespaceURI);
            XmlAttribute attr = doc.CreateAttribute("Template");
            attr.Value = "string";
            configEle.Attributes.Append(attr);

            XMLField autoTimeField = input.Get("rtc_time");
            XMLField timeMasterField = input.Get("p_utc_local_time_offset");
            if (autoTimeField != null)
            {
                // Same precedence as in XMLFieldsToXMLSimple: (real device and value changed) or
                // not a real device.
                if ((isRealAED == true) && (autoTimeField.OrigValue != autoTimeField.Value) ||
                        (isRealAED == false))
                {
                    XmlElement childEleKey;
                    XmlElement childEleValue;

                    childEleKey = doc.CreateElement("", "Key", namespaceURI);
                    childEleKey.InnerText = autoTimeField.Key;
                    childEleValue = doc.CreateElement("", "Value", namespaceURI);
                    childEleValue.InnerText = autoTimeField.Value;
                    XmlElement autoTimeFieldEle = doc.CreateElement("", "Field", namespaceURI);
                    autoTimeFieldEle.AppendChild(childEleKey);
                    autoTimeFieldEle.AppendChild(childEleValue);
                    configEle.AppendChild(autoTimeFieldEle);
                }
            }

            if (timeMasterField != null)
            {
                if ((isRealAED == true) && (timeMasterField.OrigValue != timeMasterField.Value) ||
                        (isRealAED == false))
                {
                        XmlElement childEleKey;
                        XmlElement childEleValue;

                        childEleKey = doc.CreateElement("", "Key", namespaceURI);
                        childEleKey.InnerText = timeMasterField.Key;
                        childEleValue = doc.CreateElement("", "Value", namespaceURI);
                        childEleValue.InnerText = timeMasterField.Value;
                        XmlElement timeMasterFieldEle = doc.CreateElement("", "Field", namespaceURI);
                        timeMasterFieldEle.AppendChild(childEleKey);
                        timeMasterFieldEle.AppendChild(childEleValue);
                        configEle.AppendChild(timeMasterFieldEle);
                    }
            }

            return configEle;
        }

        /// <summary>
        /// Builds a regular configuration upload. Because isRealAED is true, only edited fields are
        /// written, and the result is wrapped as InputXML with a Signature block.
        /// </summary>
        public static XmlDocument CreateAEDConfigXMLInput(AEDConfigurationData input)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement configEle = CreateConfigXML(doc, input, "Config", "http://www.belvilin.com/AED", "http://www.belvilin.com/AED/Config", true);
            WrapAndSign2("InputXML", doc, configEle, @"http://www.belvilin.com/AED", "Input.xsd");
            return doc;
        }

        /// <summary>
        /// Factory upload: isRealAED is passed, but the Factory filter ignores it, so every defined
        /// field outside its exclusions is sent.
        /// </summary>
        public static XmlDocument CreateAEDConfigXMLInput_Factory(AEDConfigurationData input)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement configEle = CreateConfigXML_Factory(doc, input, "Config", "http://www.belvilin.com/AED", "http://www.belvilin.com/AED/Config", true);
            WrapAndSign2("InputXML", doc, configEle, @"http://www.belvilin.com/AED", "Input.xsd");
            return doc;
        }

        /// <summary>
        /// PrepFlash upload: sends every defined field outside the PrepFlash exclusion list,
        /// wrapped and signed as InputXML.
        /// </summary>
        public static XmlDocument CreateAEDConfigXMLInput_PrepFlash(AEDConfigurationData input)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement configEle = CreateConfigXML_PrepFlash(doc, input, "Config", "http://www.belvilin.com/AED", "http://www.belvilin.com/AED/Config", true);
            WrapAndSign2("InputXML", doc, configEle, @"http://www.belvilin.com/AED", "Input.xsd");
            return doc;
        }

        /// <summary>
        /// Clock upload: sends only the time and time-offset fields built by
        /// CreateDateTimeConfigXML.
        /// </summary>
        public static XmlDocument CreateAEDConfigXMLInput_DateTime(AEDConfigurationData input)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement configEle = CreateDateTimeConfigXML(doc, input, "Config", "http://www.belvilin.com/AED", "http://www.belvilin.com/AED/Config", true);
            WrapAndSign2("InputXML", doc, configEle, @"http://www.belvilin.com/AED", "Input.xsd");
            return doc;
        }
        /// <summary>
        /// Writes a configuration file rather than device input. The root is Configuration, with
        /// every defined field outside the Factory exclusions. It is wrapped as OutputXml with the
        /// block named Sign instead of Signature.
        /// </summary>
        public static XmlDocument CreateAEDConfigXMLOutput(AEDConfigurationData input)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement configEle = CreateConfigXML_Factory(doc, input, "Configuration", "http://www.belvilin.com/AED", "http://www.belvilin.com/AED/Config", false);
            WrapAndSign3("OutputXml", doc, configEle, @"http://www.belvilin.com/AED", "output.xsd", true);
            return doc;
        }
        #endregion
        #region UNWRAP
        public static string UnWrapSignedXML(Stream input)
        {
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(input))
            {
                doc.Load(reader);
            }
            // Get root node.
            XmlNode root = doc.DocumentElement;
            // The unprefixed XPath "Content" matches only a Content element in no namespace, as
            // WrapAndSign produces; a namespaced Content yields null here.
            XmlNode used = root.SelectSingleNode("Content");

            return used.InnerXml;
        }
        #endregion
        #region WRAP

        /// <summary>
        /// Turns the empty doc into a root element holding a signature block with CipherText and
        /// IV, then a Content element wrapping contentEle. doc must not already have a document
        /// element, since XmlDocument refuses a second root with InvalidOperationException. The
        /// signature is computed over contentEle alone by AppConfig.Crypt.
        /// </summary>
        public static void WrapAndSign3(string rootName, XmlDocument doc, XmlElement contentEle, String namespaceURI, string xsdFileName, bool useSign)
        {
            XmlElement rootEle = doc.CreateElement("", rootName, namespaceURI);

            if (!String.IsNullOrEmpty(namespaceURI))
            {
                // schemaLocation pairs the namespace with the xsd file name, separated by a space,
                // for example "<ns> Input.xsd". It is omitted when namespaceURI is empty.
                XmlAttribute schemaAttribute = doc.CreateAttribute("xsi", "schemaLocation",
                                         "http://www.w3.org/2001/XMLSchema-instance");
                schemaAttribute.Value = namespaceURI + " " + xsdFileName;
                rootEle.SetAttributeNode(schemaAttribute);
            }

            XmlElement contentWrapperElement = doc.CreateElement("", "Content", namespaceURI);

            // Here is where you add the content.
            contentWrapperElement.AppendChild(contentEle);

            XmlElement cipherEle = doc.CreateElement("", "CipherText", namespaceURI);

            XmlElement ivEle = doc.CreateElement("", "IV", namespaceURI);
            //signature
            EncryptedData ed = AppConfig.Crypt.Sign(contentEle);
            // Cipher text and IV come back base64-encoded and are stored as element text.
            cipherEle.InnerText = ed.CipherTextBase64;
            ivEle.InnerText = ed.IVBase64;

            // useSign chooses the block name "Sign" over "Signature". The block is appended before
            // Content, so it comes first in the output.
            XmlElement sigEle = doc.CreateElement("", useSign?"Sign":"Signature", namespaceURI);
            sigEle.AppendChild(cipherEle);
            sigEle.AppendChild(ivEle);
            rootEle.AppendChild(sigEle);
            rootEle.AppendChild(contentWrapperElement);

            doc.AppendChild(rootEle);
        }

        /// <summary>
        /// Wraps with the block named Signature, as used for every InputXML message built above.
        /// </summary>
        public static void WrapAndSign2(string rootName, XmlDocument doc, XmlElement contentEle, String namespaceURI, string xsdFileName)
        {
            WrapAndSign3(rootName, doc, contentEle, namespaceURI, xsdFileName, false);
        }

        /// <summary>
        /// Wraps input into a new document and leaves input itself untouched. SignedXML holds
        /// Signature (CipherText and IV from c) followed by Content, all without a namespace, which
        /// is the shape UnWrapSignedXML reads back.
        /// </summary>
        public static XmlDocument WrapAndSign(CryptHelper c, XmlDocument input)
        {
            // Create new doc and root element
            XmlDocument newDoc = new XmlDocument();
            XmlElement root = newDoc.CreateElement("SignedXML");

            // Create CipherText and IV, which hold ciphertext and initialization vector
            XmlElement cipherEle = newDoc.CreateElement("CipherText");
            XmlElement ivEle = newDoc.CreateElement("IV");

            // Perform signing/encryption.
            EncryptedData ed = c.Sign(input.DocumentElement);

            // Assign data to CipherText and IV
            cipherEle.InnerText = ed.CipherTextBase64;
            ivEle.InnerText = ed.IVBase64;

            // Create Signature element, put CipherText and IV in it
            XmlElement sigEle = newDoc.CreateElement("Signature");
            sigEle.AppendChild(cipherEle);
            sigEle.AppendChild(ivEle);
            root.AppendChild(sigEle);

            XmlElement contentEle = newDoc.CreateElement("Content");
            // Assigning InnerXml reparses the serialized root, so newDoc owns fresh nodes, and any
            // namespace declarations in OuterXml are carried along.
            contentEle.InnerXml = input.DocumentElement.OuterXml;

            root.AppendChild(contentEle);

            newDoc.AppendChild(root);
            return newDoc;
        }

       public static void FromRescue(AEDRescueData input, FileInfo toFile)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Null or empty text gives null. Anything else goes through int.Parse with the current
        /// culture, so whitespace-only or non-numeric text throws FormatException.
        /// </summary>
        public static int? ToIntNullable(string input)
        {
            if (input == null || input.Length == 0)
            {
                return null;
            }
            else
            {
                return int.Parse(input);
            }
        }
        /// <summary>
        /// A missing node maps to null by way of InnerTextNullable.
        /// </summary>
        public static int? ToIntNullable(XmlNode input)
        {
            string innerText = InnerTextNullable(input);
            return ToIntNullable(innerText);
        }

        /// <summary>
        /// Null becomes the empty string, which ToIntNullable reads back as null, so the pair
        /// round-trips.
        /// </summary>
        public static string FromIntNullable(int? input)
        {
            if (input == null)
            {
                return string.Empty;
            }
            else
            {
                return input.Value.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Gets a node from an xpath
        /// </summary>
        public static XmlNode GetNode(XmlDocument source, string xpath)
        {
            // The xpath is evaluated relative to the document element without a namespace manager,
            // so only unprefixed paths can be used here. A miss is logged and null is returned.
            XmlNode rootEle = source.DocumentElement;
            XmlNode node = rootEle.SelectSingleNode(xpath);
            if (node == null)
            {
                Logger.Instance.LogString("No Node was found from the following xPath expression: " + xpath);
            }  
            return node;
        }

        /// <summary>
        /// Unlike GetNode, nothing is logged; a miss returns an empty list.
        /// </summary>
        public static XmlNodeList GetNodeList(XmlDocument source, string xpath)
        {
            XmlNode rootEle = source.DocumentElement;
            XmlNodeList list = rootEle.SelectNodes(xpath);
            return list;
        }


        /// <summary>
        /// A null node gives null instead of throwing, so the nullable converters can accept
        /// missing nodes.
        /// </summary>
        public static string InnerTextNullable(XmlNode node)
        {
            if (node != null)
            {
                return node.InnerText;
            }
            return null;
        }
        public static DateTime? DateTimeNullable(XmlNode node)
        {
            return DateTimeNullable(InnerTextNullable(node));
        }
        /// <summary>
        /// Null or empty text gives null. Other text uses DateTime.Parse with the current culture
        /// and throws FormatException when it cannot be parsed.
        /// </summary>
        public static DateTime? DateTimeNullable(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return null;
            }
            else
            {
                return DateTime.Parse(input);
            }
        }

        /// <summary>
        /// Normalizes a freshly loaded config. It derives the SVT setting enums from the rate
        /// fields and rewrites four CPR rate fields as enumeration numbers. It also builds the
        /// adult and pediatric shock energy enum fields from their three parts, then calls
        /// AcceptChanges. configData must contain every field referenced; the four CPR keys must be
        /// XMLFieldNumericEnumeration, or the as-cast yields null and a NullReferenceException
        /// follows.
        /// </summary>
        public static void ValidateAedConfigData(ref AEDConfigurationData configData)
        {

            // Create "shock_energy" field manually by concatenating First/Second/ThirdShockEnergy
            // Used in PC Software, but not downloaded from AED.

            // Ensure that Adult Svt setting enum is a proper one.
            XMLFieldInt adultSVTFld = configData.AdultSVTRateFld;
            if (adultSVTFld.IsDefined)
            {
                // A rate of 330 is replaced by the field default and mapped to NoTherapy, and 0
                // maps to Disabled. Any other rate is cast directly to the SVTSetting with that
                // number; a number the enum does not define still casts without error.
                if (adultSVTFld.IntValue == 330)
                {
                    adultSVTFld.SetToDefault();
                    configData.AdultSVTSetting = SVTSetting.NoTherapy;
                }
                else if (adultSVTFld.IntValue == 0)
                {
                    configData.AdultSVTSetting = SVTSetting.Disabled;
                }
                else
                {
                    configData.AdultSVTSetting = (SVTSetting)adultSVTFld.IntValue;
                }
            }

            // Ensure that Pediatric Svt setting enum is a proper one.
            XMLFieldInt pediatricSVTFld = configData.PediatricSVTRateFld;
            // The pediatric rate follows the same three-way mapping as the adult rate above.
            if (pediatricSVTFld.IsDefined)
            {
                if (pediatricSVTFld.IntValue == 330)
                {
                    pediatricSVTFld.SetToDefault();
                    configData.PediatricSVTSetting = SVTSetting.NoTherapy;
                }
                else if (pediatricSVTFld.IntValue == 0)
                {
                    configData.PediatricSVTSetting = SVTSetting.Disabled;
                }
                else
                {
                    configData.PediatricSVTSetting = (SVTSetting)pediatricSVTFld.IntValue;
                }
            }

            // Convert cpr behavior settings into numeric enumerations

            string[] cprfields = new string[4] { "cpr_behavior_ped_full_compression_rate", 
                                                 "cpr_behavior_a_full_compression_rate", 
                                                 "cpr_behavior_a_hands_only_compression_rate",
                                                 "cpr_behavior_ped_hands_only_compression_rate" };


            foreach (string cprfield in cprfields)
            {
                XMLFieldNumericEnumeration numericEnumCprFld = configData.Get(cprfield) as XMLFieldNumericEnumeration;

                // Each field is compared as text against the en-US rendering of a double. Each
                // stored value times its new number is 60000; for example, 750 × 80 and 600 × 100.
                // Only these exact strings match, and any other value leaves the field unchanged.
                if (numericEnumCprFld.Value == (750d).ToString(Globals.EnglishUSCulture.NumberFormat))
                {
                    numericEnumCprFld.IntValue = 80;
                }
                else if (numericEnumCprFld.Value == (666.6666666666666).ToString(Globals.EnglishUSCulture.NumberFormat))
                {
                    numericEnumCprFld.IntValue = 90;
                }
                else if (numericEnumCprFld.Value == (600d).ToString(Globals.EnglishUSCulture.NumberFormat))
                {
                    numericEnumCprFld.IntValue = 100;
                }
                else if (numericEnumCprFld.Value == (545.4545454545454).ToString(Globals.EnglishUSCulture.NumberFormat))
                {
                    numericEnumCprFld.IntValue = 110;
                }
                else if (numericEnumCprFld.Value == (500d).ToString(Globals.EnglishUSCulture.NumberFormat))
                {
                    numericEnumCprFld.IntValue = 120;
                }
            }

            // Create "adult/pediatric_shock_energy_enums with First,Second,Third Values

            configData.AdultShockEnergyEnums.DefaultValue = configData.AdultFirstShockEnergy.DefaultValue + " " +
                                                              configData.AdultSecondShockEnergy.DefaultValue + " " +
                                                              configData.AdultThirdShockEnergy.DefaultValue;

            configData.AdultShockEnergyEnums.OrigValue = configData.AdultFirstShockEnergy.OrigValue + " " +
                                                                 configData.AdultSecondShockEnergy.OrigValue + " " +
                                                                 configData.AdultThirdShockEnergy.OrigValue;

            configData.AdultShockEnergyEnums.Value = configData.AdultShockEnergyEnums.OrigValue;

            configData.PediatricShockEnergyEnums.DefaultValue = configData.PediatricFirstShockEnergy.DefaultValue + " " +
                                                              configData.PediatricSecondShockEnergy.DefaultValue + " " +
                                                              configData.PediatricThirdShockEnergy.DefaultValue;

            configData.PediatricShockEnergyEnums.OrigValue = configData.PediatricFirstShockEnergy.OrigValue + " " +
                                                                         configData.PediatricSecondShockEnergy.OrigValue + " " +
                                                                         configData.PediatricThirdShockEnergy.OrigValue;

            configData.PediatricShockEnergyEnums.Value = configData.PediatricShockEnergyEnums.OrigValue;

            // AcceptChanges runs last, after the SVT, CPR and shock energy rewrites have all been
            // applied.
            configData.AcceptChanges();
        }

        #endregion
    }
}
