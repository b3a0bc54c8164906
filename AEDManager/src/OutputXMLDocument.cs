using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Globalization;

namespace AEDManager
{
    public class OutputXMLDocument
    {
        /// <summary>
        /// The loaded document. Every To* method reads from it again, so one instance can produce
        /// summary, configuration, rescue and error data from the same file.
        /// </summary>
        public XmlDocument doc;
        /// <summary>
        /// Built on the document's own NameTable in the constructor. It keeps every prefix added
        /// over the object's life, so calling several To* methods in turn leaves all their prefixes
        /// registered.
        /// </summary>
        private XmlNamespaceManager nsmgr;
        /// <summary>
        /// Always "main" once the constructor has run; it is the prefix handed to
        /// DataConverter.UnWrapSignedXML2 for the outer element.
        /// </summary>
        private string prefix1;
        /// <summary>
        /// Set by each To* method to the prefix of the section it parses ("aedinfo", "config",
        /// "rescue" or "error"). The rescue helpers below build their XPath from it, so they give
        /// correct results only while it holds "rescue".
        /// </summary>
        private string prefix2;

        /// <summary>
        /// Location of the XML file; ToRescues2 looks for ALLRESCU.BIN in the same directory.
        /// </summary>
        private FileInfo rootFile;

        /// <summary>
        /// 90 min x 60 s x 1000 ms = 5,400,000. Both readers compare the ECG start offset, in ms,
        /// against it: above the limit no ECG START event is recorded and no padding samples are
        /// added.
        /// </summary>
        const int MAX_TIME_DIFF_ONE_RESCUE = 5400000; // 90 minutes (units of ms)

        /// <summary>
        /// Set to true by Chk_FirstBit when a word that must have bit 15 set does not.
        /// LoadDataOneRescue clears it before each rescue; after each packet the readers test it,
        /// mark the rescue with RescueReadError and leave the packet loop, and the annotation loop
        /// also stops at once when it is set.
        /// </summary>
        private bool _breakRescueRead;

        /// <summary>
        /// Loads the file at filePth through AedIO into doc and prepares the namespace manager; the
        /// rescue, summary and other sections are only parsed later by the To* methods.
        /// </summary>
        public OutputXMLDocument(string filePth)
        {
            // Kept so ToRescues2 can find the binary rescue file next to this one.
            rootFile = new FileInfo(filePth);

            /*******************************************************
            //<speciality for more comprehensible schema check>
            // In the understanding of developer,
            // the "XmlValidatingReader" and "XmlSchemaCollection" classes,
            // that are mentioned in msdn, including samples, etc, are depreciated for schema validation;
            // instead, the "XmlSchemaSet" class will be used follwing;            
            *********************************************************/
            System.Xml.Schema.XmlSchemaSet rfSet = new System.Xml.Schema.XmlSchemaSet();
            // Make sure that the program can get the path of the schema file and the schema files name.
            // They are all relative to location of the excutable file.
            FileInfo exeFile = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Schema location is resolved from the directory of the running assembly, not from the
            // current working directory.
            DirectoryInfo executableDir = exeFile.Directory;
            // Expects a "schema" subfolder holding output.xsd next to the executable.
            FileInfo rfSchemaFile = new FileInfo(System.IO.Path.Combine(executableDir.FullName, @"schema\output.xsd"));
            // Provide out XmlReaderSettings object with the schema objects. The TargetNamespace string
            // is the reference key for the stored schema.
            rfSet.Add("http://www.belvilin.com/AED", rfSchemaFile.FullName);
            // Creating the XmlReaderSettings object and set it's Type to the ValidationType.Schema to declare that we
            // need to validate against a supplied schema.
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // The settings ask for schema validation and carry the schema set and the handler
            // below.
            settings.ValidationType = ValidationType.Schema;
            // Setting the Schemas property to the supplied XmlSchemaSet object above.
            settings.Schemas = rfSet;
            // Setting the flag ReportValidationWarnings due to warnings for documents without a matching schema file.
            settings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;
            // Subscribe to the ValidationEventHandler so that we can catch exceptions thrown during the validation process
            settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler((sender, e) =>
            {
                // The handler logs three entries per validation event: the message, the exception
                // text and the severity.
                Logger.Instance.LogString(e.Message);
                Logger.Instance.LogString(e.Exception.ToString());
                Logger.Instance.LogString(e.Severity.ToString());
            });

            // AedIO.ReadFromAEDToMemory returns the file content as a MemoryStream; both it and
            // the reader are disposed once Load has built the in-memory document.
            using (MemoryStream xmlData = AedIO.ReadFromAEDToMemory(filePth))
            {
                // The reader is created from the stream alone; the document is built by the Load
                // call below.
                using (XmlReader reader = XmlReader.Create(xmlData))
                {
                    doc = new XmlDocument();
                    // Load parses the whole stream; after this the stream is no longer needed and
                    // the using blocks dispose it.
                    doc.Load(reader);
                    // The manager shares the document's NameTable so prefix lookups in SelectNodes
                    // and SelectSingleNode resolve against the same atomized names.
                    nsmgr = new XmlNamespaceManager(doc.NameTable);
                    prefix1 = "main";
                    // Binds "main" to the root AED namespace; every To* method adds one more
                    // prefix for its own section.
                    nsmgr.AddNamespace(prefix1, "http://www.belvilin.com/AED");
                }
            }
        }

        /// <summary>
        /// Converts an AED(Summary) Xml To An AEDData Object
        /// </summary>
        public AEDSummaryData ToAEDData()
        {
            // Summary elements live in their own namespace, bound here to "aedinfo" before any
            // XPath below uses prefix2.
            this.prefix2 = "aedinfo";
            nsmgr.AddNamespace(prefix2, "http://www.belvilin.com/AED/AEDInfo");
            AEDSummaryData newData = new AEDSummaryData();

            // UnWrapSignedXML2 returns the node whose first child is the summary payload; the same
            // two-step unwrap is used by every To* method.
            XmlNode root1 = DataConverter.UnWrapSignedXML2(this.doc, this.prefix1, this.nsmgr);
            XmlNode root2 = root1.FirstChild;

            // DataConverter fills newData's fields from the payload element; the language list is
            // handled separately below.
            DataConverter.ParseXMLToFields(root2, newData);

            List<string> langs = new List<string>();
            // The Languages element must exist: SelectSingleNode returns null without it, and the
            // foreach below would then throw a NullReferenceException.
            XmlNode langnode = root2.SelectSingleNode(prefix2 + ":Languages", this.nsmgr);
            foreach (XmlElement langElement in langnode.ChildNodes)
            {
                // Only children named Lang are collected, in document order, with their text taken
                // as is.
                if (langElement.LocalName == "Lang")
                {
                    langs.Add(langElement.InnerText);
                }
            }
            // The languages are appended to any already present in newData.Languages, in the order
            // found.
            newData.Languages.AddRange(langs);
            return newData;

        }

        /// <summary>
        /// Converts an AED(Config) Xml To An AEDConfigData Object
        /// </summary>
        public AEDConfigurationData ToAEDConfig()
        {
            // Config elements use their own namespace, bound to "config"; ParseConfig receives the
            // prefix and manager so it can query them.
            this.prefix2 = "config";
            nsmgr.AddNamespace(prefix2, "http://www.belvilin.com/AED/Config");
            XmlNode root1 = DataConverter.UnWrapSignedXML2(this.doc, this.prefix1, this.nsmgr);
            XmlNode root2 = root1.FirstChild;
            // All parsing of the configuration payload is done by DataConverter.ParseConfig on the
            // first child of the unwrapped node.
            return DataConverter.ParseConfig(root2, prefix2, nsmgr);
        }

        /// <summary>
        /// Tests bit 15 of a continuation word. For example 0x8123 returns true, while 0x7FFF
        /// returns false and also sets _breakRescueRead, which stays set until LoadDataOneRescue
        /// clears it for the next rescue.
        /// </summary>
        bool Chk_FirstBit(ushort number)
        {
            int result = number;
            // The ushort widens to a non-negative int, so shifting right by 15 leaves exactly bit
            // 15 in the lowest position.
            result = result >> 15;
            if ((result & 1) == 1)
            {
                return true;
            }
            
            // The side effect is the point of failure handling: callers only break out of one
            // loop, and later checks of _breakRescueRead end the whole packet pass.
            _breakRescueRead = true; 
            return false;
        }

        /// <summary>
        /// Matches a packet's hex text against a data sub-annotation record whose HexId is written
        /// as "0x" plus hex digits. The first hex digit must be equal, and then all but the last
        /// maxCount characters must agree, maxCount being the longest mask's digit count. Example:
        /// HexId "0xB3A0" with mask "0x0F" gives maxCount 2, so header "B3C5" compares "B3" with
        /// "B3" and matches. Headers reaching this method come from words with bit 15 set, so
        /// ToString("X") gives exactly four digits.
        /// </summary>
        bool PatternMatch(string packetHeader, ResFormatECG_DataSubAnn record)
        {
            
            // Cheap first check on the leading hex digit before scanning the masks.
            if (record.HexId.Substring(2, 1) == packetHeader.Substring(0, 1))
            {
                int maxCount = 0;
                foreach (string mask in record.MaskValue)
                {
                    // The "0x" prefix of each mask is skipped, so "0x0F" counts as 2 digits and
                    // "0x00FF" as 4.
                    if (maxCount < mask.Substring(2, mask.Count() - 2).Count())
                        maxCount = mask.Substring(2, mask.Count() - 2).Count();
                }
                // Both sides lose maxCount trailing characters; the HexId side also skips its
                // "0x", hence the extra -2 in its length.
                if (packetHeader.Substring(0, packetHeader.Count() - maxCount) == record.HexId.Substring(2, record.HexId.Count() - maxCount - 2))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Has no body; the caller does the real work of stopping by marking the rescue and leaving
        /// the loop.
        /// </summary>
        void BreakRescueRead()
        { }

        /// <summary>
        /// Converts Rescue records in AED's xml into a set of RescueData objects.
        /// </summary>
        public IEnumerable<AEDRescueData> ToRescues2(AED parent, ResFormatXmlData rfxDoc, AED existing)
        {
            // Filled in rescue-number order, highest first; returned as a List, so the whole file
            // is read before the method returns.
            List<AEDRescueData> results = new List<AEDRescueData>();

            this.prefix2 = "rescue";
            // Rescue summaries use their own namespace; GetNextRescueSummary and LoadDataOneRescue
            // depend on prefix2 being "rescue" from here on.
            nsmgr.AddNamespace(prefix2, "http://www.belvilin.com/AED/Rescue");

            XmlNode root1 = DataConverter.UnWrapSignedXML2(this.doc, this.prefix1, this.nsmgr);
            XmlNode root = root1.FirstChild;
            string allrescuExt = "ALLRESCU";
            // The binary rescue data sits beside the XML file under the fixed name ALLRESCU.BIN.
            string rescueFilePath = System.IO.Path.Combine(rootFile.Directory.FullName, allrescuExt + ".BIN");
            FileInfo mainFile = new FileInfo(rescueFilePath);

            // Without the binary file no rescue can be decoded, so the method logs and returns an
            // empty list rather than throwing.
            if (!mainFile.Exists)
            {
                Logger.Instance.LogString("Could not find AllRescu.Bin file \"" + mainFile.FullName + "\"");
                return results;
            }

            int numProcessed = 0;

            // A null last node makes GetNextRescueSummary start just above the highest valid
            // rescue number, so the first node returned is the newest rescue.
            XmlNode node = GetNextRescueSummary(null, root);
            while (node != null)
            {
                numProcessed++;
                var lastNode = node;
                // Returns null for rescues already present in existing, and for summaries whose
                // numeric fields fail to parse before any data is created; those are simply
                // skipped.
                AEDRescueData resData = LoadDataOneRescue(node, mainFile, parent, rfxDoc, existing);
                if (resData != null)
                {
                    results.Add(resData);
                }

                // Asks for the valid node with the next lower rescue number; the loop ends when no
                // lower number is left.
                node = GetNextRescueSummary(lastNode, root);
            }
            return results;
        }

        /// <summary>
        /// Turns the stored UTC offset, in seconds, into the time zone ID, in minutes, using integer
        /// division. Examples: -18000 gives -300, 19800 gives 330, 125 gives (125-5+300)/60 = 7, and
        /// -305 gives ((-305-5)/60)+5 = 0. The digit of the value modulo 10 is treated as a
        /// separate component and picks the branch. The argument must be an integer string,
        /// otherwise int.Parse throws.
        /// </summary>
        public static string Calclatetimezone(string fieldvalue)
        {


            // C# % keeps the sign of the dividend, so for a negative value x % 10 lies in -9..-1
            // here and 10 + x % 10 lies in 1..9. Negative multiples of ten, such as -3600, take
            // the else branch instead and give -3600 / 60 = -60.
            if (int.Parse(fieldvalue) < 0 && (int.Parse(fieldvalue) % 10 != 0))
            {
                int timezone = ((int.Parse(fieldvalue) - (10 + int.Parse(fieldvalue) % 10)) / 60) + (10 + int.Parse(fieldvalue) % 10);
                fieldvalue = timezone.ToString();
            }
            else
            {
                // For a non-negative value the last digit d is removed and d * 60 added back, so
                // after the division d survives as a whole number of minutes. Example: 3607 gives
                // (3600 + 420) / 60 = 67.
                fieldvalue = (((int.Parse(fieldvalue) - (int.Parse(fieldvalue) % 10) + (int.Parse(fieldvalue) % 10) * 60) / 60)).ToString();
            }

            return fieldvalue;

        }

        /// <summary>
        /// Copies a list of configuration values into the fields of output, walking
        /// Globals.ConfigKeysList in order. A null list leaves output untouched. Values are
        /// consumed only by keys whose field exists, so the count-th value goes to the count-th key
        /// found. Callers pass lists whose length equals the key count, otherwise the indexer can
        /// run past the end.
        /// </summary>
        public static void SnapshotConfigData(XMLFieldData output, List<string> ConfigParameters)
        {
            // Index into ConfigParameters; advanced only when a key is found, keeping values and
            // found keys in step.
            int count = 0;
            if (ConfigParameters != null)
            {
                foreach (string key in Globals.ConfigKeysList)
                {

                    // output.Get returns null for a key the configuration does not have; such keys
                    // are logged and skipped.
                    XMLField result = output.Get(key);
                    if (result != null)
                    {
                        // The raw text is stored first; only the UTC offset key is converted
                        // afterwards.
                        result.Value = ConfigParameters[count];
                        if (result.Key == "p_utc_local_time_offset")
                        {
                            // The UTC offset is the only field converted. It goes through
                            // Calclatetimezone so it holds minutes like the other time zone values.
                            result.Value = OutputXMLDocument.Calclatetimezone(int.Parse(result.Value).ToString());
                        }
                        // OrigValue is set to the same text, so right after the snapshot both hold
                        // the converted value.
                        result.OrigValue = result.Value;
                        count++;
                    }
                    else
                    {
                        // A missing key does not consume a value, so the value it would have taken
                        // goes to the next key that is found.
                        Logger.Instance.LogString("Could Not Find specified key" + key);

                    }
                }
            }
        }
        #region Reading, rev4

        /// <summary>
        /// Remembers where an annotation marker appeared in the packet stream so the annotation
        /// block read later can be placed on the time axis.
        /// </summary>
        struct RescueAnnotation
        {
            /// <summary>
            /// Sample index into ecg1 when the marker was seen (ecg1.Count at that moment), i.e.
            /// time in units of 4 ms.
            /// </summary>
            public int DataOffset;
            /// <summary>
            /// Bit 11 of the marker word, stored as read.
            /// </summary>
            public bool Precise;
            public RescueAnnotation(int dataOffset, bool precise)
            {
                this.DataOffset = dataOffset;
                this.Precise = precise;
            }
        }

        /// <summary>
        /// Decodes one revision-4 rescue held in ms, whose offsets start at the rescue's first
        /// byte. Pass one reads 16-bit words from ecg_data_start to rescue_end: bit 15 clear means
        /// an ECG sample word, bit 15 set means an event word whose bits 12 to 14 pick a category.
        /// Pass two reads annotation blocks from offset 0 up to ecg_data_start and pairs them with
        /// the markers from pass one. Afterwards it fills data's configuration snapshot, summary,
        /// battery fields, events, ECG and puck data.
        /// </summary>
        private void ReadDataForOneRescue_Rev4(MemoryStream ms, BinaryReader br, AEDRescueData data, long ecg_data_start, long rescue_end,
                int format, List<int> annIndexList, string rescue_path, ResFormatXmlData rfxDoc, AED parent)
        {
            // Sample scale and rate are set after the loop; the sample arrays are attached at the
            // end.
            ECGData ecgData = new ECGData();
            PuckData puckData = new PuckData();

            // Every decoded event record of both passes ends up here and becomes data.Events.
            List<RescueMetaData> events = new List<RescueMetaData>();
            // Marker type to position; a later marker with the same type replaces the earlier
            // entry, while annIndexList keeps every occurrence in order.
            Dictionary<int, RescueAnnotation> annotations = new Dictionary<int, RescueAnnotation>();

            List<EventsBeforeECG> eventsBeforeEcg = new List<EventsBeforeECG>();
            // One value per 4 ms sample (250 per second); -1 marks padding added before the ECG
            // start.
            List<short> ecg1 = new List<short>();
            // Puck values built from format 33 groups, plus the same -1 padding, so in that format
            // ecg1 and ecg2 stay index-aligned.
            List<short> ecg2 = new List<short>();
            // Until the ECG START timestamp is read, events can be placed at a pending pre-ECG
            // time instead of at the current sample count.
            bool ecgStartFound = false;
            // Recomputed as ecg1.Count * 4 ms for each packet; the TIMESTAMP_CHANGE branch
            // overwrites it with epoch seconds until the next packet resets it.
            int timeStamp = 0;
            // Pending pre-ECG time in ms, set by the type 2 generic packet. Zero means none
            // pending; several branches reset it to zero after using it so that only one event
            // takes that time.
            int beforeEcgTimeStamp = 0;
            // Milliseconds between the latest EPOCH SECONDS value and the first one seen, added to
            // later timestamps so they share a single origin.
            int dataminusFivems = 0;
            // First epoch-seconds value seen in this rescue; it is only set while still zero, so
            // all later differences are measured from it.
            long LastEpochSec = 0;
            // Pass one starts at the ECG data; the bytes before it hold the annotation blocks read
            // in pass two.
            ms.Position = ecg_data_start;

            while (ms.Position < rescue_end)
            {
                // The try is inside the loop: a read past the end is logged, and since the failed
                // read leaves the position at the stream end, the loop condition then ends the
                // pass when rescue_end is the stream length.
                try
                {
                    ResFormatXmlData resData = new ResFormatXmlData();
                    // BinaryReader reads little-endian, so the first byte is the low half of the
                    // word.
                    ushort packetTypeAndTimeOffset = br.ReadUInt16();
                    BitReader reader = new BitReader(packetTypeAndTimeOffset);

                    // the current data item can't be more than 4ms before ECG_Start(tick must represent this data item, )
                    timeStamp = (ecg1.Count) * 4;
                    // A 0xFFFF word ends the pass only if IsEndOfRescueRecording sees nothing but
                    // 0xFFFF up to 63 more words or the stream end. Otherwise the word goes on as
                    // an event word with category 7 and is handled by the generic branch.
                    if (packetTypeAndTimeOffset.ToString("X") == "FFFF" && IsEndOfRescueRecording(ms, br))
                    {
                        break;
                    }
                    // Bit 15 clear marks an ECG sample word; its low 12 bits are the sample, 0 to
                    // 4095.
                    if (!reader.BitAt(15))
                    {
                        // Format 32 uses pairs of words: the first carries the sample, the second
                        // is read only to step past it.
                        if (format == 32)
                        {
                            reader.BitAt(13); reader.BitAt(12);
                            // repair may be required: (bit set)0x0FFF is an invalid value. We should not be using Int16, because we want to interpret the first bit as
                            // the maximum offset. Unclear what we should do at present, but a jump to FFF0 and then freezing at 0x8700 was observed
                            short level = (short)(packetTypeAndTimeOffset & 4095);
                            // One sample is added per pair, and the continue skips the
                            // end-of-packet checks.
                            ecg1.Add(level);
                            // The second word of the pair is discarded.
                            ushort temp2 = br.ReadUInt16();
                            continue;

                        }
                        else if (format == 33)
                        {

                            // Format 33 groups four words: the first word's low 12 bits are the
                            // ECG sample, and bits 12 to 14 of each of the four words together
                            // give one puck value.
                            short ecg1Value = (short)(packetTypeAndTimeOffset & 4095);
                            // Each follow-on word must have bit 15 clear; a word with it set is an
                            // event word that has cut the group short.
                            ushort test1 = br.ReadUInt16();

                            //Check for "error conditions" for Format 33 and return to Data_Read state
                            if (BitReader.BitAt(15, test1))
                            {
                                // Stepping back two bytes lets the next loop pass decode that word
                                // as an event; the incomplete group adds nothing to ecg1 or ecg2.
                                ms.Position -= 2;
                                continue;
                            }

                            // Bits 12 to 14 of the first word, 0 to 7; they become the top three
                            // bits of the puck value.
                            ushort temp1 = (ushort)(packetTypeAndTimeOffset >> 12 & 7);

                            ushort test2 = br.ReadUInt16();

                            //Check for "error conditions" for Format 33 and return to Data_Read state
                            if (BitReader.BitAt(15, test2))
                            {
                                ms.Position -= 2;
                                continue;
                            }

                            ushort temp2 = (ushort)(test1 >> 12 & 7);

                            ushort test3 = br.ReadUInt16();

                            //Check for "error conditions" for Format 33 and return to Data_Read state
                            if (BitReader.BitAt(15, test3))
                            {
                                ms.Position -= 2;
                                continue;
                            }

                            // Bits 12 to 14 of the third and fourth words, taken only after all
                            // three follow-on words passed the check.
                            ushort temp3 = (ushort)(test2 >> 12 & 7);
                            ushort temp4 = (ushort)(test3 >> 12 & 7);

                            // The sample is added only here, after the whole group is valid, so
                            // ecg1 and ecg2 grow together.
                            ecg1.Add(ecg1Value);

                            // Builds a 12-bit value from four 3-bit fields: the first word's bits
                            // land at 9-11, the second at 6-8, the third at 3-5 and the fourth at
                            // 0-2. Example: fields 1, 2, 3, 4 give 512 + 128 + 24 + 4 = 668.
                            int puckIndex = (temp3 << 3) | (temp4);
                            puckIndex |= temp2 << 6;
                            puckIndex |= temp1 << 9;
                            ecg2.Add((short)puckIndex);



                        }
                    }
                    else
                    {
                        // Bits 12 to 14 of an event word select the category. Example: 0x9ABC
                        // gives 0x9 & 7 = 1, an annotation marker.
                        byte bits2 = (byte)(packetTypeAndTimeOffset >> 12 & 7);
                        switch (bits2)
                        {
                            // Category 0 words are consumed and ignored.
                            case 0:
                                break;

                            // An annotation marker: it records where an annotation block belongs
                            // without carrying its content, which pass two reads from the start of
                            // the rescue.
                            case 1:
                                bool precisionFlag = reader.BitAt(11);
                                // The low 11 bits, 0 to 2047, hold the annotation type.
                                int type = packetTypeAndTimeOffset & 2047;
                                // Keeps every marker in order, including repeated types; pass two
                                // walks this list to pair blocks with positions.
                                annIndexList.Add(type);

                                RescueAnnotation annInfo = new RescueAnnotation(ecg1.Count, precisionFlag);
                                annotations[type] = annInfo;
                                break;

                            // Categories 2 to 5 are sub-annotations described by the format
                            // definition in rfxDoc: first an exact lookup by full word, then a
                            // pattern match against data records, and finally a raw hex fallback.
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                // The high byte as hex, e.g. "B3" for 0xB3xx, used below to pick a
                                // high-voltage state record.
                                string PacketHexValue = (packetTypeAndTimeOffset >> 8).ToString("X");
                                ResFormatECG_DataSubAnn record = null;
                                DataDefinition fieldMapping = null;
                                string DisplayValue = "";
                                int FirstMaskValue = 0, SecondMaskValue = 0;
                                RescueSubAnnotation subAnnotation = new RescueSubAnnotation();
                                RescueHVStateRecord stateRecord = new RescueHVStateRecord();
                                RescuePacePulseDetectRecord PulseDetectRecord = new RescuePacePulseDetectRecord();
                                List<GenericSubAnn_SubInfo> lsSubAnnInfo = new List<GenericSubAnn_SubInfo>();
                                GenericSubAnn_SubInfo SubAnnInfo = new GenericSubAnn_SubInfo();
                                // Full word as "0x" plus upper-case hex digits; the keys of
                                // EcgBlock_refSubAnn must use the same form to match.
                                string Searchtag = "0x" + packetTypeAndTimeOffset.ToString("X");

                                if (rfxDoc.EcgBlock_refSubAnn.ContainsKey(Searchtag))
                                {
                                    // An exact-match record carries only a name; its value is left
                                    // empty.
                                    ResFormatECG_refSubAnn refRecord = rfxDoc.EcgBlock_refSubAnn[Searchtag];

                                    SubAnnInfo.Name = refRecord.Name;
                                    // Only this exact word increments NumOFShocks on the rescue.
                                    if (Searchtag == "0xB004")
                                    {
                                        data.NumOFShocks++;
                                    }
                                    SubAnnInfo.Value = "";
                                    lsSubAnnInfo.Add(SubAnnInfo);

                                    // Before ECG start, with a pending time, the event goes at
                                    // beforeEcgTimeStamp / 4: ms divided by 4 ms per sample gives
                                    // the sample index, e.g. 1000 ms is index 250. The pending
                                    // time is then cleared.
                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                    {
                                        if (Searchtag == "0xD002")
                                        {
                                            PulseDetectRecord = new RescuePacePulseDetectRecord(beforeEcgTimeStamp / 4, data, refRecord.Name, lsSubAnnInfo);
                                            beforeEcgTimeStamp = 0;
                                        }
                                        else
                                        {
                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, refRecord.Name, lsSubAnnInfo);
                                            beforeEcgTimeStamp = 0;
                                        }
                                    }
                                    else
                                    {
                                        // Once ECG has started or no time is pending, the event
                                        // sits at the current sample count.
                                        if (Searchtag == "0xD002")
                                        {
                                            PulseDetectRecord = new RescuePacePulseDetectRecord(ecg1.Count, data, refRecord.Name, lsSubAnnInfo);
                                        }
                                        else
                                        {
                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, refRecord.Name, lsSubAnnInfo);
                                        }
                                    }
                                    // The sub-annotation is added when its AnnotationType is set;
                                    // otherwise the pulse-detect record is added.
                                    if (subAnnotation.AnnotationType != null)
                                    {
                                        events.Add(subAnnotation);
                                    }
                                    else
                                    {
                                        events.Add(PulseDetectRecord);
                                    }
                                    // Leaves the switch; the data sub-annotation scan below is
                                    // skipped for exact matches.
                                    break;
                                }
                                else
                                {
                                    // Scans data records in dictionary order; the first record
                                    // PatternMatch accepts wins and the break after it ends the
                                    // scan.
                                    foreach (ResFormatECG_DataSubAnn dataRecord in rfxDoc.EcgBlock_dataSubAnn.Values)
                                    {
                                        if (PatternMatch(packetTypeAndTimeOffset.ToString("X"), dataRecord))
                                        {
                                            // A fresh info object per matching record; its Name
                                            // becomes the text built below.
                                            SubAnnInfo = new GenericSubAnn_SubInfo();
                                            record = dataRecord;
                                            // A definition named after the first mask is used
                                            // unless one named after the record itself exists,
                                            // which is assigned second and so takes precedence.
                                            if (rfxDoc.DataDefinations.ContainsKey(record.MaskName[0]))
                                            {
                                                fieldMapping = rfxDoc.DataDefinations[record.MaskName[0]];
                                            }
                                            if (record.Name != null && rfxDoc.DataDefinations.ContainsKey(record.Name))
                                            {
                                                fieldMapping = rfxDoc.DataDefinations[record.Name];
                                            }
                                            // Mask strings carry a two-character "0x" prefix,
                                            // stripped before hex parsing; the masked value comes
                                            // from Utility.ApplyMask.
                                            FirstMaskValue = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(record.MaskValue[0].Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            // A second mask is read only when the record names two
                                            // masks; otherwise SecondMaskValue stays 0.
                                            if (record.MaskName.Count > 1)
                                            {
                                                SecondMaskValue = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(record.MaskValue[1].Substring(2), System.Globalization.NumberStyles.HexNumber));


                                            }

                                            if (fieldMapping != null)
                                            {
                                                // Builds "M0:enumA   M1:enumB" from the enum entries
                                                // whose values equal the masked values: the first
                                                // mask's match goes at the front, the second's is
                                                // appended after three spaces. A second value of 0
                                                // never matches.
                                                foreach (DataDefEnum denum in fieldMapping.DefEnums.Values)
                                                {

                                                    if (FirstMaskValue == denum.Value)
                                                    {
                                                        DisplayValue = DisplayValue.Insert(0, record.MaskName[0] + ":" + denum.Name);
                                                    }
                                                    if (SecondMaskValue != 0 && SecondMaskValue == denum.Value)
                                                    {
                                                        string value = denum.Name;

                                                        DisplayValue = DisplayValue + "   " + record.MaskName[1] + ":" + value;

                                                    }

                                                }
                                                // The joined text is the single info entry of this
                                                // event, and also its name when the record has no
                                                // name of its own.
                                                SubAnnInfo.Name = DisplayValue;
                                                lsSubAnnInfo.Add(SubAnnInfo);

                                                // Words whose high byte is "B3" become high-voltage
                                                // state records instead of plain sub-annotations,
                                                // with the same timing rule.
                                                if (PacketHexValue == "B3")

                                                {
                                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                    {
                                                        // With a record name the pending time is cleared;
                                                        // when the display text is used as the name the
                                                        // pending time stays for the next event.
                                                        if (record.Name != null)
                                                        {
                                                            stateRecord = new RescueHVStateRecord(beforeEcgTimeStamp / 4, data, record.Name, lsSubAnnInfo);
                                                            beforeEcgTimeStamp = 0;
                                                        }
                                                        else
                                                        {
                                                            stateRecord = new RescueHVStateRecord(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (record.Name != null)
                                                        {
                                                            stateRecord = new RescueHVStateRecord(ecg1.Count, data, record.Name, lsSubAnnInfo);
                                                        }
                                                        else
                                                        {
                                                            stateRecord = new RescueHVStateRecord(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                        }
                                                    }
                                                    events.Add(stateRecord);

                                                }
                                                else
                                                {
                                                    // Same naming and timing rules as the B3 branch,
                                                    // producing a plain sub-annotation.
                                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                    {

                                                        if (record.Name != null)
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, record.Name, lsSubAnnInfo);
                                                            beforeEcgTimeStamp = 0;
                                                        }
                                                        else
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        if (record.Name != null)
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, record.Name, lsSubAnnInfo);

                                                        }
                                                        else
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);

                                                        }

                                                    }
                                                    events.Add(subAnnotation);
                                                }
                                            }
                                            else
                                            {

                                                // Without an enum definition the display text is the
                                                // record name, or "MaskName:value" in decimal, e.g.
                                                // "M0:5".
                                                if (record.Name != null)
                                                {
                                                    DisplayValue = record.Name;
                                                }
                                                else
                                                {
                                                    DisplayValue = record.MaskName[0] + ":" + FirstMaskValue.ToString();
                                                }

                                                SubAnnInfo.Name = DisplayValue;
                                                lsSubAnnInfo.Add(SubAnnInfo);
                                                // Here the pending time is cleared whichever name is
                                                // used.
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                }

                                                events.Add(subAnnotation);


                                            }
                                            // Only the first matching record produces an event.
                                            break;
                                        }
                                        else
                                        {
                                            // The raw fallback fires only when the record just
                                            // rejected is the last key, which relies on each
                                            // record's HexId equalling its dictionary key. With no
                                            // data records at all, no event is added.
                                            if (dataRecord.HexId == rfxDoc.EcgBlock_dataSubAnn.Keys.Last())
                                            {

                                                // The fallback entry holds the name "Hex" and the
                                                // whole word in hex; the event name is the
                                                // still-empty DisplayValue.
                                                SubAnnInfo.Name = "Hex";
                                                SubAnnInfo.Value = packetTypeAndTimeOffset.ToString("X");
                                                lsSubAnnInfo.Add(SubAnnInfo);

                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                }

                                                events.Add(subAnnotation);

                                            }
                                        }
                                    }

                                }


                                // Ends categories 2 to 5.
                                break;

                            // Categories 6 and 7 carry framed generic groups: a header word
                            // matching the eye-catcher, a type-and-count word, the data words the
                            // definition lists, and a footer word that repeats the header's size.
                            case 6:
                            case 7:
                                //H6-->XCHANGE_B1_BYTE_VALUES
                                //H7-->XCHANGE_B2_BYTE_VALUES
                                ResFormatGenericSubAnn GenericrfxData = rfxDoc.EcggenericSubAnn;
                                GenSubAnnVerChangeHeaderData headerEntry = rfxDoc.EcggenericSubAnn.ChangedVerHeader;
                                GenSubAnnVerChangeFooterData footerEntry = rfxDoc.EcggenericSubAnn.ChangedVerFooter;

                                // Masks that pick the data type and the packet count out of the
                                // type-and-count word.
                                string HexmaskType_msk = headerEntry.HexType_msk;
                                string HexmaskNum_pckt_msk = headerEntry.HexNum_pckt_msk;
                                // The first two hex digits of the word are compared with the
                                // eye-catcher digits after its "0x"; a header that does not match
                                // is consumed and ignored.
                                if (packetTypeAndTimeOffset.ToString("X").Substring(0, 2) == headerEntry.Eyecatcher.Substring(2, 2))
                                {

                                    // Size of the group in words, counting header and footer.
                                    int hexSize = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(headerEntry.DmaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                    // After reading the header the position is two bytes past it,
                                    // so adding 2 x size - 4 reaches the footer. Example: header
                                    // at 100, size 5: 102 + 10 - 4 = 108, the fifth word.
                                    ms.Position += (hexSize * 2) - 4;


                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                    // A footer that does not repeat the size ends the switch with
                                    // the position after the footer, so the whole group is
                                    // skipped.
                                    if (hexSize != Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(footerEntry.DmaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber)))
                                    {
                                        break;
                                    }
                                    // Goes back from just after the footer to the word following
                                    // the header, e.g. 110 - (10 - 2) = 102.
                                    ms.Position -= ((hexSize * 2) - 2);
                                    // This second word of the group carries the data type and the
                                    // packet count.
                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                    List<GenericSubAnn_SubInfo> lSGenericData = new List<GenericSubAnn_SubInfo>();
                                    // The header masks may or may not have the "0x" prefix; it is
                                    // stripped in either letter case before parsing.
                                    if (HexmaskType_msk.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                        HexmaskType_msk = HexmaskType_msk.Substring(2);

                                    if (HexmaskNum_pckt_msk.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                        HexmaskNum_pckt_msk = HexmaskNum_pckt_msk.Substring(2);
                                    // Both values come from the type-and-count word using the
                                    // header's masks.
                                    var datatype = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(HexmaskType_msk, System.Globalization.NumberStyles.HexNumber));
                                    var datapackets = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(HexmaskNum_pckt_msk, System.Globalization.NumberStyles.HexNumber));



                                    // An unknown data type becomes a raw hex event below; the
                                    // position stays after the type word, so the rest of the group
                                    // is read as ordinary words.
                                    if (GenericrfxData.DataTypes.ContainsKey(datatype))
                                    {
                                        // The definition of this data type: its name and the mask
                                        // list of each data word.
                                        var entry = GenericrfxData.DataTypes[datatype];

                                        //Check if whether the # of packets is equal to the pkt_num in the xml
                                        if (datapackets.Equals(entry.Packets.Count))

                                        {

                                            // The timestamp types fill this from their data words.
                                            int packetOffset = 0;
                                            //gsa_Type = 2   “EVENTS PRIOR TO ECG RECORDING”;
                                            if (datatype == 2)//Events_Before_Ecg
                                            {
                                                // Type 2 gives the time of events logged before ECG
                                                // recording. Two data words are joined: the first
                                                // masked value is shifted left by FindMaskDigits of
                                                // the second mask and ORed with the second value.
                                                // Example: a shift of 12 with values 3 and 100 gives
                                                // 12388.
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    // A missing bit 15 ends the switch; _breakRescueRead
                                                    // is already set, so the packet pass stops after
                                                    // this word.
                                                    break;
                                                }

                                                // reading the next time stamp packet to get the offset to ecg1 before H2 occurred.
                                                int Epochoffset1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffset2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                int MaskoffSet2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                                packetOffset = (Epochoffset1 << MaskoffSet2) | Epochoffset2;
                                                // Becomes the pending time for the next event, in
                                                // the same ms base as dataminusFivems.
                                                beforeEcgTimeStamp = packetOffset + dataminusFivems;
                                                gsaData.Name = "Event Before ECG Time Stamp";
                                                gsaData.OffSet = packetOffset + dataminusFivems;
                                                lSGenericData.Add(gsaData);

                                                // The timestamp itself is logged as an event at that
                                                // time divided by 4.
                                                events.Add(new RescueTimeStampRecord((packetOffset + dataminusFivems) / 4, data, "Event Before ECG(TS)", lSGenericData));
                                                // Steps over the footer so the next loop pass starts
                                                // at the word after the group.
                                                ms.Position += 2;
                                                break;

                                            }
                                            if (datatype == 10)//ECG TIMESTAMP
                                            {
                                                // Type 10 marks the ECG start. Three words are
                                                // joined: the first value is shifted by both
                                                // following shifts, the second by the third mask's
                                                // shift, and the third sits in the low bits.
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffsetecg1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffsetecg2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                int MaskOffset2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffsetecg3 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                int MaskOffset3 = Utility.FindMaskDigits(int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                                // Example: values 1, 2 and 3 with shifts of 12 and
                                                // 12 give (2 << 12) | 3 | (1 << 24) = 16785411.
                                                packetOffset = (Epochoffsetecg2 << MaskOffset3) | Epochoffsetecg3 | (Epochoffsetecg1 << (MaskOffset3 + MaskOffset2));
                                                gsaData.Name = "ECG START";
                                                gsaData.OffSet = packetOffset + dataminusFivems;

                                                lSGenericData.Add(gsaData);
                                                //Check for Max ECG1 sample set
                                                if ((packetOffset + dataminusFivems) > MAX_TIME_DIFF_ONE_RESCUE)
                                                {
                                                    // Beyond the 90-minute limit ECG is still treated as
                                                    // started, but no ECG START event is logged and no
                                                    // padding is added.
                                                    ecgStartFound = true;
                                                    Logger.Instance.LogString("Timestamps differ by more than 90 minutes for a given rescue.  Skipping samples.");
                                                }
                                                else
                                                {
                                                    // Logged at the start time divided by 4 ms, i.e. the
                                                    // sample index where ECG begins.
                                                    events.Add(new RescueTimeStampRecord((packetOffset + dataminusFivems) / 4, data, "ECG START ", lSGenericData));
                                                    // From here on events use the current sample count
                                                    // and ignore any pending pre-ECG time.
                                                    ecgStartFound = true;
                                                    //samples-4msec either packet before ECG1_START
                                                    for (int i = 0; i < (packetOffset + dataminusFivems - timeStamp) / 4; i++)
                                                    {
                                                        // Pads both arrays with -1 until the start is
                                                        // reached: (start - timeStamp) / 4 samples,
                                                        // timeStamp being the samples already read times 4.
                                                        // Example: start 1000 ms after 50 samples (200 ms)
                                                        // adds 200 samples, so ecg1 holds 250. A negative
                                                        // difference adds none.
                                                        ecg1.Add(-1);
                                                        ecg2.Add(-1);
                                                    }
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }
                                            if (datatype == 12)//TIMESTAMP_CHANGE
                                            {
                                                // Type 12 brings an epoch-seconds value, joined from
                                                // three words exactly as the ECG start is.
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffset1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffset2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                int MaskOffset2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int Epochoffset3 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                                int MaskOffset3 = Utility.FindMaskDigits(int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                                // Reuses timeStamp for the seconds value; it is
                                                // recomputed from the sample count on the next
                                                // packet.
                                                timeStamp = (Epochoffset2 << MaskOffset3) | Epochoffset3 | (Epochoffset1 << (MaskOffset3 + MaskOffset2));
                                                gsaData.Name = "EPOCH SECONDS";
                                                gsaData.OffSet = timeStamp;
                                                // The info entry keeps the raw seconds in OffSet.
                                                lSGenericData.Add(gsaData);
                                                //convert it to msecs
                                                if (LastEpochSec == 0)
                                                {
                                                    // The first value seen becomes the origin for every
                                                    // later difference in this rescue.
                                                    LastEpochSec = timeStamp;
                                                }
                                                // Seconds since the origin times 1000, e.g. first
                                                // 1000 then 1090 gives 90000 ms.
                                                long dataminus = (timeStamp - LastEpochSec) * 1000;
                                                // int.Parse throws OverflowException if the
                                                // difference exceeds the int range of about 24.8
                                                // days in ms.
                                                dataminusFivems = int.Parse(dataminus.ToString());
                                                // Logged at its ms offset divided by 4; pass two
                                                // uses these records' offsets to group annotations.
                                                events.Add(new RescueTimeStampRecord(dataminusFivems / 4, data, "EPOCH SECONDS ", lSGenericData));
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }


                                            // Type 1: each data word carries one masked value,
                                            // scaled by the mask's MultValue read as a decimal in
                                            // invariant culture.
                                            if (datatype == 1) //DCHS_VOLTAGE
                                            {
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    MskNameValue mnvrecord = packet.MaskNameValue[0];

                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    // A missing bit 15 only leaves the word loop; the
                                                    // flag test below then ends the switch.
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                    // Example: a masked value of 200 with MultValue
                                                    // "0.5" gives 100.0.
                                                    decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue) * Convert.ToDecimal(mnvrecord.MultValue, System.Globalization.CultureInfo.InvariantCulture);
                                                    gsaData.Name = mnvrecord.MaskName;
                                                    gsaData.Value = finalvalue.ToString();
                                                    lSGenericData.Add(gsaData);

                                                }
                                                // A group cut short adds no event; the packet pass
                                                // ends after this word.
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                // Uses the pending time before ECG start but does
                                                // not clear it, so the next event may use it as
                                                // well.
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    events.Add(new RescueCapVoltsBatteryPcktRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                                }
                                                else
                                                {
                                                    events.Add(new RescueCapVoltsBatteryPcktRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;

                                            }
                                            else if (datatype == 3) //POWERUP_VOLTAGE
                                            {
                                                //2 packets for this
                                                var nHighValue = 0;
                                                // Type 3: values split across words are rebuilt from
                                                // a "Higher" part and a "Lower" part; the high part
                                                // is kept until the matching low part arrives.
                                                var nLowvalue = 0;
                                                var nCombinedvalue = 0;
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                    {

                                                        GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                        int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                        //Higher Bytes
                                                        if (mnvrecord.MaskName.Contains("Higher"))
                                                        {
                                                            // Keeps the high part for the next "Lower" mask,
                                                            // which may be in a later word.
                                                            nHighValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        }
                                                        else if (mnvrecord.MaskName.Contains("Lower"))
                                                        {
                                                            nLowvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                            // Joins as (high << FindMaskDigits(lowMask)) | low,
                                                            // e.g. high 2, low 5 with 8 digits gives 517.
                                                            int getoffset = Utility.FindMaskDigits(maskvalue);
                                                            nCombinedvalue = (nHighValue << getoffset) | (nLowvalue);
                                                            // The entry name replaces "Lower" with ":", so
                                                            // "XLower" becomes "X:".
                                                            gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                            gsaData.Value = nCombinedvalue.ToString();
                                                            lSGenericData.Add(gsaData);
                                                            // A "Lower" mask completes the value, and any later
                                                            // masks in the same word are skipped.
                                                            break;
                                                        }


                                                    }
                                                }
                                                // A group cut short adds no event.
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    events.Add(new RescueChangeBatteryVoltRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                                }
                                                else
                                                {
                                                    events.Add(new RescueChangeBatteryVoltRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }
                                            else if (datatype == 8)//CPR_IMPEDANCE
                                            {
                                                // Type 8: one masked value per data word, stored
                                                // without scaling.
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                    decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    gsaData.Name = mnvrecord.MaskName;
                                                    gsaData.Value = finalvalue.ToString();
                                                    lSGenericData.Add(gsaData);

                                                }
                                                // A group cut short adds no event.
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    events.Add(new RescueChangeImpedanceRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                                }
                                                else
                                                {
                                                    events.Add(new RescueChangeImpedanceRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }

                                            else if (datatype == 4)// PAD_SEATING_STATUS + Eletrode State
                                            {
                                                // Type 4: high and low parts as in type 3, plus
                                                // plain fields whose values may be turned into enum
                                                // names.
                                                var nHighValue = 0;
                                                var nLowvalue = 0;
                                                var nCombinedvalue = 0;
                                                // "Electrode State:" entries are kept apart so they
                                                // become their own sub-annotation event.
                                                List<GenericSubAnn_SubInfo> lSMaskValues = new List<GenericSubAnn_SubInfo>();
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                    {

                                                        GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                        //maskvalue
                                                        int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                        //Higher Bytes
                                                        if (mnvrecord.MaskName.Contains("Higher"))
                                                        {
                                                            nHighValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        }
                                                        else if (mnvrecord.MaskName.Contains("Lower"))
                                                        {
                                                            nLowvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                            int getoffset = Utility.FindMaskDigits(maskvalue);
                                                            nCombinedvalue = (nHighValue << getoffset) | (nLowvalue);
                                                            gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                            gsaData.Value = nCombinedvalue.ToString();
                                                            lSGenericData.Add(gsaData);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Plain fields get the mask name with ":" appended.
                                                            gsaData.Name = mnvrecord.MaskName + ":";
                                                            int finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                            // With a definition for the mask, the masked value
                                                            // is replaced by the enum name at that value; the
                                                            // lookup needs an entry for every value that can
                                                            // occur.
                                                            if (rfxDoc.DataDefinations.ContainsKey(mnvrecord.MaskName))
                                                            {
                                                                DataDefinition rfvalue = rfxDoc.DataDefinations[mnvrecord.MaskName];
                                                                gsaData.Value = rfvalue.DefEnums[finalvalue].Name.ToString();

                                                            }
                                                            else
                                                            {
                                                                gsaData.Value = finalvalue.ToString();
                                                            }
                                                            // The electrode entry goes to its own list; all
                                                            // other fields go to the pads status record.
                                                            if (gsaData.Name == "Electrode State:")
                                                            {
                                                                lSMaskValues.Add(gsaData);
                                                            }
                                                            else
                                                            {
                                                                lSGenericData.Add(gsaData);
                                                            }
                                                        }


                                                    }
                                                }
                                                // A group cut short adds no event.
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                // Up to two events at the same time: a pads status
                                                // record if general fields exist, and a
                                                // sub-annotation for the electrode state if present.
                                                // The pending time is not cleared.
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    if (lSGenericData.Count > 0)
                                                    {
                                                        events.Add(new RescuePadsStatusRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                                    }
                                                    if (lSMaskValues.Count > 0)
                                                    {
                                                        events.Add(new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, entry.TypeName, lSMaskValues));
                                                    }
                                                }
                                                else
                                                {
                                                    if (lSGenericData.Count > 0)
                                                    {
                                                        events.Add(new RescuePadsStatusRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                    }
                                                    if (lSMaskValues.Count > 0)
                                                    {
                                                        events.Add(new RescueSubAnnotation(ecg1.Count, data, entry.TypeName, lSMaskValues));
                                                    }

                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;

                                            }
                                            else if (datatype == 5)//QRS_DETECION
                                            {

                                                // Type 5 decodes like type 4, but all fields stay in
                                                // one list.
                                                var nHighValue = 0;
                                                var nLowvalue = 0;
                                                var nCombinedvalue = 0;
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                    {

                                                        GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                        //maskvalue
                                                        int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                        //Higher Bytes
                                                        if (mnvrecord.MaskName.Contains("Higher"))
                                                        {
                                                            nHighValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        }
                                                        else if (mnvrecord.MaskName.Contains("Lower"))
                                                        {
                                                            nLowvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                            int getoffset = Utility.FindMaskDigits(maskvalue);
                                                            nCombinedvalue = (nHighValue << getoffset) | (nLowvalue);
                                                            gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                            gsaData.Value = nCombinedvalue.ToString();
                                                            lSGenericData.Add(gsaData);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            gsaData.Name = mnvrecord.MaskName + ":";
                                                            int finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);

                                                            if (rfxDoc.DataDefinations.ContainsKey(mnvrecord.MaskName))
                                                            {
                                                                DataDefinition rfvalue = rfxDoc.DataDefinations[mnvrecord.MaskName];
                                                                gsaData.Value = rfvalue.DefEnums[finalvalue].Name.ToString();
                                                            }
                                                            else
                                                            {
                                                                gsaData.Value = finalvalue.ToString();
                                                            }
                                                            lSGenericData.Add(gsaData);
                                                        }


                                                    }
                                                }
                                                // A group cut short adds no event.
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    events.Add(new RescueQRSDetectionRecord_New(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                                }
                                                else
                                                {
                                                    events.Add(new RescueQRSDetectionRecord_New(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;

                                            }

                                            else if (datatype == 6)//PROMPT_STARTED
                                            {
                                                // Type 6: one masked value per data word, unscaled.
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                    decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    gsaData.Name = mnvrecord.MaskName;
                                                    gsaData.Value = finalvalue.ToString();
                                                    lSGenericData.Add(gsaData);

                                                }
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    // Without a type name, the first mask name of the
                                                    // definition names the event.
                                                    if (entry.TypeName == null)
                                                    {
                                                        events.Add(new RescuePromptStartedRecord(beforeEcgTimeStamp / 4, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                    }
                                                    else
                                                    {
                                                        events.Add(new RescuePromptStartedRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));
                                                    }
                                                }
                                                else
                                                {
                                                    if (entry.TypeName == null)
                                                    {
                                                        events.Add(new RescuePromptStartedRecord(ecg1.Count, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                    }
                                                    else
                                                    {
                                                        events.Add(new RescuePromptStartedRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                    }
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }
                                            else if (datatype == 7 || datatype == 9)//VOICE PROMPT Done
                                            {
                                                // Types 7 and 9 decode like type 6 but produce
                                                // prompts-done records.
                                                foreach (GenericSubAnnPacket packet in entry.Packets)
                                                {
                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                    packetTypeAndTimeOffset = br.ReadUInt16();
                                                    if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                    {
                                                        break;
                                                    }
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                    decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    gsaData.Name = mnvrecord.MaskName;
                                                    gsaData.Value = finalvalue.ToString();
                                                    lSGenericData.Add(gsaData);

                                                }
                                                if (_breakRescueRead)
                                                {
                                                    break;
                                                }
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    if (entry.TypeName == null)
                                                    {
                                                        events.Add(new RescuePromptsDoneRecord(beforeEcgTimeStamp / 4, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                    }
                                                    else
                                                    {
                                                        events.Add(new RescuePromptsDoneRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));
                                                    }
                                                }
                                                else
                                                {
                                                    if (entry.TypeName == null)
                                                    {
                                                        events.Add(new RescuePromptsDoneRecord(ecg1.Count, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                    }
                                                    else
                                                    {
                                                        events.Add(new RescuePromptsDoneRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                    }
                                                }
                                                // Steps over the footer.
                                                ms.Position += 2;
                                                break;
                                            }

                                            //Others

                                            var nHighvalue = 0;
                                            // Every other defined type decodes with the shared
                                            // high/low and plain-field rules and becomes a generic
                                            // record.
                                            var nLowValue = 0;
                                            var nCombinedValue = 0;
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                {

                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    //maskvalue
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                    //Higher Bytes
                                                    if (mnvrecord.MaskName.Contains("Higher"))
                                                    {
                                                        nHighvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    }
                                                    else if (mnvrecord.MaskName.Contains("Lower"))
                                                    {
                                                        nLowValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        int getoffset = Utility.FindMaskDigits(maskvalue);
                                                        nCombinedValue = (nHighvalue << getoffset) | (nLowValue);
                                                        gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                        gsaData.Value = nCombinedValue.ToString();
                                                        lSGenericData.Add(gsaData);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Plain fields start as the decimal masked value.
                                                        gsaData.Name = mnvrecord.MaskName + ":";
                                                        int finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        gsaData.Value = finalvalue.ToString();
                                                        // For type 16, a "Depth" field is scaled by its
                                                        // MultValue, parsed as float in invariant culture
                                                        // with thousands separators allowed.
                                                        if (datatype == 16 && mnvrecord.MaskName.Equals("Depth"))
                                                        {
                                                            float depthValue = finalvalue * float.Parse(mnvrecord.MultValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
                                                            gsaData.Value = depthValue.ToString();
                                                        }
                                                        // An enum definition for the field, if any, replaces
                                                        // the value with the enum name, parsing the text
                                                        // built above as its key.
                                                        if (rfxDoc.DataDefinations.ContainsKey(mnvrecord.MaskName))
                                                        {
                                                            DataDefinition rfvalue = rfxDoc.DataDefinations[mnvrecord.MaskName];
                                                            gsaData.Value = rfvalue.DefEnums[int.Parse(gsaData.Value)].Name.ToString();
                                                        }
                                                        lSGenericData.Add(gsaData);
                                                    }


                                                }
                                            }
                                            // A group cut short adds no event.
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }

                                            RescueOthersRecord othersRecord;
                                            // Named after the type when it has a name, otherwise
                                            // after the first entry's name; that path needs at
                                            // least one entry, or First() throws. Both paths clear
                                            // the pending time when they use it.
                                            if (entry.TypeName != null)
                                            {
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    othersRecord = new RescueOthersRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    othersRecord = new RescueOthersRecord(ecg1.Count, data, entry.TypeName, lSGenericData);
                                                }

                                            }
                                            else
                                            {
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    othersRecord = new RescueOthersRecord(beforeEcgTimeStamp / 4, data, lSGenericData.First().Name, lSGenericData);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    othersRecord = new RescueOthersRecord(ecg1.Count, data, lSGenericData.First().Name, lSGenericData);
                                                }
                                            }

                                            events.Add(othersRecord);
                                            // Steps over the footer.
                                            ms.Position += 2;

                                        }


                                    }
                                    else
                                    {
                                        // Unknown data types become an event named and valued
                                        // "HexValue :" plus the type word in hex.
                                        GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                        List<GenericSubAnn_SubInfo> lsSubAnnInfo1 = new List<GenericSubAnn_SubInfo>();
                                        string packetdata = "HexValue :" + packetTypeAndTimeOffset.ToString("X");
                                        gsaData.Name = packetdata;
                                        lsSubAnnInfo1.Add(gsaData);
                                        if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                        {
                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, packetdata, lsSubAnnInfo1);
                                        }
                                        else
                                        {
                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, packetdata, lsSubAnnInfo1);
                                        }
                                        events.Add(subAnnotation);
                                    }
                                }
                                // Ends categories 6 and 7.
                                break;
                        }
                    }
                    // Checked after every word: once set, the rescue is marked as read with errors
                    // and pass one ends with whatever was decoded so far.
                    if (_breakRescueRead)
                    {
                        data.RescueReadError = true;
                        BreakRescueRead();
                        break;
                    }
                }
                catch (EndOfStreamException e)
                {
                    // Logged with the path text passed in; the catch keeps the loop going.
                    Logger.Instance.LogString("EndOfStreamException while reading data from rescue " + rescue_path);
                    Logger.Instance.LogString(e.ToString());
                }



            }

            // 250 samples per second matches one ecg1 value per 4 ms.
            ecgData.SamplesPerSecond = 250;
            ecgData.MVPerValue = 0.003076172f; // peak to peak is 12 mv. 12/3902=0.003076172
            ecgData.GPerValue = .003076172f;
            ecgData.ZeroPointOffset = -2048;

            puckData.SamplesPerSecond = 250;
            puckData.ZeroPointOffset = -2048;
            // Done reading the general format data

            // Hand the ECG data off to the rescue
            ecgData.Data2 = ecg1.ToArray();
            // Puck values share the ECG sample rate and zero offset.
            puckData.Data2 = ecg2.ToArray();

            // Read the annotations
            StringBuilder s = new StringBuilder();
            // Holds "Name:value" texts of the annotation block being read.
            List<string> term = new List<string>();
            string annType = "";
            // counter1 walks annIndexList to pair blocks with markers; counter2 walks the epoch
            // list in the grouping loops.
            int counter1=0, counter2=0;

            try
            {
                // Pass two reads the annotation area from the start of the rescue up to
                // ecg_data_start.
                ms.Position = 0;

                // Offsets of the EPOCH SECONDS records in event order. They split the rescue into
                // periods, and each annotation group below is taken from one period.
                List<RescueMetaData> lsTimeOffsets = events.Where(x => (x.GetType() == typeof(RescueTimeStampRecord)) && x.GsaSubInfoList.First().Name == "EPOCH SECONDS").ToList();
                List<int> lsTimeOffsetsValues = new List<int>();
                foreach (RescueMetaData record in lsTimeOffsets)
                {
                    lsTimeOffsetsValues.Add(record.DataOffset);
                }

                // Each pass reads one block starting on a 64-byte boundary; its first byte
                // identifies the annotation.
                while (ms.Position < ecg_data_start)
                {

                    // After a failed packet pass no annotation is read, and the later steps run on
                    // the events already collected.
                    if (_breakRescueRead)
                    {
                        break;
                    }

                    // The block start; field offsets are measured from it.
                    long tempPos = ms.Position;
                    int annmainbytestart = int.Parse(tempPos.ToString());
                    byte Annid = br.ReadByte();
                    // Bytes that are no known annotation id are skipped by the alignment step
                    // below.
                    if (rfxDoc.Annotations.ContainsKey((int)Annid))
                    {
                        ResFormatAnn Ann = rfxDoc.Annotations[(int)Annid];

                        foreach (ResFormatAnnField fields in Ann.AnnFields.Values)
                        {
                            // The id field at the block start is not repeated as a term.
                            if (fields.AnnFldName != "Type")
                            {
                                // Each field is read at its own offset, so field order in the
                                // definition does not need to match byte order.
                                ms.Position = annmainbytestart + fields.AnnFldOffset;
                                // Builds "Name:value" text, e.g. "Count:5"; the line break added
                                // after the value is turned into a space below.
                                s.AppendFormat("{0}:", fields.AnnFldName);
                                if (fields.AnnFldType == "u8")
                                {
                                    int counter2b = br.ReadByte();
                                    s.AppendFormat("{0}", counter2b);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "u16")
                                {
                                    ushort counter2u = br.ReadUInt16();
                                    s.AppendFormat("{0}", counter2u);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "u32")
                                {
                                    uint counter2xu = br.ReadUInt32();
                                    s.AppendFormat("{0}", counter2xu);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "chararray")
                                {
                                    // The field size comes from the definition as text and is
                                    // parsed to a byte count.
                                    byte[] counter2ch = new byte[int.Parse(fields.AnnFldSize)];
                                    counter2ch = br.ReadBytes(int.Parse(fields.AnnFldSize));
                                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                                    
									// ASCII decoding; trailing NUL bytes survive Trim here but
									// become spaces below and are trimmed there.
									annType = enc.GetString(counter2ch);
                                    s.AppendFormat("{0}", annType.Trim());
                                    s.AppendLine(" ");
                                    annType = null;
                                    
                                }
                                else if (fields.AnnFldType == "s8")
                                {
                                    sbyte counter2s8 = br.ReadSByte();
                                    s.AppendFormat("{0}", counter2s8);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "s16")
                                {
                                    short counter2s16 = br.ReadInt16();
                                    s.AppendFormat("{0}", counter2s16);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "s32")
                                {
                                    int counter2so = br.ReadInt32();
                                    s.AppendFormat("{0}", counter2so);
                                    s.AppendLine(" ");
                                }
                                // Line breaks and NULs become spaces so each term is one line,
                                // then the outer spaces are trimmed.
                                s.Replace('\n', ' ');
                                s.Replace('\r', ' ');
                                s.Replace('\0', ' ');

								term.Add(s.ToString().Trim());
                                s.Remove(0, s.Length);
								s = new StringBuilder();
                            }
                        }
                        // Stops pass two once as many blocks have been paired as there are
                        // distinct marker types.
                        if (counter1 >= annotations.Count)
                        {
                            break;
                        }
                        // Blocks are paired with markers by order: the n-th recognised block takes
                        // the position of the n-th marker in annIndexList.
                        if (annIndexList.Count > 0)
                        {
                            RescueAnnotation a = annotations[annIndexList[counter1]];
                            counter1++;
                            GenericSubAnn_SubInfo gsa = new GenericSubAnn_SubInfo();
                            List<GenericSubAnn_SubInfo> l1 = new List<GenericSubAnn_SubInfo>();
                            gsa.Name = Ann.AnnName;
                            // The first entry holds the annotation name and its sample offset.
                            gsa.OffSet = a.DataOffset;
                            l1.Add(gsa);
                            foreach (string term1 in term)
                            {
                                gsa = new GenericSubAnn_SubInfo();
                                // Splits "Name:value" at the colons, keeping the first part as
                                // name and the last as value, e.g. "Serial Num:1234" gives "Serial
                                // Num" and "1234". A value with colons keeps only its last part.
                                gsa.Name = term1.ToString().Split(':').FirstOrDefault();
                                gsa.Value = term1.ToString().Split(':').LastOrDefault();
                                l1.Add(gsa);
                            }
                            // The record uses the marker's sample offset as its time.
                            RescueAnnotationRecord annRecord = new RescueAnnotationRecord(a.DataOffset, data, Ann.AnnName, l1);
                            events.Add(annRecord);
                            // The terms start empty for the next block.
                            term = new List<string>();

                        }

                    }
                    // Moves to the next 64-byte boundary: a block ending at 150 has 150 % 64 = 22
                    // left over and moves 42 bytes to 192. A position already on a boundary stays
                    // put, so the next block starts there.
                    int remBytes = 0;
                    if (ms.Position > 64)
                    {
                        remBytes = Convert.ToInt32(ms.Position) % 64;

                        if (remBytes != 0)
                        {
                            ms.Position += 64 - remBytes;

                        }

                    }
                    else
                    {
                        // At or below 64, the position always moves to 64; an unknown id at 0
                        // leaves the position at 1, which becomes 64.
                        ms.Position += 64 - ms.Position;


                    }
                }
                List<string> arguments = new List<string>();
                // Config annotations carry the configuration values in their fifth entry.
                List<RescueMetaData> Bind = events.Where(c => (c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "Config")).ToList();
                Dictionary<int, List<string>> dicValues2 = new Dictionary<int, List<string>>();

                // For each epoch offset, collects the Config records strictly between it and the
                // next epoch offset, or after it for the last one. Records at or before the first
                // epoch offset, or exactly on an epoch offset, are not collected.
                foreach (int offset in lsTimeOffsetsValues)
                {
                    foreach (RescueAnnotationRecord res in Bind)
                    {
                        if (offset == lsTimeOffsetsValues.Last() && res.DataOffset > lsTimeOffsetsValues.Last())
                        {
                            List<string> configValues = new List<string>();
                            // The value is split on single backslashes and the last piece, empty
                            // after a trailing separator, is dropped: "a\b\c\" gives a, b, c.
                            configValues.AddRange(res.GsaSubInfoList[4].Value.Split('\\'));
                            configValues.RemoveAt(configValues.Count - 1);
                            arguments.AddRange(configValues);
                        }

                        else if ((offset != lsTimeOffsetsValues.Last()) && (res.DataOffset > lsTimeOffsetsValues[counter2] && (res.DataOffset < lsTimeOffsetsValues[counter2 + 1])))
                        {
                            List<string> configValues = new List<string>();
                            configValues.AddRange(res.GsaSubInfoList[4].Value.Split('\\'));
                            configValues.RemoveAt(configValues.Count - 1);
                            arguments.AddRange(configValues);
                        }
                    }

                    counter2++;
                    // Each period's list is stored under keys 1, 2, 3 in epoch order, empty if the
                    // period had no Config record.
                    dicValues2.Add(counter2, arguments);

                    arguments = new List<string>();
                }
                counter2 = 0;





                // Stays an empty configuration if no period has the full set of values.
                data.ConfigData = new AEDConfigurationData();
                foreach (List<string> ConfigParameters in dicValues2.Values)
                {
                    // Uses the first group in the dictionary whose value count matches the key
                    // list; a group of any other length only sets the error flag and the search
                    // goes on.
                    if (ConfigParameters.Count == Globals.ConfigKeysList.Count)
                    {
                        AEDConfigurationData newData = DataConverter.GenerateEmptyConfig();
                        SnapshotConfigData(newData, ConfigParameters);
                        data.ConfigData = newData;
                        data.SnapShotDataError = false;
                        // Validation runs on the snapshot just stored, through the ref argument.
                        DataConverter.ValidateAedConfigData(ref data.ConfigData);
                        int UTCOffset;

                        // The offset is read back after validation, from the field already
                        // converted to minutes. If the text does not parse, TryParse leaves 0.
                        Int32.TryParse(data.ConfigData.TimeZoneFld.Value, out UTCOffset);
                        // The converted offset in minutes, or 0 when the text does not parse.
                        data.SnapShotUTCOffset = UTCOffset;

                        break;
                    }

                    else
                    {

                        // A later full group clears this flag again; with no groups at all, the
                        // flag is left as it was.
                        data.SnapShotDataError = true;
                    }


                }

                //Snap Shot Device Info Table

                AEDSummaryData filterSum = new AEDSummaryData();
                List<GenericSubAnn_SubInfo> CapBankSummaryinfo = new List<GenericSubAnn_SubInfo>();
                // DeviceInfo records are grouped by epoch period like Config, in the same event
                // order.
                List<RescueMetaData> DeviceInfo = events.Where(c => (c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "DeviceInfo")).ToList();
                List<RescueMetaData> BatteryUsageInfo = events.Where(c => (c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "Battery Usage")).ToList();
                List<List<GenericSubAnn_SubInfo>> DeviceInfovalues = new List<List<GenericSubAnn_SubInfo>>();
                foreach (int offset in lsTimeOffsetsValues)
                {

                    foreach (RescueAnnotationRecord res in DeviceInfo)
                    {

                        if (res.DataOffset > lsTimeOffsetsValues.Last() && offset == lsTimeOffsetsValues.Last())
                        {
                            DeviceInfovalues.Add(res.GsaSubInfoList);
                        }

                        else if ((offset != lsTimeOffsetsValues.Last()) && (res.DataOffset > lsTimeOffsetsValues[counter2] && (res.DataOffset < lsTimeOffsetsValues[counter2 + 1])))
                        {
                            DeviceInfovalues.Add(res.GsaSubInfoList);
                        }
                    }
                    counter2++;
                }

                // Takes the latest DeviceInfo with exactly 16 entries, the leading name entry plus
                // 15 fields.
                for (int offset = DeviceInfovalues.Count - 1; offset >= 0; offset--)
                {
                    if (DeviceInfovalues[offset].Count == 16)
                    {
                        CapBankSummaryinfo = DeviceInfovalues[offset];
                        break;
                    }

                    
                    

                }

                if (CapBankSummaryinfo.Count > 0)
                {
                    // Starts from a copy of the parent's summary; SnapShotSummaryInfo then clears
                    // its fields and fills them from the DeviceInfo entries.
                    filterSum.ImportValues(parent.Data, true);
                    data.AEDData= SnapShotSummaryInfo(filterSum, CapBankSummaryinfo);
                }
                else
                {
                    // Without a full DeviceInfo record there is no summary, and the battery steps
                    // below then leave the summary alone.
                    data.AEDData = null;
                }

               
                //Get battery Installed Date


                counter2 = 0;
                List<GenericSubAnn_SubInfo> BatteryUsageinfo = new List<GenericSubAnn_SubInfo>();
                List<List<GenericSubAnn_SubInfo>> BatteryUsagevalues = new List<List<GenericSubAnn_SubInfo>>();
                List<RescueAnnotationRecord> BatteryUsage = new List<RescueAnnotationRecord>(); 
                // Battery Usage records are grouped by epoch period the same way.
                foreach (int offset in lsTimeOffsetsValues)
                {

                    foreach (RescueAnnotationRecord res in BatteryUsageInfo)
                    {
                        if(res.AnnotationType == "Battery Usage")
                        {
                            //Capture all the Battery Usage Events. To determine whether battery was replaced or not.                                                                                                                         
                            BatteryUsage.Add(res);
                        }

                        if (res.DataOffset > lsTimeOffsetsValues.Last() && offset == lsTimeOffsetsValues.Last())
                        {
                            BatteryUsagevalues.Add(res.GsaSubInfoList);
                        }
 
                        else if ((offset != lsTimeOffsetsValues.Last()) && (res.DataOffset > lsTimeOffsetsValues[counter2] && (res.DataOffset < lsTimeOffsetsValues[counter2 + 1])))
                        {
                            BatteryUsagevalues.Add(res.GsaSubInfoList);
                        }
                    }
                    counter2++;
                }

                //get list containing 18 entries
                for (int offset = BatteryUsagevalues.Count - 1; offset >= 0; offset--)
                {
                    // Takes the latest Battery Usage record with exactly 18 entries; its sixth
                    // entry becomes the installation date.
                    if (BatteryUsagevalues[offset].Count == 18 )
                    {
                        BatteryUsageinfo = BatteryUsagevalues[offset];
                        break;
                    }




                }
                if (BatteryUsageinfo.Count > 0 && data.AEDData != null)
                {
                    data.AEDData.BatteryInstallationDate = BatteryUsageinfo[5].Value;
                }

                //Get battery capacity available in %
                List<RescueMetaData> rescBatWarnInfo = events.Where(c => ((c.GetType() == typeof(RescueSubAnnotation)) && (c.LocalizedName == "Battery Warning State:Low Voltage" || c.LocalizedName == "Battery Warning State:Replace Voltage" || c.LocalizedName == "Battery Warning State:ShutDown Voltage"))).ToList();
               
                // Walks the Battery Usage records in order, stopping at the first with fewer than
                // 18 entries or with a status (entry 16) below 1.
                if (BatteryUsage.Count > 0)
                {
                    double batteryUsage = 0.0;
                    int filterOffsetDatain = 0;

                    foreach (RescueAnnotationRecord dataIn in BatteryUsage)
                    {
                        if (dataIn.GsaSubInfoList.Count < 18)
                        {
                            break;
                        }
                        int status = int.Parse(dataIn.GsaSubInfoList[16].Value);
                        if (status < 1)
                        {
                            break;
                        }
                        // Entry 17 is parsed as a double and used only when it lies between 0 and
                        // 100.
                        double battInstallCapBankVoltVal= double.Parse(dataIn.GsaSubInfoList[17].Value);
                        if(battInstallCapBankVoltVal >= 0.00 && battInstallCapBankVoltVal <= 100.00 )
                        {
                            //Below conditions checks whether battery was swapped,
                            //rescBatWarnInfo refers any warning events that happened during reading of the report.
                            //If no Battery warning events are found after battery swap, it is considered to be 100.                            
                            if (rescBatWarnInfo.Count == 0 && filterOffsetDatain < dataIn.DataOffset)
                            {
                                // With no battery warning events at all, the remaining capacity
                                // becomes 100 minus the value, e.g. 35 gives 65. With any warning
                                // it stays 0.
                                batteryUsage = 100.00 - battInstallCapBankVoltVal;
                            }                            
                            // Later records must lie at a larger offset to replace the value.
                            filterOffsetDatain = dataIn.DataOffset;
                        }                        
                    }
                    // Written only if a summary and its capacity field exist.
                    if (data.AEDData != null && data.AEDData.BatteryCapacityRemaining != null)
                    {                        
                        data.AEDData.BatteryCapacityRemaining.Value = batteryUsage.ToString();
                    }
                }
              
                //Get Battery Model Number
                counter2 = 0;
                List<GenericSubAnn_SubInfo> BatteryMfgInfo = new List<GenericSubAnn_SubInfo>();
                // Battery Mfg records are grouped by epoch period the same way.
                List<RescueMetaData> BatteryMfgInfovalues = events.Where(c => (c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "Battery Mfg")).ToList();
                List<List<GenericSubAnn_SubInfo>> BatteryMfgValues = new List<List<GenericSubAnn_SubInfo>>();

                foreach (int offset in lsTimeOffsetsValues)
                {

                    foreach (RescueAnnotationRecord res in BatteryMfgInfovalues)
                    {

                        if (res.DataOffset > lsTimeOffsetsValues.Last() && offset == lsTimeOffsetsValues.Last())
                        {
                            BatteryMfgValues.Add(res.GsaSubInfoList);
                        }

                        else if ((offset != lsTimeOffsetsValues.Last()) && (res.DataOffset > lsTimeOffsetsValues[counter2] && (res.DataOffset < lsTimeOffsetsValues[counter2 + 1])))
                        {
                            BatteryMfgValues.Add(res.GsaSubInfoList);
                        }
                    }
                    counter2++;
                }

                //get list containing 7 entries
                for (int offset = BatteryMfgValues.Count - 1; offset >= 0; offset--)
                {
                    // Takes the latest Battery Mfg record with exactly 7 entries; its second entry
                    // becomes the model number.
                    if (BatteryMfgValues[offset].Count == 7)
                    {
                        BatteryMfgInfo = BatteryMfgValues[offset];
                        break;
                    }




                }
                if (BatteryMfgInfo.Count > 0 && data.AEDData != null)
                {
                    data.AEDData.BatteryModelNumber = BatteryMfgInfo[1].Value;
                }


            }
            catch (EndOfStreamException)
            { }

            // Both passes' events end up on the rescue together, unsorted.
            data.Events = events;
            data.ECGData = ecgData;
            data.PuckData = puckData;

            data.ExtendedData = new ExtendedData();
        }

        /// <summary>
        /// Called just after a 0xFFFF word was read: reads up to 63 more words and returns true if
        /// all are 0xFFFF or the stream runs out first. On the first other word it steps back so
        /// that word is read next and returns false; the 0xFFFF words before it stay consumed.
        /// </summary>
        private bool IsEndOfRescueRecording(MemoryStream ms, BinaryReader br)
        {
            long start = ms.Position;
            ushort x = 0xFFFF;
            for (int ii = 1; ii < 64; ii++)
            {
                // Reaching the end counts as the end of the recording.
                if (ms.Position >= ms.Length)
                {
                    return true;
                }
                x = br.ReadUInt16();
                if (x != 0xFFFF)
                {
                    // Only the non-0xFFFF word is put back; e.g. FFFF FFFF 1234 leaves the reader
                    // at 1234 with the caller still holding the first FFFF.
                    ms.Position -= 2;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills summary data from a DeviceInfo entry list by entry name. Every name used below
        /// must be present, because FirstOrDefault returns null for a missing one and .Value then
        /// throws.
        /// </summary>
        private AEDSummaryData SnapShotSummaryInfo(AEDSummaryData data, List<GenericSubAnn_SubInfo> SummaryData)
        {
            //Clear all Values
            foreach(XMLFieldString f in data.Fields)
            {
                // Clears every field first so nothing from the parent's copy survives unless set
                // below.
                f.Value = null;
            }

            data.HardwareVersion = SummaryData.Where(x => x.Name == "Hardware Ver").FirstOrDefault().Value.ToString();
            // Major and minor versions are joined with a dot, e.g. "2" and "15" give "2.15".
            data.FirmwareVer = SummaryData.Where(x => x.Name == "Firmware Major Ver").FirstOrDefault().Value.ToString();
            data.FirmwareVer += "." + SummaryData.Where(x => x.Name == "Firmware Minor Ver").FirstOrDefault().Value.ToString();
            data.Serial = SummaryData.Where(x => x.Name == "Serial Num").FirstOrDefault().Value.ToString();
            data.Model = SummaryData.Where(x => x.Name == "Model Num").FirstOrDefault().Value.ToString();
            data.DefaultLanguage = SummaryData.Where(x => x.Name == "Default Language Major Ver").FirstOrDefault().Value.ToString();
            data.DefaultLanguage += "." + SummaryData.Where(x => x.Name == "Default Language Minor Ver").FirstOrDefault().Value.ToString();
            data.AlternateLanguage = SummaryData.Where(x => x.Name == "Alternate Language Major Ver").FirstOrDefault().Value.ToString();
            data.AlternateLanguage += "." + SummaryData.Where(x => x.Name == "Alternate Language Minor Ver").FirstOrDefault().Value.ToString();
            return data;
        }

        #endregion Read one record

        #region Reading, old code

        /// <summary>
        /// Highest rescue_num among valid Summary nodes; numbers that fail to parse are logged and
        /// skipped, and 0 is returned when there is none.
        /// </summary>
        private int GeRescueNumLatest(XmlNode root)
        {
            int largestRescueNum = 0;
            XmlNodeList summaryNodes = root.SelectNodes(this.prefix2 + ":Summary", this.nsmgr);
            foreach (XmlNode node in summaryNodes)
            {
                if (IsValidRescueEntry(node))
                {
                    int nextRescueNum;
                    try
                    {
                        nextRescueNum = Int32.Parse(node.SelectSingleNode(this.prefix2 + ":rescue_num", this.nsmgr).InnerText);
                        if (nextRescueNum > largestRescueNum)
                        {
                            largestRescueNum = nextRescueNum;
                        }
                    }
                    catch (FormatException e)
                    {
                        Logger.Instance.LogString(e.ToString());
                    }

                }
            }
            return largestRescueNum;
        }



        /// <summary>
        /// Reads a Summary node's rescue_num; text that does not parse is logged and gives 0.
        /// </summary>
        private int GetRescueNumber(XmlNode node)
        {
            int rescueNum = 0;
            try
            {
                rescueNum = Int32.Parse(node.SelectSingleNode(this.prefix2 + ":rescue_num", this.nsmgr).InnerText);
            }
            catch (FormatException e)
            {
                Logger.Instance.LogString(e.ToString());
            }
            return rescueNum;
        }



        /// <summary>
        /// A Summary counts only when its state, parsed as an int and cast to RESCUE_STATE, is
        /// ACTIVE or CLOSED. Non-numeric state text throws FormatException.
        /// </summary>
        private bool IsValidRescueEntry(XmlNode node)
        {
            int rescueState = Int32.Parse(node.SelectSingleNode(this.prefix2 + ":state", this.nsmgr).InnerText);
            RESCUE_STATE state = (RESCUE_STATE)rescueState;
            if (state == RESCUE_STATE.ACTIVE || state == RESCUE_STATE.ACTIVE || state == RESCUE_STATE.CLOSED)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// returns null if there are no more
        /// </summary>
        private XmlNode GetNextRescueSummary(XmlNode lastNode, XmlNode root)
        {
            // Returns the valid Summary with the largest rescue number strictly below lastNode's,
            // or below the highest number plus one on the first call. Example: numbers 3, 7, 5
            // come back as 7, 5, 3, then null. Numbers of 0 or less are never returned, and of
            // several nodes sharing a number only the first in document order is visited.
            XmlNode result = null;
            int largest = 0;
            int bestSoFar = 0;
            if (root == null)
            {
                return null;
            }
            if (lastNode != null)
            {
                bestSoFar = GetRescueNumber(lastNode);
            }
            else
            {
                // One above the highest, so the first call returns the highest number itself.
                bestSoFar = GeRescueNumLatest(root) + 1;
            }
            XmlNodeList summaryNodes = root.SelectNodes(this.prefix2 + ":Summary", this.nsmgr);
            foreach (XmlNode node in summaryNodes)
            {
                if (IsValidRescueEntry(node))
                {
                    int next = GetRescueNumber(node);
                    // Strict comparisons: equal numbers are not replaced, so the first node with
                    // the best number wins.
                    if (next < bestSoFar && next > largest)
                    {
                        largest = next;
                        result = node;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Decodes one Summary node and its byte range from ALLRESCU.BIN into a rescue object.
        /// Returns null when the rescue already exists or a summary field fails to parse; if
        /// parsing fails inside a reader, the partly filled object is returned.
        /// </summary>
        private AEDRescueData LoadDataOneRescue(XmlNode sumNode, FileInfo mainFile, AED parent, ResFormatXmlData rfxDoc, AED existing)
        {
            AEDRescueData newdata = null;
            DateTime dt = DateTime.MinValue;
            //getting all entries that are not already on the Device.
            String rescueExt = "ALLRESCU";
            try
            {

                // Parsed before anything else so known rescues are skipped without reading the
                // binary file.
                int rescuenum = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":rescue_num", this.nsmgr).InnerText);
                //already existing?  Get out fast

                if (existing != null && existing.IsExistingRescue(rescuenum))
                {
                    return null;
                }
                XmlNode dto = sumNode.SelectSingleNode(this.prefix2 + ":date_time", this.nsmgr);
                if (dto!=null)
                {
                    // Parsed with the current culture; a sec element below replaces it.
                    dt=DateTime.Parse(dto.InnerText);
                }

                //Tank new file support enhancement.  If the new "sec" exists, then that's the time to use.
                XmlNode epoch = sumNode.SelectSingleNode(this.prefix2 + ":sec", this.nsmgr);
                if (epoch != null)
                {
                    int iEpochSeconds = int.Parse(epoch.InnerText);
                    // Seconds since Globals.EPOCH, preferred over date_time when both exist.
                    dt = Globals.EPOCH.AddSeconds(iEpochSeconds);
                }
                // Every element read from here on must exist; a missing one makes SelectSingleNode
                // return null and the property access throws.
                int ecgsamples = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":necg", this.nsmgr).InnerText);
                int subanns = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":nsubann", this.nsmgr).InnerText);
                //above is from the AED XML
                int state = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":state", this.nsmgr).InnerText);
                int nann = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":nann", this.nsmgr).InnerText);
                int format = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":format", this.nsmgr).InnerText);
                int formatRev = int.Parse(sumNode.SelectSingleNode(this.prefix2 + ":format_rev", this.nsmgr).InnerText);
                long systemLogStart = long.Parse(sumNode.SelectSingleNode(this.prefix2 + ":syslog_start_offset", this.nsmgr).InnerText);
                long systemLogEnd = long.Parse(sumNode.SelectSingleNode(this.prefix2 + ":syslog_end_offset", this.nsmgr).InnerText);
                long rescue_start = long.Parse(sumNode.SelectSingleNode(this.prefix2 + ":rescue_start", this.nsmgr).InnerText);
                long ecg_data_start = long.Parse(sumNode.SelectSingleNode(this.prefix2 + ":ecg_data_start", this.nsmgr).InnerText);
                long rescue_end = long.Parse(sumNode.SelectSingleNode(this.prefix2 + ":rescue_end", this.nsmgr).InnerText);

                // Copies the bytes from rescue_start to rescue_end of the binary file, so offsets
                // inside ms count from rescue_start.
                using (MemoryStream ms = AedIO.ReadFromAEDToMemory(mainFile.FullName, rescue_start, rescue_end))
                {
                    long rescueLength = ms.Position; // ReadFromAEDToMemory leaves the position at the byte count
                    using (BinaryReader br = new BinaryReader(ms))
                    {

                        newdata = new AEDRescueData();
                        newdata.RescueNum = rescuenum;
                        List<int> annIndexList = new List<int>();


                        IncidentData incd = new IncidentData();
                        incd.IncidentDateTime = dt;
                        // Joins remainders, e.g. rescue 1234, 56789 samples and 250
                        // sub-annotations give "234_6789_50".
                        incd.IncidentID = GetModIntString(rescuenum, 1000) + "_" + GetModIntString(ecgsamples, 10000) + "_" + GetModIntString(subanns, 100);
                        newdata.Incident = incd;
                        PatientDemographics pr = new PatientDemographics();
                        newdata.Demographics = pr;

                        #region Rescue Parameters;

                        // Cleared for each rescue so an error in the previous one does not stop
                        // this one.
                        _breakRescueRead = false;
                        // Only revisions 3 and 4 are decoded; any other revision returns the
                        // rescue with its incident and empty demographics.
                        if (formatRev == 3)
                        {
                            // The ECG start is made relative to the copied range, and the copied
                            // length serves as the end.
                            ReadDataForOneRescue_Rev3(ms, br, newdata, ecg_data_start - rescue_start, rescueLength
                                , format, annIndexList, rescueExt, rfxDoc);
                        }
                        else if (formatRev == 4)
                        {
                            ReadDataForOneRescue_Rev4(ms, br, newdata, ecg_data_start - rescue_start, rescueLength, format, annIndexList, rescueExt, rfxDoc, parent);
                        }
                        #endregion Rescue parameters;
                    }
                }
            }
            catch (FormatException e)
            {
                Logger.Instance.LogString(e.ToString());
            }
            if (newdata != null)
            {
                // Set on every rescue returned, including one whose reader stopped early.
                newdata.SetOnAed(true);
            }
            return newdata;
        }

        /// <summary>
        /// Text of value modulo mod; a mod of 0 or less returns the whole value, and a negative
        /// value gives a negative remainder.
        /// </summary>
        private String GetModIntString(int value, int mod)
        {
            if (mod <= 0)
            {
                return value.ToString();
            }
            return (value % mod).ToString();
        }




        /// <summary>
        /// Converts Error records in AED's xml into a set of AedError (NoCC) objects.
        /// </summary>
        public List<AEDError> ToErrors()
        {
            // One AEDError per Err element in document order; each field that fails to parse
            // becomes 0 and is logged.
            List<AEDError> errors = new List<AEDError>();
            this.prefix2 = "error";
            // Error elements use their own namespace, bound to "error".
            nsmgr.AddNamespace(prefix2, "http://www.belvilin.com/AED/Error");

            XmlNode root1 = DataConverter.UnWrapSignedXML2(this.doc, this.prefix1, this.nsmgr);
            XmlNode root = root1.FirstChild;

            AEDError error;
            foreach (XmlNode node in root.SelectNodes(this.prefix2 + ":Err", this.nsmgr))
            {
                error = new AEDError();
                // Every child element must exist; a missing one makes SelectSingleNode return null
                // and InnerText throws.
                error.ID = TryParseInt(node.SelectSingleNode(this.prefix2 + ":id", this.nsmgr).InnerText, 0);
                error.NoCC = TryParseInt(node.SelectSingleNode(this.prefix2 + ":nocc", this.nsmgr).InnerText, 0);
                error.Sev = TryParseInt(node.SelectSingleNode(this.prefix2 + ":sev", this.nsmgr).InnerText, 0);
                error.Sec = TryParseUInt(node.SelectSingleNode(this.prefix2 + ":sec", this.nsmgr).InnerText, 0);
                error.V1 = TryParseUInt(node.SelectSingleNode(this.prefix2 + ":v1", this.nsmgr).InnerText, 0);
                error.V2 = TryParseUInt(node.SelectSingleNode(this.prefix2 + ":v2", this.nsmgr).InnerText, 0);
                error.V3 = TryParseUInt(node.SelectSingleNode(this.prefix2 + ":v3", this.nsmgr).InnerText, 0);
                error.V4 = TryParseUInt(node.SelectSingleNode(this.prefix2 + ":v4", this.nsmgr).InnerText, 0);
                errors.Add(error);
            }
            return errors;
        }



        /// <summary>
        /// Int32.TryParse writes 0 to result when it fails, so text that does not parse gives 0 and
        /// a logged warning.
        /// </summary>
        private static Int32 TryParseInt(String value, Int32 defaultValue)
        {
            Int32 result = defaultValue;
            if (!Int32.TryParse(value, out result))
            {
                Logger.Instance.LogString("Warning: could not parse " + value);
            }
            return result;
        }



        /// <summary>
        /// UInt64.TryParse writes 0 to result when it fails; negative or non-numeric text gives 0
        /// and a logged warning.
        /// </summary>
        private static UInt64 TryParseUInt(String value, UInt64 defaultValue)
        {
            UInt64 result = defaultValue;
            if (!UInt64.TryParse(value, out result))
            {
                Logger.Instance.LogString("Warning: could not parse " + value);
            }
            return result;
        }


        /// <summary>
        /// Decodes a revision-3 rescue with the same two-pass layout as the revision-4 reader, with
        /// these differences: 0xFFFF always ends pass one, format 33 takes puck bits 8 to 10
        /// without checking follow-on words, generic groups have no header or footer, and reading
        /// can wrap from the stream end to offset 0. Only the configuration snapshot is derived
        /// afterwards.
        /// </summary>
        private void ReadDataForOneRescue_Rev3(MemoryStream ms, BinaryReader br, AEDRescueData data, long ecg_data_start, long rescue_end,
                int format, List<int> annIndexList, string rescue_path, ResFormatXmlData rfxDoc)
        {
            ECGData ecgData = new ECGData();
            PuckData puckData = new PuckData();

            List<RescueMetaData> events = new List<RescueMetaData>();
            Dictionary<int, RescueAnnotation> annotations = new Dictionary<int, RescueAnnotation>();

            List<EventsBeforeECG> eventsBeforeEcg = new List<EventsBeforeECG>();
            List<short> ecg1 = new List<short>();
            List<short> ecg2 = new List<short>();
            bool ecgStartFound = false;
            int timeStamp = 0;
            int beforeEcgTimeStamp = 0;
            int dataminusFivems = 0;
            long LastEpochSec = 0;
            long EndOfData;
            ms.Position = ecg_data_start;


            // The whole copied range; used to detect wrap-around in both passes.
            long filesize = br.BaseStream.Length;
            // When the end lies before the ECG start, the data wraps: pass one reads to the stream
            // end first, then from 0 up to rescue_end. Example: length 1000, start 800, end 300
            // reads 800 to 1000, then 0 to 300.
            if (rescue_end < ecg_data_start)
            {
                EndOfData = filesize;

            }
            else
            {
                EndOfData = rescue_end;
            }
            

            // The limit is switched to rescue_end when the wrap at the bottom of the loop happens.
            while (ms.Position < EndOfData)
            {
                try
                {
                    ResFormatXmlData resData = new ResFormatXmlData();
                    ushort packetTypeAndTimeOffset = br.ReadUInt16();

                    BitReader reader = new BitReader(packetTypeAndTimeOffset);

                    // the current data item can't be more than 4ms before ECG_Start(tick must represent this data item, )
                    timeStamp = (ecg1.Count) * 4;


                    // Any 0xFFFF word ends pass one immediately.
                    if (packetTypeAndTimeOffset.ToString("X") == "FFFF")
                    {
                        break;
                    }
                    else if (!reader.BitAt(15))
                    {
                        if (format == 32)
                        {
                            reader.BitAt(13); reader.BitAt(12);
                            // repair may be required: (bit set)0x0FFF is an invalid value. We should not be using Int16, because we want to interpret the first bit as
                            // the maximum offset. Unclear what we should do at present, but a jump to FFF0 and then freezing at 0x8700 was observed
                            short level = (short)(packetTypeAndTimeOffset & 4095);
                            ecg1.Add(level);
                            // The second word of a format 32 pair is read only to step past it.
                            ushort temp2 = br.ReadUInt16();

                        }
                        else if (format == 33)
                        {

                            short ecg1Value = (short)(packetTypeAndTimeOffset & 4095);
                            // Format 33 adds the sample before its three follow-on words are read.
                            ecg1.Add(ecg1Value);

                            ushort test1 = br.ReadUInt16();
                            // Bits 8 to 10 of each word are used here; follow-on words are not
                            // checked for bit 15.
                            ushort temp1 = (ushort)(packetTypeAndTimeOffset >> 8 & 7);

                            ushort test2 = br.ReadUInt16();
                            ushort temp2 = (ushort)(test1 >> 8 & 7);

                            ushort test3 = br.ReadUInt16();
                            ushort temp3 = (ushort)(test2 >> 8 & 7);
                            ushort temp4 = (ushort)(test3 >> 8 & 7);

                            // Joins the four 3-bit fields into 12 bits as in the revision-4
                            // reader, e.g. 1, 2, 3, 4 give 668.
                            int puckIndex = (temp3 << 3) | (temp4);
                            puckIndex |= temp2 << 6;
                            puckIndex |= temp1 << 9;
                            ecg2.Add((short)puckIndex);
                        }
                    }
                    else
                    {
                        // Bits 12 to 14 pick the category, as in revision 4.
                        byte bits2 = (byte)(packetTypeAndTimeOffset >> 12 & 7);
                        switch (bits2)
                        {
                            case 0:
                                break;

                            case 1:
                                bool precisionFlag = reader.BitAt(11);
                                int type = packetTypeAndTimeOffset & 2047;
                                // Every marker is kept in order; the dictionary keeps the latest
                                // position for each type.
                                annIndexList.Add(type);

                                RescueAnnotation annInfo = new RescueAnnotation(ecg1.Count, precisionFlag);
                                annotations[type] = annInfo;
                                break;

                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                string PacketHexValue = (packetTypeAndTimeOffset >> 8).ToString("X");
                                ResFormatECG_DataSubAnn record = null;
                                DataDefinition fieldMapping = null;
                                string DisplayValue = "";
                                int FirstMaskValue = 0, SecondMaskValue = 0;
                                RescueSubAnnotation subAnnotation = new RescueSubAnnotation();
                                RescueHVStateRecord stateRecord = new RescueHVStateRecord();
                                RescuePacePulseDetectRecord PulseDetectRecord = new RescuePacePulseDetectRecord();
                                List<GenericSubAnn_SubInfo> lsSubAnnInfo = new List<GenericSubAnn_SubInfo>();
                                GenericSubAnn_SubInfo SubAnnInfo = new GenericSubAnn_SubInfo();
                                string Searchtag = "0x" + packetTypeAndTimeOffset.ToString("X");

                                // Exact lookup by "0x" plus the word in hex first.
                                if (rfxDoc.EcgBlock_refSubAnn.ContainsKey(Searchtag))
                                {
                                    ResFormatECG_refSubAnn refRecord = rfxDoc.EcgBlock_refSubAnn[Searchtag];
                                    SubAnnInfo.Name = refRecord.Name;
                                    // This exact word increments NumOFShocks.
                                    if (Searchtag == "0xB004")
                                    {
                                        data.NumOFShocks++;
                                    }
                                    SubAnnInfo.Value = "";
                                    lsSubAnnInfo.Add(SubAnnInfo);

                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                    {
                                        if (Searchtag == "D002")
                                        {
                                            PulseDetectRecord = new RescuePacePulseDetectRecord(beforeEcgTimeStamp / 4, data, refRecord.Name, lsSubAnnInfo);
                                            beforeEcgTimeStamp = 0;
                                        }
                                        else
                                        {
                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, refRecord.Name, lsSubAnnInfo);
                                            beforeEcgTimeStamp = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Searchtag == "D002")
                                        {
                                            PulseDetectRecord = new RescuePacePulseDetectRecord(ecg1.Count, data, refRecord.Name, lsSubAnnInfo);
                                        }
                                        else
                                        {
                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, refRecord.Name, lsSubAnnInfo);
                                        }
                                    }
                                    if (subAnnotation != null)
                                    {
                                        events.Add(subAnnotation);
                                    }
                                    else
                                    {
                                        events.Add(PulseDetectRecord);
                                    }
                                    break;
                                }
                                else
                                {
                                    // Without an exact match, the first key whose two hex digits
                                    // after "0x" equal the high byte wins, e.g. key "0xB310"
                                    // matches word 0xB3A5.
                                    foreach (var key in rfxDoc.EcgBlock_dataSubAnn.Keys)
                                    {
                                        SubAnnInfo = new GenericSubAnn_SubInfo();
                                        if (key.Substring(2, 2) == PacketHexValue)
                                        {
                                            record = rfxDoc.EcgBlock_dataSubAnn[key];
                                            // As in revision 4, a definition under the record's
                                            // name takes precedence over one under the first mask
                                            // name.
                                            if (rfxDoc.DataDefinations.ContainsKey(record.MaskName[0]))
                                            {
                                                fieldMapping = rfxDoc.DataDefinations[record.MaskName[0]];
                                            }
                                            if (record.Name != null && rfxDoc.DataDefinations.ContainsKey(record.Name))
                                            {
                                                fieldMapping = rfxDoc.DataDefinations[record.Name];
                                            }
                                            FirstMaskValue = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(record.MaskValue[0].Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            if (record.MaskName.Count > 1)
                                            {
                                                SecondMaskValue = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(record.MaskValue[1].Substring(2), System.Globalization.NumberStyles.HexNumber));


                                            }

                                            if (fieldMapping != null)
                                            {
                                                // Builds "M0:enumA   M1:enumB" from matching enum
                                                // values; a second value of 0 never matches.
                                                foreach (DataDefEnum denum in fieldMapping.DefEnums.Values)
                                                {

                                                    if (FirstMaskValue == denum.Value)
                                                    {
                                                        DisplayValue = DisplayValue.Insert(0, record.MaskName[0] + ":" + denum.Name);
                                                    }
                                                    if (SecondMaskValue != 0 && SecondMaskValue == denum.Value)
                                                    {
                                                        string value = denum.Name;
                                                        DisplayValue = DisplayValue + "   " + record.MaskName[1] + ":" + value;

                                                    }

                                                }
                                                SubAnnInfo.Name = DisplayValue;
                                                lsSubAnnInfo.Add(SubAnnInfo);

                                                // A "B3" high byte gives a high-voltage state
                                                // record.
                                                if (PacketHexValue == "B3")

                                                {
                                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                    {
                                                        if (record.Name != null)
                                                        {
                                                            stateRecord = new RescueHVStateRecord(beforeEcgTimeStamp / 4, data, record.Name, lsSubAnnInfo);
                                                            beforeEcgTimeStamp = 0;
                                                        }
                                                        else
                                                        {
                                                            stateRecord = new RescueHVStateRecord(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (record.Name != null)
                                                        {
                                                            stateRecord = new RescueHVStateRecord(ecg1.Count, data, record.Name, lsSubAnnInfo);
                                                        }
                                                        else
                                                        {
                                                            stateRecord = new RescueHVStateRecord(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                        }
                                                    }
                                                    events.Add(stateRecord);

                                                }
                                                else
                                                {
                                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                    {

                                                        if (record.Name != null)
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, record.Name, lsSubAnnInfo);
                                                            beforeEcgTimeStamp = 0;
                                                        }
                                                        else
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        if (record.Name != null)
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, record.Name, lsSubAnnInfo);

                                                        }
                                                        else
                                                        {
                                                            subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);

                                                        }

                                                    }
                                                    events.Add(subAnnotation);
                                                }
                                            }
                                            else
                                            {

                                                // Without a definition the name is the record name
                                                // or "MaskName:value".
                                                if (record.Name != null)
                                                {
                                                    DisplayValue = record.Name;
                                                }
                                                else
                                                {
                                                    DisplayValue = record.MaskName[0] + ":" + FirstMaskValue.ToString();
                                                }

                                                SubAnnInfo.Name = DisplayValue;
                                                lsSubAnnInfo.Add(SubAnnInfo);
                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                }

                                                events.Add(subAnnotation);


                                            }
                                            break;
                                        }
                                        else
                                        {
                                            // The raw fallback fires only on a miss at the last
                                            // key, holding "Hex" and the word in hex.
                                            if (key == rfxDoc.EcgBlock_dataSubAnn.Keys.Last())
                                            {

                                                SubAnnInfo.Name = "Hex";
                                                SubAnnInfo.Value = packetTypeAndTimeOffset.ToString("X");
                                                lsSubAnnInfo.Add(SubAnnInfo);

                                                if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                                {
                                                    subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, DisplayValue, lsSubAnnInfo);
                                                    beforeEcgTimeStamp = 0;
                                                }
                                                else
                                                {
                                                    subAnnotation = new RescueSubAnnotation(ecg1.Count, data, DisplayValue, lsSubAnnInfo);
                                                }

                                                events.Add(subAnnotation);

                                            }
                                        }
                                    }

                                }
                                break;

                            // Category 6 holds unframed generic groups: the word itself gives the
                            // type and packet count, and its data words follow directly.
                            case 6:
                                //H6-->XCHANGE_B1_BYTE_VALUES
                                ResFormatGenericSubAnn GenericrfxData = rfxDoc.EcggenericSubAnn;
                                // Masks come from the format's Header entry and may carry a "0x"
                                // prefix in either case, stripped below.
                                string HexmaskType_msk = GenericrfxData.Header.HexType_msk;
                                string HexmaskNum_pckt_msk = GenericrfxData.Header.HexNum_pckt_msk;
                                List<GenericSubAnn_SubInfo> lSGenericData = new List<GenericSubAnn_SubInfo>();
                                if (HexmaskType_msk.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                    HexmaskType_msk = HexmaskType_msk.Substring(2);

                                if (HexmaskNum_pckt_msk.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                    HexmaskNum_pckt_msk = HexmaskNum_pckt_msk.Substring(2);
                                var datatype = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(HexmaskType_msk, System.Globalization.NumberStyles.HexNumber));
                                var datapackets = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(HexmaskNum_pckt_msk, System.Globalization.NumberStyles.HexNumber));

                                // An unknown type becomes a raw hex event; the data words are then
                                // read as ordinary packets.
                                if (GenericrfxData.DataTypes.ContainsKey(datatype))
                                {
                                    var entry = GenericrfxData.DataTypes[datatype];

                                    //Check if whether the # of packets is equal to the pkt_num in the xml
                                    if (datapackets.Equals(entry.Packets.Count))

                                    {

                                        int packetOffset = 0;
                                        //  gsa_Type = 2   “EVENTS PRIOR TO ECG RECORDING”;
                                        if (datatype == 2)//Events_Before_Ecg
                                        {
                                            // Type 2: two data words joined as (first << shift of
                                            // second mask) | second, stored as the pending pre-ECG
                                            // time.
                                            GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }

                                            // reading the next time stamp packet to get the offset to ecg1 before H2 occurred.
                                            int Epochoffset1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffset2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            int MaskoffSet2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                            packetOffset = (Epochoffset1 << MaskoffSet2) | Epochoffset2;
                                            beforeEcgTimeStamp = packetOffset + dataminusFivems;
                                            gsaData.Name = "Event Before ECG Time Stamp";
                                            gsaData.OffSet = packetOffset + dataminusFivems;
                                            lSGenericData.Add(gsaData);

                                            events.Add(new RescueTimeStampRecord((packetOffset + dataminusFivems) / 4, data, "Event Before ECG(TS)", lSGenericData));
                                            // No footer to skip in this revision, so the next word
                                            // follows at once.
                                            break;

                                        }
                                        if (datatype == 10)//ECG TIMESTAMP
                                        {
                                            GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffsetecg1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffsetecg2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            int MaskOffset2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffsetecg3 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            int MaskOffset3 = Utility.FindMaskDigits(int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                            // ECG start joined from three words with the same
                                            // shifts as in revision 4.
                                            packetOffset = (Epochoffsetecg2 << MaskOffset3) | Epochoffsetecg3 | (Epochoffsetecg1 << (MaskOffset3 + MaskOffset2));
                                            gsaData.Name = "ECG START";
                                            gsaData.OffSet = packetOffset + dataminusFivems;
                                            lSGenericData.Add(gsaData);
                                            //Check for Max ECG1 sample set
                                            if ((packetOffset + dataminusFivems) > MAX_TIME_DIFF_ONE_RESCUE)
                                            {
                                                // Beyond 90 minutes, ECG counts as started with no
                                                // event and no padding.
                                                ecgStartFound = true;
                                                Logger.Instance.LogString("Timestamps differ by more than 90 minutes for a given rescue.  Skipping samples.");
                                            }
                                            else
                                            {
                                                events.Add(new RescueTimeStampRecord((packetOffset + dataminusFivems) / 4, data, "ECG START ", lSGenericData));

                                                ecgStartFound = true;
                                                //samples-4msec either packet before ECG1_START
                                                for (int i = 0; i < (packetOffset + dataminusFivems - timeStamp) / 4; i++)
                                                {
                                                    // Only ecg1 is padded with -1 here, up to (start -
                                                    // timeStamp) / 4 samples.
                                                    ecg1.Add(-1);
                                                }
                                            }
                                            break;
                                        }
                                        if (datatype == 12)//TIMESTAMP_CHANGE
                                        {
                                            GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffset1 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[0].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffset2 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            int MaskOffset2 = Utility.FindMaskDigits(int.Parse(entry.Packets[1].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            int Epochoffset3 = Utility.ApplyMask(packetTypeAndTimeOffset, int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                            int MaskOffset3 = Utility.FindMaskDigits(int.Parse(entry.Packets[2].MaskNameValue[0].MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber));

                                            // Epoch seconds; the first value becomes the origin,
                                            // and later ones set dataminusFivems to the ms
                                            // difference.
                                            timeStamp = (Epochoffset2 << MaskOffset3) | Epochoffset3 | (Epochoffset1 << (MaskOffset3 + MaskOffset2));
                                            gsaData.Name = "EPOCH SECONDS";
                                            gsaData.OffSet = timeStamp;
                                            lSGenericData.Add(gsaData);
                                            //convert it to msecs
                                            if (LastEpochSec == 0)
                                            {
                                                LastEpochSec = timeStamp;
                                            }
                                            long dataminus = (timeStamp - LastEpochSec) * 1000;
                                            // int.Parse throws OverflowException if the ms
                                            // difference exceeds the int range.
                                            dataminusFivems = int.Parse(dataminus.ToString());
                                            events.Add(new RescueTimeStampRecord(dataminusFivems / 4, data, "EPOCH SECONDS ", lSGenericData));
                                            
                                            break;
                                        }


                                        // Types 1, 3, 8, 5, 6 and 7/9 decode as in the revision-4
                                        // reader, without a footer skip.
                                        if (datatype == 1) //DCHS_VOLTAGE
                                        {
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                MskNameValue mnvrecord = packet.MaskNameValue[0];

                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue) * Convert.ToDecimal(mnvrecord.MultValue, System.Globalization.CultureInfo.InvariantCulture);
                                                gsaData.Name = mnvrecord.MaskName;
                                                gsaData.Value = finalvalue.ToString();
                                                lSGenericData.Add(gsaData);

                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                events.Add(new RescueCapVoltsBatteryPcktRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                            }
                                            else
                                            {
                                                events.Add(new RescueCapVoltsBatteryPcktRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                            }
                                            break;

                                        }
                                        else if (datatype == 3) //POWERUP_VOLTAGE
                                        {
                                            //2 packets for this
                                            var nHighValue = 0;
                                            var nLowvalue = 0;
                                            var nCombinedvalue = 0;
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                {

                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                    //Higher Bytes
                                                    if (mnvrecord.MaskName.Contains("Higher"))
                                                    {
                                                        nHighValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    }
                                                    else if (mnvrecord.MaskName.Contains("Lower"))
                                                    {
                                                        nLowvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        int getoffset = Utility.FindMaskDigits(maskvalue);
                                                        nCombinedvalue = (nHighValue << getoffset) | (nLowvalue);
                                                        gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                        gsaData.Value = nCombinedvalue.ToString(); ;
                                                        lSGenericData.Add(gsaData);
                                                        break;
                                                    }

                                                }
                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                events.Add(new RescueChangeBatteryVoltRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                            }
                                            else
                                            {
                                                events.Add(new RescueChangeBatteryVoltRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                            }
                                            break;
                                        }
                                        else if (datatype == 8)//CPR_IMPEDANCE
                                        {
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                gsaData.Name = mnvrecord.MaskName;
                                                gsaData.Value = finalvalue.ToString();
                                                lSGenericData.Add(gsaData);

                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                events.Add(new RescueChangeImpedanceRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                            }
                                            else
                                            {
                                                events.Add(new RescueChangeImpedanceRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                            }
                                            break;
                                        }
                                        else if (datatype == 5)//QRS_DETECION
                                        {

                                            var nHighValue = 0;
                                            var nLowvalue = 0;
                                            var nCombinedvalue = 0;
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                                {

                                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                    //maskvalue
                                                    int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                    //Higher Bytes
                                                    if (mnvrecord.MaskName.Contains("Higher"))
                                                    {
                                                        nHighValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    }
                                                    else if (mnvrecord.MaskName.Contains("Lower"))
                                                    {
                                                        nLowvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                        int getoffset = Utility.FindMaskDigits(maskvalue);
                                                        nCombinedvalue = (nHighValue << getoffset) | (nLowvalue);
                                                        gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                        gsaData.Value = nCombinedvalue.ToString(); ;
                                                        lSGenericData.Add(gsaData);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        gsaData.Name = mnvrecord.MaskName + ":";
                                                        int finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);

                                                        if (rfxDoc.DataDefinations.ContainsKey(mnvrecord.MaskName))
                                                        {
                                                            DataDefinition rfvalue = rfxDoc.DataDefinations[mnvrecord.MaskName];
                                                            gsaData.Value = rfvalue.DefEnums[finalvalue].Name.ToString();
                                                        }
                                                        else
                                                        {
                                                            gsaData.Value = finalvalue.ToString();
                                                        }
                                                        lSGenericData.Add(gsaData);
                                                    }


                                                }
                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                events.Add(new RescueQRSDetectionRecord_New(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));

                                            }
                                            else
                                            {
                                                events.Add(new RescueQRSDetectionRecord_New(ecg1.Count, data, entry.TypeName, lSGenericData));
                                            }
                                            break;

                                        }

                                        else if (datatype == 6)//PROMPT_STARTED
                                        {
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                gsaData.Name = mnvrecord.MaskName;
                                                gsaData.Value = finalvalue.ToString();
                                                lSGenericData.Add(gsaData);

                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                if (entry.TypeName == null)
                                                {
                                                    events.Add(new RescuePromptStartedRecord(beforeEcgTimeStamp / 4, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                }
                                                else
                                                {
                                                    events.Add(new RescuePromptStartedRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));
                                                }
                                            }
                                            else
                                            {
                                                if (entry.TypeName == null)
                                                {
                                                    events.Add(new RescuePromptStartedRecord(ecg1.Count, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                }
                                                else
                                                {
                                                    events.Add(new RescuePromptStartedRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                            }
                                            break;
                                        }
                                        else if (datatype == 7 || datatype == 9)//VOICE PROMPT Done
                                        {
                                            foreach (GenericSubAnnPacket packet in entry.Packets)
                                            {
                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                MskNameValue mnvrecord = packet.MaskNameValue[0];
                                                packetTypeAndTimeOffset = br.ReadUInt16();
                                                if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                                {
                                                    break;
                                                }
                                                int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);
                                                decimal finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                gsaData.Name = mnvrecord.MaskName;
                                                gsaData.Value = finalvalue.ToString();
                                                lSGenericData.Add(gsaData);

                                            }
                                            if (_breakRescueRead)
                                            {
                                                break;
                                            }
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                if (entry.TypeName == null)
                                                {
                                                    events.Add(new RescuePromptsDoneRecord(beforeEcgTimeStamp / 4, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                }
                                                else
                                                {
                                                    events.Add(new RescuePromptsDoneRecord(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData));
                                                }
                                            }
                                            else
                                            {
                                                if (entry.TypeName == null)
                                                {
                                                    events.Add(new RescuePromptsDoneRecord(ecg1.Count, data, entry.Packets[0].MaskNameValue[0].MaskName, lSGenericData));
                                                }
                                                else
                                                {
                                                    events.Add(new RescuePromptsDoneRecord(ecg1.Count, data, entry.TypeName, lSGenericData));
                                                }
                                            }
                                            break;
                                        }

                                        //Others

                                        var nHighvalue = 0;
                                        var nLowValue = 0;
                                        var nCombinedValue = 0;
                                        foreach (GenericSubAnnPacket packet in entry.Packets)
                                        {
                                            packetTypeAndTimeOffset = br.ReadUInt16();
                                            if (!Chk_FirstBit(packetTypeAndTimeOffset))
                                            {
                                                break;
                                            }
                                            foreach (MskNameValue mnvrecord in packet.MaskNameValue)
                                            {

                                                GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                                //maskvalue
                                                int maskvalue = int.Parse(mnvrecord.MaskValue.Substring(2), System.Globalization.NumberStyles.HexNumber);

                                                //Higher Bytes
                                                if (mnvrecord.MaskName.Contains("Higher"))
                                                {
                                                    nHighvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                }
                                                else if (mnvrecord.MaskName.Contains("Lower"))
                                                {
                                                    nLowValue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    int getoffset = Utility.FindMaskDigits(maskvalue);
                                                    nCombinedValue = (nHighvalue << getoffset) | (nLowValue);
                                                    gsaData.Name = mnvrecord.MaskName.Replace("Lower", ":");
                                                    gsaData.Value = nCombinedValue.ToString(); ;
                                                    lSGenericData.Add(gsaData);
                                                    break;
                                                }
                                                else
                                                {
                                                    gsaData.Name = mnvrecord.MaskName + ":";
                                                    int finalvalue = Utility.ApplyMask(packetTypeAndTimeOffset, maskvalue);
                                                    gsaData.Value = finalvalue.ToString();
                                                    lSGenericData.Add(gsaData);
                                                }


                                            }
                                        }
                                        if (_breakRescueRead)
                                        {
                                            break;
                                        }

                                        // Other defined types become plain sub-annotations named
                                        // after the type, or after the first entry when the type
                                        // has no name; that path needs at least one entry.
                                        if (entry.TypeName != null)
                                        {
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, entry.TypeName, lSGenericData);
                                                beforeEcgTimeStamp = 0;
                                            }
                                            else
                                            {
                                                subAnnotation = new RescueSubAnnotation(ecg1.Count, data, entry.TypeName, lSGenericData);
                                            }

                                        }
                                        else
                                        {
                                            if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                            {
                                                subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, lSGenericData.First().Name, lSGenericData);
                                                beforeEcgTimeStamp = 0;
                                            }
                                            else
                                            {
                                                subAnnotation = new RescueSubAnnotation(ecg1.Count, data, lSGenericData.First().Name, lSGenericData);
                                            }
                                        }

                                        events.Add(subAnnotation);


                                    }


                                }
                                else
                                {
                                    // Unknown types give a "HexValue :" event with the type word
                                    // in hex.
                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                    List<GenericSubAnn_SubInfo> lsSubAnnInfo1 = new List<GenericSubAnn_SubInfo>();
                                    string packetdata = "HexValue :" + packetTypeAndTimeOffset.ToString("X");
                                    gsaData.Name = packetdata;
                                    lsSubAnnInfo1.Add(gsaData);
                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                    {
                                        subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, packetdata, lsSubAnnInfo1);
                                    }
                                    else
                                    {
                                        subAnnotation = new RescueSubAnnotation(ecg1.Count, data, packetdata, lsSubAnnInfo1);
                                    }
                                    events.Add(subAnnotation);
                                }

                                break;


                            // Category 7 words and any other unhandled category become raw hex
                            // events.
                            default:
                                {
                                    GenericSubAnn_SubInfo gsaData = new GenericSubAnn_SubInfo();
                                    List<GenericSubAnn_SubInfo> lsSubAnnInfo1 = new List<GenericSubAnn_SubInfo>();
                                    string packetdata = "HexValue :" + packetTypeAndTimeOffset.ToString("X");
                                    gsaData.Name = packetdata;
                                    lsSubAnnInfo1.Add(gsaData);
                                    if (!ecgStartFound && beforeEcgTimeStamp != 0)
                                    {
                                        subAnnotation = new RescueSubAnnotation(beforeEcgTimeStamp / 4, data, packetdata, lsSubAnnInfo1);
                                    }
                                    else
                                    {
                                        subAnnotation = new RescueSubAnnotation(ecg1.Count, data, packetdata, lsSubAnnInfo1);
                                    }
                                    events.Add(subAnnotation);
                                }
                                break;

                        }
                    }
                    // Once set, the rescue is marked as read with errors and pass one ends.
                    if (_breakRescueRead)
                    {
                        data.RescueReadError = true;
                        BreakRescueRead();
                        break;
                    }
                }
                catch (EndOfStreamException e)
                {
                    Logger.Instance.LogString("EndOfStreamException while reading data from rescue " + rescue_path);
                    Logger.Instance.LogString(e.ToString());
                }
                // A read that lands exactly on the stream end wraps to offset 0 and continues up
                // to rescue_end.
                if (ms.Position == filesize)
                {
                    ms.Position = 0;
                    EndOfData = rescue_end;
                }
            }

            ecgData.SamplesPerSecond = 250;
            ecgData.MVPerValue = 0.003076172f; // peak to peak is 12 mv. 12/3902=0.003076172
            ecgData.GPerValue = .003076172f;
            ecgData.ZeroPointOffset = -2048;

            puckData.SamplesPerSecond = 250;
            puckData.ZeroPointOffset = -2048;
            // Done reading the general format data

            // Hand the ECG data off to the rescue
            ecgData.Data2 = ecg1.ToArray();
            puckData.Data2 = ecg2.ToArray();

            // Read the annotations
            StringBuilder s = new StringBuilder();
            List<string> term = new List<string>();
            string annType = "";
            int counter1 = 0, counter2 = 0;
            long annstartpos;
            try
            {
                ms.Position = 0;

                List<RescueMetaData> lsTimeOffsets = events.Where(x => (x.GetType() == typeof(RescueTimeStampRecord)) && x.GsaSubInfoList.First().Name == "EPOCH SECONDS").ToList();
                List<int> lsTimeOffsetsValues = new List<int>();
                foreach (RescueMetaData record in lsTimeOffsets)
                {
                    lsTimeOffsetsValues.Add(record.DataOffset);
                }
                // A negative ECG start makes the annotation pass run to the stream end.
                if (ecg_data_start >= 0)
                {
                    annstartpos = ecg_data_start;
                }
                else
                {
                    annstartpos = filesize;
                }
                while (ms.Position < annstartpos)
                {

                    if (_breakRescueRead)
                    {
                        break;
                    }
                    
                    long tempPos = ms.Position;
                    int annmainbytestart = int.Parse(tempPos.ToString());
                    byte Annid = br.ReadByte();
                    if (rfxDoc.Annotations.ContainsKey((int)Annid))
                    {
                        ResFormatAnn Ann = rfxDoc.Annotations[(int)Annid];
                        foreach (ResFormatAnnField fields in Ann.AnnFields.Values)
                        {
                            if (fields.AnnFldName != "Type")
                            {
                                ms.Position = annmainbytestart + fields.AnnFldOffset;
                                // Builds "Name: value" with a space after the colon, as opposed to
                                // the revision-4 reader.
                                s.AppendFormat("{0}: ", fields.AnnFldName);
                                if (fields.AnnFldType == "u8")
                                {
                                    int counter2b = br.ReadByte();
                                    s.AppendFormat("{0}", counter2b);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "u16")
                                {
                                    ushort counter2u = br.ReadUInt16();
                                    s.AppendFormat("{0}", counter2u);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "u32")
                                {
                                    uint counter2xu = br.ReadUInt32();
                                    s.AppendFormat("{0}", counter2xu);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "chararray")
                                {
                                    byte[] counter2ch = new byte[int.Parse(fields.AnnFldSize)];
                                    counter2ch = br.ReadBytes(int.Parse(fields.AnnFldSize));
                                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

                                    annType = enc.GetString(counter2ch);
                                    s.AppendFormat("{0}", annType.Trim());
                                    s.AppendLine(" ");
                                    annType = null;
                                }
                                else if (fields.AnnFldType == "s16")
                                {
                                    sbyte counter2s16 = br.ReadSByte();
                                    s.AppendFormat("{0}", counter2s16);
                                    s.AppendLine(" ");
                                }
                                else if (fields.AnnFldType == "s32")
                                {
                                    int counter2so = br.ReadInt32();
                                    s.AppendFormat("{0}", counter2so);
                                    s.AppendLine(" ");
                                }
                                s.Replace('\n', ' ');
                                s.Replace('\r', ' ');
                                s.Replace('\0', ' ');
                                term.Add(s.ToString().Trim());
                                s.Remove(0, s.Length);
                                s = new StringBuilder();
                            }
                        }
                        // Stops after as many blocks as there are distinct marker types.
                        if (counter1 >= annotations.Count)
                        {
                            break;
                        }
                        if (annIndexList.Count > 0)
                        {
                            RescueAnnotation a = annotations[annIndexList[counter1]];
                            counter1++;
                            GenericSubAnn_SubInfo gsa = new GenericSubAnn_SubInfo();
                            List<GenericSubAnn_SubInfo> l1 = new List<GenericSubAnn_SubInfo>();
                            gsa.Name = Ann.AnnName;
                            gsa.OffSet = a.DataOffset;
                            l1.Add(gsa);
                            foreach (string term1 in term)
                            {
                                gsa = new GenericSubAnn_SubInfo();
                                // Each term is stored whole as a name, e.g. "Count: 5", with no
                                // separate value.
                                gsa.Name = term1.ToString();
                                l1.Add(gsa);
                            }
                            RescueAnnotationRecord annRecord = new RescueAnnotationRecord(a.DataOffset, data, Ann.AnnName, l1);
                            events.Add(annRecord);
                            term = new List<string>();

                        }

                    }
                    // Aligns to the next 64-byte boundary as in revision 4, e.g. 150 moves to 192.
                    int remBytes = 0;
                    if (ms.Position > 64)
                    {
                        remBytes = Convert.ToInt32(ms.Position) % 64;

                        if (remBytes != 0)
                        {
                            ms.Position += 64 - remBytes;

                        }
                    }
                    else
                    {
                        ms.Position += 64 - ms.Position;
                    }
                    // Reaching the stream end wraps to 0 and limits the pass to ecg_data_start.
                    if (ms.Position == filesize)
                    {
                        ms.Position = 0;
                        annstartpos = ecg_data_start;
                    }
                }
                List<string> arguments = new List<string>();
                List<RescueMetaData> Bind = events.Where(c => (c.GetType() == typeof(RescueAnnotationRecord) && c.LocalizedName == "Config")).ToList();
                Dictionary<int, List<string>> dicValues2 = new Dictionary<int, List<string>>();
                foreach (int offset in lsTimeOffsetsValues)
                {
                    foreach (RescueAnnotationRecord res in Bind)
                    {
                        // Groups Config records by epoch period as in revision 4. The values come
                        // from the fifth entry's stored text: its first 12 characters are dropped
                        // and the rest is split on spaces.
                        if (offset == lsTimeOffsetsValues.Last() && res.DataOffset > lsTimeOffsetsValues.Last())
                        {
                            string[] test1 = res.GsaSubInfoList[4].Name.Remove(0, 12).Split(' ');
                            arguments.AddRange(test1.ToList<string>());
                        }

                        else if ((offset != lsTimeOffsetsValues.Last()) && (res.DataOffset > lsTimeOffsetsValues[counter2] && (res.DataOffset < lsTimeOffsetsValues[counter2 + 1])))
                        {
                            string[] test1 = res.GsaSubInfoList[4].Name.Remove(0, 12).Split(' ');
                            arguments.AddRange(test1.ToList<string>());
                        }
                    }

                    counter2++;
                    // Stored under keys 1, 2, 3 in epoch order.
                    dicValues2.Add(counter2, arguments);

                    arguments = new List<string>();
                }
                counter2 = 0;

                data.ConfigData = new AEDConfigurationData();
                foreach (List<string> ConfigParameters in dicValues2.Values)
                {
                    // The first group whose count matches the key list becomes the snapshot.
                    if (ConfigParameters.Count == Globals.ConfigKeysList.Count)
                    {
                        AEDConfigurationData newData = DataConverter.GenerateEmptyConfig();
                        SnapshotConfigData(newData, ConfigParameters);
                        data.ConfigData = newData;
                        data.SnapShotDataError = false;
                        DataConverter.ValidateAedConfigData(ref data.ConfigData);
                        int UTCOffset;
                        // The offset is read from the raw value at index 39 of the list, not from
                        // the converted field; text that does not parse gives 0.
                        Int32.TryParse(ConfigParameters[39], out UTCOffset);
                        data.SnapShotUTCOffset = UTCOffset;
                        break;
                    }

                    else
                    {

                        // A later full group clears the flag again.
                        data.SnapShotDataError = true;
                    }


                }

            }
            catch (EndOfStreamException)
            { }


            // Events from both passes, ECG and puck data are stored on the rescue even when a pass
            // ended early.
            data.Events = events;
            data.ECGData = ecgData;
            data.PuckData = puckData;

            data.ExtendedData = new ExtendedData();
        }

        #endregion Reading, old code



    }
}
