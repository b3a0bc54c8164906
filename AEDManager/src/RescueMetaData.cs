/*
 * Defines the events placed along a rescue recording. A base record marks a sample position in its
 * parent's ECG data and turns that position into elapsed time, and each kind of annotation has its
 * own subclass. Most subclasses carry only a type string, an optional list of named sub-values and
 * a display name. Others hold fixed device fields that are filled by assignment. The biphasic
 * record can also be built from a generic record by matching sub-value names. It can then derive
 * an energy and an impedance value from its phase voltages and its phase-one time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read each listed subclass wherever a RescueMetaData
    /// is declared, marking the concrete type with an xsi:type attribute. A subclass that is not
    /// listed cannot be serialized through a base-typed reference.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(RescueChangeImpedanceRecord))]
    [XmlInclude(typeof(RescueAnnotationAnalyze))]
    [XmlInclude(typeof(RescueAnnotationBiphasic))]
    [XmlInclude(typeof(RescueAnnotationConfig))]
    [XmlInclude(typeof(RescueAnnotationCPR))]
    [XmlInclude(typeof(RescueAnnotationUser))]
    [XmlInclude(typeof(RescueAnnotationUserDefined))]
    [XmlInclude(typeof(RescueQRSDetectionRecord_New))]
    [XmlInclude(typeof(RescueRhythmRecord))]
    [XmlInclude(typeof(RescueSubAnnotation))]
    [XmlInclude(typeof(RescueAnnotationDiagnosticVoicePrompt))]
    [XmlInclude(typeof(RescueAnnotationRhythmChanged))]
    [XmlInclude(typeof(RescuePacePulseDetectRecord))]
    [XmlInclude(typeof(RescueChangeBatteryVoltRecord))]
    [XmlInclude(typeof(RescueCapVoltsBatteryPcktRecord))]
    [XmlInclude(typeof(RescuePromptStartedRecord))]
    [XmlInclude(typeof(RescuePromptsDoneRecord))]
    [XmlInclude(typeof(RescueHVStateRecord))]
    [XmlInclude(typeof(RescueOthersRecord))]
    [XmlInclude(typeof(RescueAnnotationRecord))]
    [XmlInclude(typeof(RescueTimeStampRecord))]
    [XmlInclude(typeof(RescuePadsStatusRecord))]
    public class RescueMetaData
    {
        /// <summary>
        /// Back-reference to the owning rescue data, which is not written to XML. After
        /// deserialization it stays null until it is assigned, and ElapsedTime then reads zero.
        /// </summary>
        [XmlIgnore]
        public AEDRescueData Parent;

        /// <summary>
        /// Named sub-values for generic annotations. The list stays null when the parameterless or
        /// two-argument constructor is used, and the RescueAnnotationBiphasic converting
        /// constructor reads it.
        /// </summary>
        public List<GenericSubAnn_SubInfo> GsaSubInfoList { get; set; }
      
        /// <summary>
        /// Sample index into the parent's ECG data; ElapsedTime divides it by the sample rate to
        /// get a time.
        /// </summary>
        public int DataOffset { get; set; }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer. Parent stays null afterwards.
        /// </summary>
        public RescueMetaData() { }

        public RescueMetaData(int sample, AEDRescueData parent)
        {
            DataOffset = sample;
            Parent = parent;
        }

        public RescueMetaData(int sample, AEDRescueData parent, List<GenericSubAnn_SubInfo> gsaSubInfoList)
        {
            DataOffset = sample;
            Parent = parent;
            GsaSubInfoList = gsaSubInfoList;
        }

        //records total elapsed time in data to this event
        [XmlIgnore]
        public TimeSpan ElapsedTime
        {
            // Divides in double, so the fraction survives: offset 625 at 250 samples per second
            // gives 2.5 seconds. Without a parent or its ECG data the result is zero rather than
            // an error.
            get
            {
                if (Parent != null && Parent.ECGData != null)
                {
                    return TimeSpan.FromSeconds((double)DataOffset / Parent.ECGData.SamplesPerSecond);
                }
                else
                {
                    return TimeSpan.FromSeconds(0);
                }
            }
            // Requires Parent and Parent.ECGData to be set, because this uses them without a null
            // check. The product is truncated toward zero: 2.01 seconds at 250 per second is
            // 502.5, stored as 502.
            set
            {
                DataOffset = (int)(value.TotalSeconds * Parent.ECGData.SamplesPerSecond);
            }
        }

        [XmlIgnore]
        public virtual String LocalizedName
        {
            get
            {
                // Returns the namespace-qualified type name, such as
                // AEDManager.RescueAnnotationAnalyze. The analyze, biphasic, CPR, configuration
                // and rhythm-changed records do not override this, so they display that name.
                return GetType().ToString();
            }
        }
    }

    /// <summary>
    /// Keeps its kind in RhythmType and has no constructor that takes a sub-value list.
    /// </summary>
    [Serializable]
    public class RescueRhythmRecord : RescueMetaData
    {
        public String RhythmType;

        public RescueRhythmRecord() { }
        public RescueRhythmRecord(int dataOffset, AEDRescueData parent,
            String rhythmType)
            : base(dataOffset, parent)
        {
            RhythmType = rhythmType;
        }

        public override String LocalizedName
        {
            get
            {
                // String concatenation treats a null RhythmType as empty, which gives "Rhythm ".
                return "Rhythm " + this.RhythmType;
            }
        }
    }


    /// <summary>
    /// One constructor passes the sub-value list to the base, and the other leaves GsaSubInfoList
    /// null; the records below follow the same pattern.
    /// </summary>
    [Serializable]
    public class RescueQRSDetectionRecord_New : RescueMetaData
    {
        public String AnnotationType;

        public RescueQRSDetectionRecord_New()
        { }

        public RescueQRSDetectionRecord_New(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueQRSDetectionRecord_New(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                // AnnotationType must be set before this is read. The parameterless constructor
                // leaves it null, and calling ToString on null throws NullReferenceException.
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// Keeps its type as plain text, so two records with the same AnnotationType show the same
    /// display name whatever their offsets.
    /// </summary>
    [Serializable]
    public class RescuePadsStatusRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescuePadsStatusRecord()
        { }

        public RescuePadsStatusRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescuePadsStatusRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// The three-argument constructor leaves GsaSubInfoList null, so a record built that way cannot
    /// feed the biphasic converting constructor.
    /// </summary>
    [Serializable]
    public class RescueCapVoltsBatteryPcktRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueCapVoltsBatteryPcktRecord()
        { }

        public RescueCapVoltsBatteryPcktRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueCapVoltsBatteryPcktRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// XmlSerializer writes AnnotationType, DataOffset and GsaSubInfoList for this record, and
    /// skips Parent and the display name.
    /// </summary>
    [Serializable]
    public class RescueHVStateRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueHVStateRecord()
        { }

        public RescueHVStateRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueHVStateRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// The caller supplies a sample index rather than a time, and ElapsedTime derives the time from
    /// it.
    /// </summary>
    [Serializable]
    public class RescuePromptStartedRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescuePromptStartedRecord()
        { }

        public RescuePromptStartedRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescuePromptStartedRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// The display name is AnnotationType itself, so the text shown is exactly what was passed in
    /// or read from XML, with no localization lookup.
    /// </summary>
    [Serializable]
    public class RescuePromptsDoneRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescuePromptsDoneRecord()
        { }

        public RescuePromptsDoneRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescuePromptsDoneRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }


    /// <summary>
    /// The four-argument constructor keeps a reference to the list it is given, so later changes to
    /// that list show up in this record.
    /// </summary>
    [Serializable]
    public class RescuePacePulseDetectRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescuePacePulseDetectRecord()
        { }

        public RescuePacePulseDetectRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescuePacePulseDetectRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }


    /// <summary>
    /// XmlSerializer uses the parameterless constructor and then fills AnnotationType, DataOffset
    /// and GsaSubInfoList from the XML.
    /// </summary>
    [Serializable]
    public class RescueChangeBatteryVoltRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueChangeBatteryVoltRecord()
        { }

        public RescueChangeBatteryVoltRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueChangeBatteryVoltRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// The type string and sub-values are stored exactly as the caller passes them, with no parsing
    /// or validation here.
    /// </summary>
    [Serializable]
    public class RescueAnnotationRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueAnnotationRecord()
        { }

        public RescueAnnotationRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueAnnotationRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// Stores the type string and sub-values without interpreting them; of the classes here, only
    /// RescueAnnotationBiphasic reads sub-value names.
    /// </summary>
    [Serializable]
    public class RescueChangeImpedanceRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueChangeImpedanceRecord()
        { }

        public RescueChangeImpedanceRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueChangeImpedanceRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// ElapsedTime for this record comes from DataOffset and the parent's sample rate, not from
    /// AnnotationType or the sub-values.
    /// </summary>
    [Serializable]
    public class RescueTimeStampRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueTimeStampRecord()
        { }

        public RescueTimeStampRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueTimeStampRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    /// <summary>
    /// Behaves like the other AnnotationType records: type text, optional sub-values, and
    /// AnnotationType as its display name.
    /// </summary>
    [Serializable]
    public class RescueOthersRecord : RescueMetaData
    {
        public String AnnotationType;

        public RescueOthersRecord()
        { }

        public RescueOthersRecord(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueOthersRecord(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }

    //User Event
    [Serializable]
    public class RescueAnnotationUser : RescueMetaData
    {
        /// <summary>
        /// The display name comes from Name, not from Description, so a user record with a null
        /// Name shows nothing.
        /// </summary>
        public String Description;
        public String Name;

        public RescueAnnotationUser() { }
        public RescueAnnotationUser(int dataOffset, AEDRescueData parent, String description, String name)
            : base(dataOffset, parent)
        {
            Description = description;
            Name = name;
        }
        public override String LocalizedName
        {
            get
            {
                return Name;
            }
        }
    }


    /// <summary>
    /// Every field is public, so XmlSerializer writes it. The constructor sets only the position
    /// and parent, and the other fields are filled by assignment.
    /// </summary>
    [Serializable]
    public class RescueAnnotationAnalyze : RescueMetaData
    {
        public AnalysisEndReason End_Reason;
        public UInt16 Rhythmx_Error;
        public UInt32 Start_Offset;
        public UInt32 End_Offset;
        public UInt32 Timestamp_s;
        public SByte Rhythm_Decision;
        public SByte AnalysisAnn_Ver;

        public RescueAnnotationAnalyze() { }

        public RescueAnnotationAnalyze(int dataOffset, AEDRescueData parent)
            : base(dataOffset, parent)
        {
        }
    }


    /// <summary>
    /// Fields are filled either by assignment or by the converting constructor. GetEnergyImpedance
    /// reads only the Ph1 and Ph2 voltages and Ph1_Time_us.
    /// </summary>
    [Serializable]
    public class RescueAnnotationBiphasic : RescueMetaData
    {
        public Byte End_Reason;
        public Byte Delivery_Sync;
        public Byte LV_start_impedance;
        public UInt32 Start_Charge_Offset;
        public UInt32 End_Charge_Offset;
        public UInt32 Timestamp_s;
        public UInt32 Start_Shock_Offset;
        public UInt32 End_Event;
        public UInt32 Sync_Start;
        public UInt16 Ph1_Start_V;
        public UInt16 Ph1_End_V;
        public UInt16 Ph2_Start_V;
        public UInt16 Ph2_End_V;
        public UInt16 Ph2_Trunc_V;
        public UInt16 Target_Charge_Engergy_J;
        public UInt16 Hv_End_Impedance;
        public UInt16 Ph1_Time_us;
        public UInt16 Ph2_Time_us;
        public UInt16 Ph1_Trunc_V;
        public UInt16 Hv_PreShock_Impedance;
        public UInt16 Interphase_SCR;
        public UInt16 Interphase_IGBT;
        public UInt16 BiphasicAnn_Ver;

        public RescueAnnotationBiphasic() { }

        public RescueAnnotationBiphasic(int dataOffset, AEDRescueData parent)
            : base(dataOffset, parent)
        {
        }



        /// <summary>
        /// Matches each sub-value's Name exactly and case-sensitively against the labels below.
        /// Unknown names are ignored, and a repeated name keeps its last value. DataOffset and
        /// Parent are not copied from evnt, so they keep the defaults from this(). A null
        /// GsaSubInfoList makes the loop throw.
        /// </summary>
        public RescueAnnotationBiphasic(RescueMetaData evnt)
            : this()
        {
            foreach (GenericSubAnn_SubInfo subAnnInfo in evnt.GsaSubInfoList)
            {
                 
                switch (subAnnInfo.Name)
                {
                    case "End Reason":
                        // Convert throws when a value does not fit the field or is not numeric
                        // text, for example 300 for a Byte field, and the whole constructor then
                        // fails.
                        End_Reason = Convert.ToByte(subAnnInfo.Value);
                        break;
                    case "Delivery Sync":
                        Delivery_Sync = Convert.ToByte(subAnnInfo.Value);
                        break;
                    case "LV start impedance":
                        LV_start_impedance = Convert.ToByte(subAnnInfo.Value);
                        break;
                    case "Start Charge Offset":
                        Start_Charge_Offset = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "End Charge Offset":
                        End_Charge_Offset = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "Timestamp ms":
                        Timestamp_s = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "Start Shock Offset":
                        Start_Shock_Offset = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "End Event":
                        End_Event = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "Sync Start":
                        Sync_Start = Convert.ToUInt32(subAnnInfo.Value);
                        break;
                    case "Ph1 Start V":
                        Ph1_Start_V = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph1 End V":
                        Ph1_End_V= Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph2 Start V":
                        Ph2_Start_V = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph2 End V":
                        Ph2_End_V = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Target Charge Energy J":
                        Target_Charge_Engergy_J = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Hv End Impedance":
                        Hv_End_Impedance = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph1 Time us":
                        Ph1_Time_us = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph2 Time us":
                        Ph2_Time_us= Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Ph1 Trunc V":
                        Ph1_Trunc_V = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Hv PreShock Impedance":
                        Hv_PreShock_Impedance = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Interphase SCR":
                        Interphase_SCR = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "Interphase IGBT":
                        Interphase_IGBT = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                    case "BiphasicAnn Ver":
                        BiphasicAnn_Ver = Convert.ToUInt16(subAnnInfo.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when both outputs were computed. A zero Ph1 start voltage, or equal
        /// Ph1 start and end voltages, returns false with energy 0 and impedance -1. A near-zero
        /// denominator in the first two guarded steps returns false with both outputs set to -1.
        /// </summary>
        public bool GetEnergyImpedance(ref int energy, ref int impedance)
        {
            // if first phase start voltage is 0, there is no energy nor impedance
            if (Ph1_Start_V == 0)
            {
                energy = 0;
                impedance = -1;
                return false;
            }

            // if first phase start and end voltages are the same, there is no energy nor impedance
            if (Ph1_End_V == Ph1_Start_V)
            {
                energy = 0;
                impedance = -1;
                return false;
            }

            // lnterm is the natural log of start voltage over end voltage, and it is positive when
            // the voltage falls. With Ph1_Start_V 1000, Ph1_End_V 500 and Ph1_Time_us 6000, lnterm
            // is about 0.693 and lnImpCap is 6000 / 138.6, about 43.3.
            float lnterm = -(float)Math.Log((double)Ph1_End_V / (double)Ph1_Start_V);
            float lnImpCap = Ph1_Time_us / (200.0f * lnterm);
            float cableInductance = 2929.8887f;
            float impedanceCapRatio = cableInductance + 1.0f - lnImpCap;
            // Stops before the division below when its denominator is within 0.01 of zero.
            if (impedanceCapRatio < 0.01 && impedanceCapRatio > -0.01)
            {
                energy = -1;
                impedance = -1;
                return false;
            }

            // In the example, impedanceCapRatio is about 2887.6 and the estimate is about 42.9.
            // The int cast then stores impedance as 42.
            float AEDimpedance = (lnImpCap * cableInductance - cableInductance) / impedanceCapRatio;

            // A negative estimate is clamped to zero. Both multipliers below then become zero, so
            // energy rounds to 0 and the method still returns true.
            if (AEDimpedance < 0.0f) AEDimpedance = 0.0f;


            impedance = (int)AEDimpedance;

            // volts is in V, capacitance is in uF, uF = 10^-6 farads so .0002 = 200 uF
            float firstPhEnergy = CalcEnergy(Ph1_Start_V, Ph1_End_V, 200.0f);
            // Phase two passes 100 as the cap argument where phase one passes 200. In the example,
            // phase one gives 200 * (1000000 - 250000) / 2 / 1000 = 75000.
            float secondPhEnergy = CalcEnergy(Ph2_Start_V, Ph2_End_V, 100.0f);

            float firstPhFunction = (AEDimpedance + cableInductance) * (AEDimpedance * 1.0f + cableInductance * 1.0f + AEDimpedance * cableInductance);
            if (firstPhFunction < 0.01 && firstPhFunction > -0.01)
            {
                energy = -1;
                impedance = -1;
                return false;
            }

            // With an impedance of 42.9 this multiplier is about 0.963, so phase one contributes
            // about 72200.
            float firstPhaseEnergyMultiplier = (cableInductance * cableInductance * AEDimpedance) / firstPhFunction;

            float biphasicInductance = 2313.642f;

            float secondPhFunction = (AEDimpedance + biphasicInductance) * (AEDimpedance * 1.0f + biphasicInductance * 1.0f + AEDimpedance * biphasicInductance);
            if (secondPhFunction < 0.01 && secondPhFunction > -0.01)
            {
                return false;
            }

            float secondPhaseEnergyMultiplier = (biphasicInductance * biphasicInductance * AEDimpedance) / secondPhFunction;

            // Adds both weighted phases, divides by 1000 and rounds half up. With zero phase-two
            // voltages the example gives floor(72.2 + 0.5) = 72.
            energy = (int)Math.Floor((firstPhEnergy * firstPhaseEnergyMultiplier + secondPhEnergy * secondPhaseEnergyMultiplier) / 1000 + 0.5);

            return true;
        }

        /// <summary>
        /// Computes cap times the difference of the squared voltages, halved and divided by 1000.
        /// The result is returned as a magnitude, so the order of vstart and vend does not matter.
        /// The squares are computed in int before the conversion to float.
        /// </summary>
        private float CalcEnergy(int vstart, int vend, float cap)
        {
            float result = cap * (vstart * vstart - vend * vend) / 2.0f / 1000f;

            if (result < 0.0f) result = -result;

            return result;
        }
    }

    /// <summary>
    /// All fields are set by assignment after construction, and the display name falls back to the
    /// full type name.
    /// </summary>
    [Serializable]
    public class RescueAnnotationConfiguration : RescueMetaData
    {
        public Byte Config_Pckt_Num;
        public Byte Num_of_Params;
        public UInt32 Timestamp_s;
        public String Parameters;
        public Byte ConfigAnn_Ver;

        public RescueAnnotationConfiguration() { }

        public RescueAnnotationConfiguration(int dataOffset, AEDRescueData parent)
            : base(dataOffset, parent)
        {
        }
    }

    /// <summary>
    /// Only position and parent come from the constructor. The remaining fields are written and
    /// read by XmlSerializer because they are public.
    /// </summary>
    [Serializable]
    public class RescueAnnotationCPR : RescueMetaData
    {
        public UInt16 Start_Impedance;
        public UInt32 Start_Offset;
        public UInt32 End_Offset;
        public UInt32 Timestamps_s;
        public UInt16 End_Reason;
        public Byte CprAnn_Ver;

        public RescueAnnotationCPR() { }

        public RescueAnnotationCPR(int dataOffset, AEDRescueData parent)
            : base(dataOffset, parent)
        {
        }
    }
   
    /// <summary>
    /// Carries no type string or display override, so lists of events show the full type name for
    /// it.
    /// </summary>
    [Serializable]
    public class RescueAnnotationRhythmChanged : RescueMetaData
    {
        public UInt32 ECG_address_present;
        public UInt16 rate;
        public Byte rhythm_type;
        public Byte promptReason;

        public RescueAnnotationRhythmChanged() { }

        public RescueAnnotationRhythmChanged(int dataOffset, AEDRescueData parent)
            : base(dataOffset, parent)
        {

        }
    }

    /// <summary>
    /// Holds settings and identity strings that are all set by assignment. None of them affect
    /// ElapsedTime, which depends only on DataOffset and Parent.
    /// </summary>
    [Serializable]
    public class RescueAnnotationConfig : RescueMetaData
    {
        public Byte initial_prompt;
        public Byte cpr_prompt_set;
        public Byte selftest_hour;
        public Byte manual_captive;
        public Int16 runtime_config1;
        public Int16 runtime_config2;
        public Byte prompt_sound_level;
        public Int16 vfvt_rate;
        public Int16 svt_rate;
        public Int16 shock2_energy;
        public Byte energy_protocol;
        public Byte max_rescue_shocks;
        public Byte check_convert_enable;
        public Byte dst_enable;
        public Byte electrode_test_enable;
        public Int16 manual_mode_enabled;
        public Byte continue_cpr_prompt;
        public Byte asystole_prompt_enable;
        public Byte cpr_secs;
        public Byte continuous_monitoring_enable;
        public Byte breath_prompt_enable;
        public String prompt_rev;
        public Byte structure_version;
        public String model_number;
        public String serial_number;
        public String fw_rev;

        public RescueAnnotationConfig() { }

        public RescueAnnotationConfig(int dataOffset, AEDRescueData parent) : base(dataOffset, parent)
        { }
    }

    [Serializable]
    public class RescueAnnotationUserDefined : RescueMetaData
    {
        /// <summary>
        /// There is only a parameterless constructor, so DataOffset and Parent must be assigned
        /// after creation. LocalizedName returns Description, which stays null until it is set.
        /// </summary>
        public Byte Hardware_Ver;
        public Byte Firmware_Major_Ver;
        public Byte Firmware_Minor_Ver;
        public String Serial_Num;
        public String Model_Num;
        //Added for adding language info byte fields
        public Byte DefaultLang_Packet_Format_Major_Ver;
        public Byte DefaultLang_Packet_Format_Minor_Ver;
        public Byte DefaultLang_Packet_Format_SubMajor_Ver;
        public Byte DefaultLang_Packet_Format_SubMinor_Ver;
        public Byte DefaultLang_Major_Ver;
        public Byte DefaultLang_Minor_Ver;
        public Byte DefaultLang_SubMajor_Ver;
        public Byte DefaultLang_SubMinor_Ver;
        public Byte AlternateLang_Packet_Format_Major_Ver;
        public Byte AlternateLang_Packet_Format_Minor_Ver;
        public Byte AlternateLang_Packet_Format_SubMajor_Ver;
        public Byte AlternateLang_Packet_Format_SubMinor_Ver;
        public Byte AlternateLang_Major_Ver;
        public Byte AlternateLang_Minor_Ver;
        public Byte AlternateLang_SubMajor_Ver;
        public Byte AlternateLang_SubMinor_Ver;
        public UInt32 Timestamp_s;
        public Byte Device_Info_Ann_Ver;
        public String Description;

        public RescueAnnotationUserDefined() { }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return Description;
            }
        }
    }


    [Serializable]
    public class RescueAnnotationDiagnosticVoicePrompt : RescueMetaData
    {
        public Int32 VoicePromptRef;

        public RescueAnnotationDiagnosticVoicePrompt() { }

        public RescueAnnotationDiagnosticVoicePrompt(int dataOffset, AEDRescueData parent, Int32 voicePromptRef)
            : base(dataOffset, parent)
        {
            VoicePromptRef = voicePromptRef;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                // Joins the localized label, a colon and the numeric reference; reference 12 gives
                // the label followed by ": 12".
                return Localize.LocalMessage("localized_string_Voice_Prompt") + ": " + VoicePromptRef;
            }
        }
    }

    //Generic
    [Serializable]
    public class RescueSubAnnotation : RescueMetaData
    {
        /// <summary>
        /// Holds any type string with its sub-values. RescueAnnotationBiphasic can be built from
        /// this record when its list is present.
        /// </summary>
        public String AnnotationType;

        public RescueSubAnnotation()
        { }

        public RescueSubAnnotation(int dataOffset, AEDRescueData parent, String type, List<GenericSubAnn_SubInfo> gsaSubInfoList)
            : base(dataOffset, parent, gsaSubInfoList)
        {
            AnnotationType = type;
        }

        public RescueSubAnnotation(int dataOffset, AEDRescueData parent, String type)
            : base(dataOffset, parent)
        {
            AnnotationType = type;
        }

        [XmlIgnore]
        public override String LocalizedName
        {
            get
            {
                return AnnotationType.ToString();
            }
        }
    }
}
