/*
 * Loads an XML format description and turns it into one ResFormatXmlData object made of
 * dictionaries and lists, keyed by values written in the file. The ReadResFormat constructor opens
 * the file through OutputXMLDocument and keeps its XmlDocument, and ReadFile must be called
 * afterwards. ReadFile descends three first-child levels to the definitions node and passes it to
 * the static ParseResFormat. That method dispatches on each child's element name: annotations, an
 * ECG block of reference, data and generic sub-annotations, data definitions and syslog event IDs.
 * It assigns every collection to the result only at the end. The other classes are plain property
 * holders for the parsed values.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace AEDManager
{
    /// <summary>
    /// After ReadFile returns, the public fields expose the loaded document and the parsed result
    /// in rsxd.
    /// </summary>
    internal class ReadResFormat
    {
        public OutputXMLDocument docResFormat;
        private string prefix2;
        public string prefix1;
        /// <summary>
        /// Built in ReadFile with one registered prefix. The parser matches element names as
        /// literal strings such as "resf:Ann" and does not consult this manager.
        /// </summary>
        private XmlNamespaceManager nsmgr;
        public XmlDocument xDoc; 
        public ResFormatXmlData rsxd;

        public ReadResFormat(string filepath)
        {
            docResFormat = new OutputXMLDocument(filepath);
            prefix1 = "g1:";
            xDoc = docResFormat.doc;
        }

        /// <summary>
        /// Must run after the constructor. The path is root, then its first child, then that node's
        /// first child. FirstChild takes the first node of any kind, so a comment placed first
        /// would be chosen instead of the expected element.
        /// </summary>
        public void ReadFile()
        {
            prefix2 = "ResFormat";
            nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace(prefix2, "http://www.rescuedevices.example/AED/RescueFormat");

            XmlNode rootNodeResFormat = xDoc.DocumentElement;  //rescue format
            XmlNode docNodeResFormat = rootNodeResFormat.FirstChild; //document
            XmlNode rootNodeFormat = docNodeResFormat.FirstChild;  //root of the whole res_format file 
            
            // A fresh result object is created on each call and replaces the previous one.
            rsxd = new ResFormatXmlData();
            ParseResFormat(rootNodeFormat, rsxd);
        }

        /// <summary>
        /// Collects everything into local collections and assigns them to rsxd only after the loop,
        /// so rsxd is left untouched if a step throws midway. Dictionary.Add throws on a duplicate
        /// key. Annotation values, reference hex values, data-sub-annotation ids, generic type IDs,
        /// definition names and enum values within one definition must therefore each be unique.
        /// </summary>
        public static void ParseResFormat(XmlNode root, ResFormatXmlData rsxd)
        {
            ResFormatAnn rsAnn = null; Dictionary<int, ResFormatAnn> ResFormatAnns = new Dictionary<int, ResFormatAnn>();
            ResFormatAnnField rsAnnField = null;
            ResFormatECG_refSubAnn rsRefSubAnn = null; Dictionary<string, ResFormatECG_refSubAnn> ResFormatEcgRefSubAnns = new Dictionary<string, ResFormatECG_refSubAnn>();
            ResFormatECG_DataSubAnn rsDataSubAnn = null; Dictionary<string, ResFormatECG_DataSubAnn> ResFormatEcgDataSubAnns = new Dictionary<string, ResFormatECG_DataSubAnn>();
            // This type dictionary is created once and shared by every generic sub-annotation
            // element, so data types from several such elements accumulate in it.
            ResFormatGenericSubAnn rsGenericSubAnn = null; Dictionary<int, GenericSubAnnDataType> GenSubAnnDataTypes = new Dictionary<int, GenericSubAnnDataType>();
            DataDefinition datadef = null; Dictionary<string, DataDefinition> DataDefdic = new Dictionary<string, DataDefinition>();

            //SysLog Events
            SysLogEvent evntSysLog = null;
            List<SysLogEvent> lstSysLog_Data = new List<SysLogEvent>();

            // Names are compared with the prefix included, so an element matches only when written
            // with the "resf" prefix.
            foreach (XmlNode child in root.ChildNodes)
            {
                // Each annotation requires nm, v and sz attributes; int.Parse throws on
                // non-numeric v or sz.
                if (child.Name == "resf:Ann") //Get the Annotations from Res format file
                {
                    rsAnn = new ResFormatAnn();
                    Dictionary<string, ResFormatAnnField> AnnFields = new Dictionary<string, ResFormatAnnField>();
                    rsAnn.AnnName = child.Attributes.GetNamedItem("nm").Value;
                    rsAnn.AnnValue = int.Parse(child.Attributes["v"].Value);
                    rsAnn.AnnSize = int.Parse(child.Attributes["sz"].Value);
                    foreach (XmlNode ch in child.ChildNodes)
                    {
                        if (ch.Name == "resf:fld")
                        {
                            rsAnnField = new ResFormatAnnField();
                            rsAnnField.AnnFldName = ch.Attributes["nm"].Value;
                            rsAnnField.AnnFldType = ch.Attributes["typ"].Value;
                            // offset is required and parsed as an integer, while sz is optional
                            // and kept as raw text.
                            rsAnnField.AnnFldOffset = int.Parse(ch.Attributes["offset"].Value);
                            if (ch.Attributes["sz"] !=null)
                            {
                                rsAnnField.AnnFldSize = ch.Attributes["sz"].Value; 
                            }
                            // Fields are keyed by name, so a repeated field name within one
                            // annotation throws.
                            AnnFields.Add(rsAnnField.AnnFldName, rsAnnField);
                        }
                    }
                    rsAnn.AnnFields = AnnFields;
                    // Annotations are keyed by their numeric v value, not by name.
                    ResFormatAnns.Add(rsAnn.AnnValue, rsAnn);
                }

                if (child.Name == "resf:ecg_block")
                {
                    foreach (XmlNode ch in child.ChildNodes)
                    {
                        if (ch.Name == "resf:refsubann")
                        {
                            rsRefSubAnn = new ResFormatECG_refSubAnn();
                            rsRefSubAnn.Name = ch.Attributes["nm"].Value;
                            // The key is the element's inner text rather than its nm attribute.
                            rsRefSubAnn.HexValue = ch.InnerText;
                            // show is optional; without it, Show keeps the int default of 0.
                            if (ch.Attributes["show"] != null)
                            {
                                rsRefSubAnn.Show = int.Parse(ch.Attributes["show"].Value);
                            }
                            ResFormatEcgRefSubAnns.Add(rsRefSubAnn.HexValue, rsRefSubAnn); 
                        }

                        if (ch.Name == "resf:datasubann")
                        {
                            rsDataSubAnn = new ResFormatECG_DataSubAnn();
                            /*if the name not specified name attribute will be null and causes exceptions*/
                            if (ch.Attributes.Count > 0)
                                rsDataSubAnn.Name = ch.Attributes["nm"].Value;
                            // The first child holds the id text, and later children are read as
                            // masks.
                            rsDataSubAnn.HexId = ch.FirstChild.InnerText;
                            List<string> MskName = new List<string>();
                            List<string> MskValue = new List<string>();
                            // With more than two children, every child after the first becomes a
                            // mask; with two or fewer, only the last child does. For example, [id,
                            // m1, m2] gives masks m1 and m2, and [id, m1] gives m1. With exactly
                            // one child, LastChild is that same first child.
                            if (ch.ChildNodes.Count > 2)
                            {
                                for (int n = 1; n < ch.ChildNodes.Count; n++ )
                                {
                                    MskName.Add(ch.ChildNodes[n].Attributes["nm"].Value);
                                    MskValue.Add(ch.ChildNodes[n].InnerText);
                                }
                            }
                            else
                            {
                                MskName.Add(ch.LastChild.Attributes["nm"].Value);
                                MskValue.Add(ch.LastChild.InnerText);
                            }
                            rsDataSubAnn.MaskName = MskName;
                            rsDataSubAnn.MaskValue = MskValue;
                            ResFormatEcgDataSubAnns.Add(rsDataSubAnn.HexId, rsDataSubAnn);
                        }

                        // Each such element creates a new object, and rsxd receives only the one
                        // held in rsGenericSubAnn when the loop ends, which is the last one
                        // processed.
                        if (ch.Name == "resf:genericsubann")
                        {
                            rsGenericSubAnn = new ResFormatGenericSubAnn();
                            foreach (XmlNode chh in ch.ChildNodes)
                            {
                                // Base header: id, type mask and packet-count mask texts. Children
                                // with other names are ignored.
                                if (chh.Name == "resf:hd")
                                {
                                    GenericSubAnnHeader genSubAnnHeader = new GenericSubAnnHeader();
                                    foreach (XmlNode chhh in chh.ChildNodes)
                                    {
                                        if (chhh.Name == "resf:id")
                                        {
                                            genSubAnnHeader.HexId = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:type_msk")
                                        {
                                            genSubAnnHeader.HexType_msk = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:num_pckt_msk")
                                        {
                                            genSubAnnHeader.HexNum_pckt_msk = chhh.InnerText;
                                        }
                                    }
                                    rsGenericSubAnn.Header = genSubAnnHeader;
                                }
                                else if (chh.Name == "resf:hdr")
                                {
                                    GenSubAnnVerChangeHeaderData changedheadersnippet = new GenSubAnnVerChangeHeaderData();
                                    foreach (XmlNode chhh in chh.ChildNodes)
                                    {
                                        if (chhh.Name == "resf:id")
                                        {
                                            changedheadersnippet.HexId = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:type_msk")
                                        {
                                            changedheadersnippet.HexType_msk = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:num_pckt_msk")
                                        {
                                            changedheadersnippet.HexNum_pckt_msk = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:Eyecatcher")
                                        {
                                            changedheadersnippet.Eyecatcher = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:dmsk")
                                        {
                                            // A dmsk element must carry nm; its inner text becomes
                                            // the mask value.
                                            changedheadersnippet.DmaskName = chhh.Attributes["nm"].Value;
                                            changedheadersnippet.DmaskValue = chhh.InnerText;
                                        }
                                    }
                                    changedheadersnippet.HeaderVersion = Convert.ToInt32(chh.Attributes["version"].Value);
                                    rsGenericSubAnn.ChangedVerHeader = changedheadersnippet;
                                }
                                else if (chh.Name == "resf:ftr")
                                {
                                    GenSubAnnVerChangeFooterData changedfootersnippet = new GenSubAnnVerChangeFooterData();
                                    foreach (XmlNode chhh in chh.ChildNodes)
                                    {
                                        if (chhh.Name == "resf:Eyecatcher")
                                        {
                                            changedfootersnippet.Eyecatcher = chhh.InnerText;
                                        }
                                        else if (chhh.Name == "resf:dmsk")
                                        {
                                            changedfootersnippet.DmaskName = chhh.Attributes["nm"].Value;
                                            changedfootersnippet.DmaskValue = chhh.InnerText;
                                        }
                                    }
                                    changedfootersnippet.FooterVersion = Convert.ToInt32(chh.Attributes["version"].Value);
                                    rsGenericSubAnn.ChangedVerFooter = changedfootersnippet;
                                }
                                else if (chh.Name == "resf:data")
                                {
                                    GenericSubAnnDataType genSubAnnDataType = null;
                                    foreach (XmlNode chhh in chh.ChildNodes)
                                    {
                                        genSubAnnDataType = new GenericSubAnnDataType();
                                        genSubAnnDataType.TypeID = Convert.ToInt32(chhh.Attributes["num"].Value);
                                        if (chhh.Attributes["nm"] != null)
                                            genSubAnnDataType.TypeName = chhh.Attributes["nm"].InnerText;
                                        List<GenericSubAnnPacket> packets = new List<GenericSubAnnPacket>();
                                        foreach (XmlNode chhhh in chhh.ChildNodes)
                                        {
                                            GenericSubAnnPacket GSAP = new GenericSubAnnPacket();
                                            GSAP.Packet_num = Convert.ToInt32(chhhh.Attributes["num"].Value);
                                            List<MskNameValue> MNVs = new List<MskNameValue>();
                                            // Enumerating an XmlNode directly walks its
                                            // ChildNodes.
                                            foreach (XmlNode chhhhh in chhhh)
                                            {
                                                MskNameValue MNV = new MskNameValue();
                                                MNV.MaskName = chhhhh.Attributes["nm"].Value.ToString();
                                                MNV.MaskValue = chhhhh.InnerText;
                                                if (chhhhh.Attributes["mult"] != null)
                                                    MNV.MultValue = chhhhh.Attributes["mult"].Value.ToString();
                                                MNVs.Add(MNV);
                                            }
                                            GSAP.MaskNameValue = MNVs;
                                            packets.Add(GSAP);                                            
                                        }
                                        genSubAnnDataType.Packets = packets;
                                        // Added to the dictionary shared across the whole parse,
                                        // which is also the one assigned to DataTypes.
                                        GenSubAnnDataTypes.Add(genSubAnnDataType.TypeID, genSubAnnDataType);
                                    }
                                    rsGenericSubAnn.DataTypes = GenSubAnnDataTypes;
                                }
                            }
                        }
                    }
                }
                // nm names the definition. Each resf:v child supplies an enum name and integer
                // text; for example, <resf:v nm="On">1</resf:v> is stored under key 1.
                if (child.Name == "resf:DataDef")
                {
                    datadef = new DataDefinition();
                    DataDefEnum defenum=null;
                    datadef.DataDefName = child.Attributes["nm"].InnerText;
                    Dictionary<int, DataDefEnum> DDEs = new Dictionary<int, DataDefEnum>();
                    foreach (XmlNode ch in child.ChildNodes)
                    {
                        if (ch.Name == "resf:v")
                        {
                              defenum = new DataDefEnum();
                              defenum.Name = ch.Attributes["nm"].Value;
                              defenum.Value = Convert.ToInt32(ch.InnerText);
                              DDEs.Add(defenum.Value, defenum);                            
                        }                        
                    }
                    datadef.DefEnums = DDEs;
                    DataDefdic.Add(datadef.DataDefName, datadef); 
                }
                else if (child.Name == "resf:EventsFromSyslog")
                {
                    // Every child node, whatever its name, is read as an integer event ID from its
                    // inner text.
                    foreach (XmlNode chldnd in child.ChildNodes)
                    {
                        evntSysLog = new SysLogEvent();
                        evntSysLog.EventID = Convert.ToInt32(chldnd.InnerText);
                        lstSysLog_Data.Add(evntSysLog);
                    }
                }
            }
            // Sections absent from the file leave empty collections here, while EcggenericSubAnn
            // stays null when no generic sub-annotation was found.
            rsxd.Annotations = ResFormatAnns;
            rsxd.EcgBlock_refSubAnn = ResFormatEcgRefSubAnns;
            rsxd.EcgBlock_dataSubAnn = ResFormatEcgDataSubAnns;
            rsxd.EcggenericSubAnn = rsGenericSubAnn;
            rsxd.DataDefinations = DataDefdic;
            rsxd.SysLogEvents = lstSysLog_Data;
        }
    }
    
    /// <summary>
    /// Result container, filled in one step at the end of ParseResFormat.
    /// </summary>
    public class ResFormatXmlData
    {
        /// <summary>
        /// Keyed by each annotation's v attribute.
        /// </summary>
        public Dictionary<int, ResFormatAnn> Annotations { get; set; }
        /// <summary>
        /// Keyed by the reference element's inner hex text.
        /// </summary>
        public Dictionary<string, ResFormatECG_refSubAnn> EcgBlock_refSubAnn { get; set; }
        /// <summary>
        /// Keyed by the id text from each data sub-annotation's first child.
        /// </summary>
        public Dictionary<string, ResFormatECG_DataSubAnn> EcgBlock_dataSubAnn { get; set; }
        public ResFormatGenericSubAnn EcggenericSubAnn { get; set; }
        /// <summary>
        /// Keyed by each definition's nm attribute.
        /// </summary>
        public Dictionary<string, DataDefinition> DataDefinations { get; set; }
        /// <summary>
        /// Event IDs in the order they appear in the file.
        /// </summary>
        public List<SysLogEvent> SysLogEvents { get; set; }
    }
    
    public class ResFormatAnn
    {
        public string AnnName { get; set; }
        /// <summary>
        /// Parsed from the v attribute; it also serves as the annotation's dictionary key.
        /// </summary>
        public int AnnValue { get; set; }
        public int AnnSize { get; set; }
        /// <summary>
        /// Keyed by field name.
        /// </summary>
        public Dictionary<string, ResFormatAnnField> AnnFields { get; set; }
    } 

    public class ResFormatAnnField
    {
        public string AnnFldName { get; set; }
        public string AnnFldType { get; set; }
        /// <summary>
        /// Offset parsed from the required offset attribute.
        /// </summary>
        public int AnnFldOffset { get; set; }
        /// <summary>
        /// Raw sz attribute text; null when the attribute is absent.
        /// </summary>
        public string AnnFldSize { get; set; } 
    }

    public class ResFormatECG_refSubAnn
    {
        public string Name { get; set; }
        public string HexValue { get; set; }
        /// <summary>
        /// 0 when the show attribute is absent.
        /// </summary>
        public int Show { get; set; }
    }

    public class ResFormatECG_DataSubAnn
    {
        public string Name { get; set; }
        public string HexId { get; set; }
        /// <summary>
        /// Parallel with MaskValue: index i of each list describes the same mask.
        /// </summary>
        public List<string> MaskName { get; set; }
        public List<string> MaskValue { get; set; }
    }

    public class ResFormatGenericSubAnn
    {
        public GenericSubAnnHeader Header { get; set; }
        public GenSubAnnVerChangeHeaderData ChangedVerHeader { get; set; }
        public GenSubAnnVerChangeFooterData ChangedVerFooter { get; set; }
        public Dictionary<int, GenericSubAnnDataType> DataTypes { get; set; }
    }

    public class GenSubAnnVerChangeHeaderData 
    {
        /// <summary>
        /// Parsed from the hdr element's version attribute.
        /// </summary>
        public int HeaderVersion { get; set; }
        public string HexId { get; set; }
        public string HexType_msk { get; set; }
        public string HexNum_pckt_msk { get; set; }
        public string Eyecatcher { get; set; }
        public string DmaskName { get; set; }
        public string DmaskValue { get; set; }
    }

    public class GenSubAnnVerChangeFooterData
    {
        /// <summary>
        /// Parsed from the ftr element's version attribute.
        /// </summary>
        public int FooterVersion { get; set; }
        public string Eyecatcher { get; set; }
        public string DmaskName { get; set; }
        public string DmaskValue { get; set; }
    }

    public class GenericSubAnnHeader
    {
        public int HeaderVersion { get; set; }
        public string HexId { get; set; }
        public string HexType_msk { get; set; }
        public string HexNum_pckt_msk { get; set; }
    }

    public class GenericSubAnnDataType
    {
        /// <summary>
        /// Parsed from the num attribute and used as the dictionary key.
        /// </summary>
        public int TypeID { get; set; }
        public string TypeName { get; set; }
        public List<GenericSubAnnPacket> Packets { get; set; }
    }

    public class GenericSubAnnPacket
    {
        /// <summary>
        /// Parsed from the packet element's num attribute.
        /// </summary>
        public int Packet_num { get; set; }
        public List<MskNameValue> MaskNameValue { get; set; }
    }

    public class MskNameValue
    {
        public string MaskName { get; set; }
        public string MaskValue { get; set; }
        /// <summary>
        /// Null when the mask element has no mult attribute.
        /// </summary>
        public string MultValue { get; set; }
    }   

    public class DataDefinition
    {
        public string DataDefName { get; set; }
        /// <summary>
        /// Keyed by each enum's integer Value.
        /// </summary>
        public Dictionary<int, DataDefEnum> DefEnums { get; set;}
    }

    public class DataDefEnum
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }

    public class SysLogEvent
    {
        /// <summary>
        /// Parsed from a syslog child's inner text.
        /// </summary>
        public int EventID { get; set; }
    }

    public class GenericSubAnn_SubInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int OffSet { get; set; }
    }
}
