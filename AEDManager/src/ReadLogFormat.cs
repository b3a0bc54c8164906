/*
 * Reads a log-format XML file into an in-memory tree of header, footer and event definitions. The
 * constructor loads the file through OutputXMLDocument, then ReadFile walks two levels below the
 * root and hands that node to ParseLogFormat, which fills a LogFormatXmlData. Each event holds
 * payload fields, and a field may carry named values and case blocks that hold their own field
 * lists. Elements are matched by their qualified names with the literal prefix "sysf:", so a file
 * using another prefix for the same namespace matches nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace AEDManager
{
    class ReadLogFormat
    {
        /// <summary>
        /// Wraps the loaded file; xDoc is taken from its doc, so both refer to the same document.
        /// </summary>
        public OutputXMLDocument docResFormat;
        private String prefix2;
        public string prefix1;
        private XmlNamespaceManager nsmgr;
        public XmlDocument xDoc;
        /// <summary>
        /// Null until ReadFile runs; ReadFile replaces it with a new result on each call.
        /// </summary>
        public LogFormatXmlData lfxd;
        public ReadLogFormat(string filepath)
        {
            
            docResFormat = new OutputXMLDocument(filepath);
            prefix1 = "g1:";
            xDoc = docResFormat.doc;
           
        }

        public void ReadFile()
        {
            prefix2 = "LogFormat";
            nsmgr = new XmlNamespaceManager(xDoc.NameTable);
            nsmgr.AddNamespace(prefix2, "http://www.vendor.example/AED/SyslogFormat");


            //read xDoc.documentElement.FirstChild.FirstChild nodes =SyslogFormats node
            XmlNode currentNode = xDoc.DocumentElement;
            // If the root or its first child has no children, the next FirstChild is null and
            // ParseLogFormat throws NullReferenceException when it reads ChildNodes.
            XmlNode childNode = currentNode.FirstChild;
            XmlNode childNode1 = childNode.FirstChild;

            lfxd = new LogFormatXmlData(); //object

            // The node passed in must be the parent whose children are the sysf:Hd, sysf:Evnt and
            // sysf:ft elements; other children are ignored.
            ParseLogFormat(childNode1, lfxd);
        }


        #region ParseLogFormat

        /// <summary>
        /// Fills lfxd in one pass over the children of root. Required attributes (nm, typ, offset,
        /// cs) throw NullReferenceException when missing, because the indexer returns null, and any
        /// numeric text that is not an integer makes Int32.Parse throw FormatException. Optional
        /// attributes that are absent leave the property at its default, 0 for ints and null for
        /// strings.
        /// </summary>
        public static void ParseLogFormat(XmlNode root, LogFormatXmlData lfxd)
        {
            #region "SyslogFormat variables"
           
            // If several header elements appear, each replaces h, so the last one wins; the same
            // holds for the footer.
            LogFrmtHeader h = null;
            LogFrmtFooter f = null;
            HF_Fields hff = null;
            List<HF_Fields> hf_FldLst;

            LogFrmtEvents cf = null;
            EventFields ef = null;
            List<EventFields> evt_FldsLst = null;

            Values v = null;
            Ucases ucs = null;
            List<Values> v_lst = null;
            List<Ucases> ucs_lst = null;

            // Keyed by the event's eid value, so lookups go from a numeric event code to its
            // definition.
            Dictionary<int, LogFrmtEvents> evntDict = new Dictionary<int, LogFrmtEvents>();
            #endregion
            XmlNode node_1, child_1, child_2, field_2;
            foreach (XmlNode node in root.ChildNodes)
            {
                node_1 = node as XmlNode;      //child 0 of LogFormat
                   // Name includes the prefix, so this compares the full qualified name rather
                   // than LocalName.
                   if(node_1.Name == "sysf:Hd")
                    {
                        //node_1 is for Header node
                        h = new LogFrmtHeader();  //populate header class
                        hf_FldLst = new List<HF_Fields>();
                        foreach (var child in node_1.ChildNodes)    //for each child of Header
                        {
                            child_1 = child as XmlNode;

                            if (child_1.Name == "sysf:fld")    //child of header
                            {
                                hff = new HF_Fields();
                                hff.FldName = child_1.Attributes["nm"].Value;
                                hff.FldType = child_1.Attributes["typ"].Value;
                                hff.FldOffset = Int32.Parse(child_1.Attributes["offset"].Value);
                                // Only fld children are added; other child nodes are skipped.
                                hf_FldLst.Add(hff);  //to keep the formatlist values
                            }
                        }
                        h.LogFrmtFields = hf_FldLst;
                    }//if Header
                    else if (node_1.Name == "sysf:Evnt") //Event
                    {
                        //node_1 for Event node
                        cf = new LogFrmtEvents();  //creating event
                        // An event with no sysf:eid child keeps EventValue 0 and is stored under
                        // key 0.
                        foreach (var child in node_1.ChildNodes) 
                        {
                            child_1 = child as XmlNode;
                            if (child_1.Name == "sysf:eid")
                            {
                                cf.EventName = child_1.Attributes["nm"].Value;
                                cf.EventValue = Int32.Parse(child_1.InnerText);
                                if (child_1.Attributes["show"] != null)
                                {
                                    cf.ShowValue = Int32.Parse(child_1.Attributes["show"].Value);
                                }
                            }
                            else if (child_1.Name == "sysf:pyld")   //payload node
                            {
                                cf.PayloadType = child_1.Attributes["typ"].Value;
                                // A payload with no child nodes leaves EventPayload null rather
                                // than an empty list.
                                if (child_1.HasChildNodes)  
                                {                                    
                                        evt_FldsLst = new List<EventFields>(); 
                                        foreach (var field in child_1.ChildNodes)                                   
                                    {
                                        field_2 = field as XmlNode;
                                            if (field_2.Name == "sysf:fld")
                                            {
 
                                                ef = new EventFields();  //created EventField(class) for each node
                                                // Unlike the other fld attributes, nm is optional
                                                // here and becomes an empty string when absent.
                                                if (field_2.Attributes["nm"] != null)
                                                {
                                                    ef.FldName = field_2.Attributes["nm"].Value;
                                                }
                                                else
                                                {
                                                    ef.FldName = "";
                                                }
                                                ef.FldType = field_2.Attributes["typ"].Value;
                                                ef.FldOffset = Int32.Parse(field_2.Attributes["offset"].Value);
                                                if (field_2.Attributes["sz"] != null)
                                                {
                                                    ef.FldSize = Int32.Parse(field_2.Attributes["sz"].Value);
                                                }
                                                if (field_2.Attributes["uswtch"] != null)
                                                {
                                                    ef.FldUswitch = field_2.Attributes["uswtch"].Value;
                                                }
                                                if (field_2.Attributes["show"] != null)
                                                {
                                                    ef.FldShow = Int32.Parse(field_2.Attributes["show"].Value);
                                                }
                                                // Fld_values and Fld_Ucases are set only inside this
                                                // block, so a field with no child nodes keeps both
                                                // null, while a field whose children are neither v
                                                // nor ucase gets two empty lists.
                                                if (field_2.HasChildNodes)  //for value nodes
                                            {
                                                // Fresh lists per field, so values from one field
                                                // never leak into the next.
                                                v_lst = new List<Values>();
                                                ucs_lst = new List<Ucases>();
                                                
                                                foreach (XmlNode fld_child in field_2)
                                                {
                                            

                                                if (fld_child.Name == "sysf:v")
                                                {
                                                    v = new Values();
                                                    v.name = fld_child.Attributes["nm"].Value;
                                                    // The value is the element's inner text, for example
                                                    // <sysf:v nm="x">3</sysf:v> gives value 3.
                                                    v.value = Int32.Parse(fld_child.InnerText);
                                                    if (fld_child.Attributes["show"] != null)
                                                    {
                                                        v.show = Int32.Parse(fld_child.Attributes["show"].Value);
                                                    }
                                                    v_lst.Add(v);
                                                }//if sysf:v                                              
                                                else if (fld_child.Name == "sysf:ucase")
                                                {
                                                    ucs = new Ucases();
                                                    // The cs attribute gives the case number; its child
                                                    // elements form that case's field list.
                                                    ucs.UcaseValue = Int32.Parse(fld_child.Attributes["cs"].Value);
                                                    List<EventFields> ucs_event_fld_lst = new List<EventFields>(); //Create event_fields list
                                                    // Every element child is treated as a field;
                                                    // comments and other non-element nodes are
                                                    // skipped.
                                                    foreach (XmlNode sysf in fld_child.ChildNodes)
                                                    {
                                                        if (sysf.NodeType != XmlNodeType.Element) continue;
                                                        EventFields ucs_event_fld = new EventFields();  //Create event_fields
                                                        // Case fields read nm, typ and offset as required
                                                        // plus optional sz and show; uswtch and nested
                                                        // values are not read at this level.
                                                        ucs_event_fld.FldName = sysf.Attributes["nm"].Value;
                                                        ucs_event_fld.FldType = sysf.Attributes["typ"].Value;
                                                        ucs_event_fld.FldOffset = Int32.Parse(sysf.Attributes["offset"].Value);
                                                        if (sysf.Attributes["sz"] != null)
                                                        {
                                                            ucs_event_fld.FldSize = Int32.Parse(sysf.Attributes["sz"].Value);
                                                        }
                                                        if (sysf.Attributes["show"] != null)
                                                        {
                                                            ucs_event_fld.FldShow = Int32.Parse(sysf.Attributes["show"].Value);
                                                        }
                                                        ucs_event_fld_lst.Add(ucs_event_fld);  //Add it to list, so that it can be assigned to Ucases class Field_Ucase_FldValues
                                                    }
                                                    ucs.Field_Ucase_FldValues = ucs_event_fld_lst;  //Field_Ucase_FldValues is a list
                                                    ucs_lst.Add(ucs);
                                                }//if ucase
                                                }// foreach value

                                                if (v_lst != null)   //assign the value from above block to the field
                                                {  ef.Fld_values = v_lst;  }
                                                if (ef != null)   //assign the value from above block to the field
                                                { ef.Fld_Ucases = ucs_lst;   }                                                   
                                                                                                   
                                                }//if child has child nodes
                                                // Added whether or not the field had child nodes.
                                                evt_FldsLst.Add(ef);  //finally add all the  event_fields to a list
                                            }//if fld
 
                                    }                                    
                                    cf.EventPayload = evt_FldsLst;  //assign it back to the payload field of event class
                                }
                            }//if payload node

                        }
  
                        // Dictionary.Add throws ArgumentException on a repeated key, so two events
                        // with eid 5 stop parsing at the second one.
                        evntDict.Add(cf.EventValue, cf);
                    }//if Event
                    else if (node_1.Name == "sysf:ft")  //footer
                    {
                        f = new LogFrmtFooter();
                        hf_FldLst = new List<HF_Fields>();
                        foreach (var child in node_1.ChildNodes)    //for each child of footer
                        {
                            child_1 = child as XmlNode;

                            if (child_1.Name == "sysf:fld")    //child of footer
                            {                                                               
                                hff = new HF_Fields();
                                hff.FldName = child_1.Attributes["nm"].Value;
                                hff.FldType = child_1.Attributes["typ"].Value;
                                hff.FldOffset = Int32.Parse(child_1.Attributes["offset"].Value);
                                // As in the header, only fld children are added.
                                hf_FldLst.Add(hff);  //to keep the formatlist values
                            }
                        }
                        f.LogFrmtFields = hf_FldLst;
                    }//if Footer
            }//foreach
            
            // Events is an empty dictionary when no event elements were found; Header and Footer
            // stay null when their elements are absent.
            lfxd.Events = evntDict;
            lfxd.Header = h;
            lfxd.Footer = f;

        }//Parseformat

        #endregion
    }

    #region "SysfDataFormat created after reading the log format file"
    /// <summary>
    /// Result of one ParseLogFormat call: the header and footer field lists and the events keyed by
    /// numeric code.
    /// </summary>
    public class LogFormatXmlData
    {
        //Mandatory Nodes
        public LogFrmtHeader Header { get; set; }
        public LogFrmtFooter Footer { get; set; }

        //Events
        public Dictionary<int, LogFrmtEvents> Events { get; set; }

    }

    public class LogFrmtHeader
    {
        public List<HF_Fields> LogFrmtFields { get; set; }
    }

    public class LogFrmtFooter
    {
        public List<HF_Fields> LogFrmtFields { get; set; }
    }

    /// <summary>
    /// Header or footer field; the parser fills name, type and offset but not Show, which stays 0.
    /// </summary>
    public class HF_Fields
    {
        public String FldName { get; set; }
        public String FldType { get; set; }
        public int FldOffset { get; set; }
        public int Show { get; set; }

    }

    /// <summary>
    /// EventValue is also the key this event is stored under in LogFormatXmlData.Events.
    /// </summary>
    public class LogFrmtEvents
    {
        public String EventName { get; set; }
        public int EventValue { get; set; }
        public int ShowValue { get; set; }
        public List<EventFields> EventPayload { get; set; }
        public String PayloadType { get; set; }
    }

    /// <summary>
    /// Used both for payload fields and for the fields inside a case block; FldShow and FldSize are
    /// 0 when their attributes were absent.
    /// </summary>
    public class EventFields
    {
        public String FldName { get; set; }
        public String FldType { get; set; }
        public int FldOffset { get; set; }
        public int FldShow { get; set; }
        public int FldSize { get; set; }
        public String FldUswitch { get; set; }
        public List<Ucases> Fld_Ucases { get; set;}
        public List<Values> Fld_values { get; set; }
    }  


    /// <summary>
    /// One named numeric value of a field; show is 0 unless the element had a show attribute.
    /// </summary>
    public class Values
    {
        public String name { get; set; }
        public int value { get; set; }
        public int show { get; set; }
    }

    /// <summary>
    /// UcaseValue comes from the cs attribute; Field_Ucase_FldValues is empty when the case had no
    /// element children.
    /// </summary>
    public class Ucases
    {
        public int UcaseValue { get; set; }
        public List<EventFields> Field_Ucase_FldValues { get; set; }
     }

    #endregion "SysfDataFormat"
}
