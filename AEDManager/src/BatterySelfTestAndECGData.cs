/*
 * Holds battery values looked up by key, a self-test event made of named pass/fail tests, and a
 * block of ECG samples. ECGData keeps its samples either in Data or as bytes in RawData. Data2
 * turns whichever is present into a cached short array, and NumSamples and Length are built on
 * that array. Writing Data2 stores the samples back into RawData and clears the cache, so the next
 * read rebuilds it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AEDManager
{
    /// <summary>
    /// Each property is read-only and fetches its value from the inherited store with a key equal
    /// to its own name. The Double and DateTime getters return nullable values. XmlIgnore keeps
    /// these derived properties out of the XML.
    /// </summary>
    [Serializable]
    public class BatteryInfoData: XMLFieldData
    {
        public BatteryInfoData() 
        {
        
        }

        [XmlIgnore]
        public String BatteryType
        {
            get
            {
                return GetValueString("BatteryType");
            }
        }

        [XmlIgnore]
        public String BatteryStandByDays
        {
            get
            {
                return GetValueString("BatteryStandByDays");
            }
        }

        [XmlIgnore]
        public String MinutesOfOperation
        {
            get
            {
                return GetValueString("MinutesOfOperation");
            }
        }


        [XmlIgnore]
        public String NumberOfShocksCharged
        {
            get
            {
                return GetValueString("NumberOfShocksCharged");
            }
        }

        [XmlIgnore]
        public Nullable<Double> BatteryCapacityRemaining
        {
            get
            {
                return GetValueDouble("BatteryCapacityRemaining");
            }
        }

        [XmlIgnore]
        public Nullable<DateTime> InstallDate
        {
            get
            {
                return GetValueDateTime("InstallDate");
            }
        }
    }

    [Serializable]
    public class ExtraSelfTestData: XMLFieldData
    {
        public ExtraSelfTestData()
        { }
    }


    [Serializable]
    public class SelfTestTest
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild the object before it sets
        /// Name, Result and Data.
        /// </summary>
        public SelfTestTest() { }

        public SelfTestTest(String name, TestResult result, String data)
        {
            Name = name;
            Result = result;
            Data = data;
        }

        public String Name { get; set; }

        public TestResult Result { get; set; }
        public String Data { get; set; }


        /// <summary>
        /// True only for TestResult.Pass; every other result counts as a failure, and the value is
        /// not serialized.
        /// </summary>
        [XmlIgnore]
        public bool Passed
        {
            get { return Result == TestResult.Pass; }
        }
    }


    [Serializable]
    public class SelfTestData : Event
    {
        public SelfTestType Type { get; set; }
        public ExtraSelfTestData ExtraData;
        public List<SelfTestTest> Tests;

        /// <summary>
        /// Stops at the first failing test. An empty Tests list yields true, so a self test with no
        /// recorded tests reads as all passed.
        /// </summary>
        [XmlIgnore]
        public bool AllPassed
        {
            get
            {
                bool passedAll = true;
                foreach (SelfTestTest test in Tests)
                {
                    if (!test.Passed)
                    {
                        passedAll = false;
                        break;
                    }
                }

                return passedAll;
            }
        }

        /// <summary>
        /// Tests starts as an empty list so that AllPassed can iterate without a null check.
        /// </summary>
        public SelfTestData()
        {
            Tests = new List<SelfTestTest>();
        }

        /// <summary>
        /// type must be the exact, case-sensitive name of a SelfTestType member; any other text
        /// makes Enum.Parse throw ArgumentException.
        /// </summary>
        public SelfTestData(String type, DateTime timeStamp)
            : base(timeStamp)
        {
            Type = (SelfTestType)Enum.Parse(typeof(SelfTestType), type);
            Tests = new List<SelfTestTest>();
        }
    }

    //this represents a bundle of ECG data
    [Serializable]
    public class ECGData
    {
        /// <summary>
        /// Used as the integer divisor in Length, so a value of 0 makes Length throw
        /// DivideByZeroException.
        /// </summary>
        public int SamplesPerSecond;
        public int ZeroPointOffset;
        public float MVPerValue;
        public float GPerValue;

        /// <summary>
        /// Data2 checks this sample store first and falls back to RawData only while this is null.
        /// </summary>
        public short[] Data { get; set; }

        /// <summary>
        /// Cache behind Data2. It is filled on the first read and reset to null only by the Data2
        /// setter.
        /// </summary>
        [XmlIgnore]
        private short[] shortData;

        /// <summary>
        /// Returns the cached array itself, so edits made through it show up in later reads. Once
        /// built, the cache is not refreshed from Data or RawData until the setter clears it.
        /// </summary>
        [XmlIgnore]
        public short[] Data2
        {
            get
            {
                if (this.Data != null)
                {
                    if (shortData == null)
                    {
                        shortData = new short[this.Data.Length];
                        if (shortData == null)
                        {
                            Logger.Instance.LogString("M2601. Failed allocating shortData.");
                            MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2601");
                            return null;
                        }

                        try
                        {
                            // BlockCopy counts bytes, and a short is two bytes, so 250 samples
                            // copy 500 bytes.
                            System.Buffer.BlockCopy(this.Data, 0, shortData, 0, this.Data.Length * 2);
                        }
                        catch (Exception e)
                        {
                            Logger.Instance.LogString("M2602. BlockCopy failed: " + e.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2602");
                            return null;
                        }
                    }

                    return shortData;
                }
                else
                {
                    if (shortData == null)
                    {
                        if (this.RawData == null)
                        {
                            Logger.Instance.LogString("M2607. RawData null.");
                            return null;
                        }
                        // An odd final byte in RawData is dropped from the array and is not copied.
                        shortData = new short[this.RawData.Length / 2];
                        if (shortData == null)
                        {
                            Logger.Instance.LogString("M2603. Failed allocating shortData.");
                            MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2603");
                            return null;
                        }

                        try
                        {
                            // Copies bytes in memory order, so each byte pair becomes one short in
                            // the platform's byte order. A 5-byte RawData gives 2 shorts built
                            // from the first 4 bytes.
                            System.Buffer.BlockCopy(this.RawData, 0, shortData, 0, shortData.Length * 2);
                        }
                        catch (Exception e)
                        {
                            Logger.Instance.LogString("M2604. BlockCopy failed: " + e.ToString());
                            MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2604");
                            return null;
                        }
                    }
                    return shortData;        
                }
            }
            set
            {
                // Stores two bytes per sample, so 3 samples become 6 bytes. While Data is
                // non-null, the getter rebuilds from Data and not from this RawData.
                this.RawData = new byte[value.Length * 2];
                if (RawData == null)
                {
                    Logger.Instance.LogString("M2605. Failed allocating RawData.");
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2605");
                    return;
                }

                try
                {
                    System.Buffer.BlockCopy(value, 0, this.RawData, 0, this.RawData.Length);
                    this.shortData = null;
                }
                catch (Exception e)
                {
                    Logger.Instance.LogString("M2606. BlockCopy failed: " + e.ToString());
                    MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2606");
                }
            }
        }
        
        /// <summary>
        /// Byte form of the samples, which XmlSerializer writes as base64 text; Data2 reads two
        /// bytes per sample from it.
        /// </summary>
        public byte[] RawData;

        /// <summary>
        /// Reading Data2 here may build the cache. A null Data2 yields 0 and a log line instead of
        /// an exception.
        /// </summary>
        [XmlIgnore]
        public int NumSamples
        {
            get
            {
                if (this.Data2 == null)
                {
                    Logger.Instance.LogString("M2608. Data2 null.");
                    return 0;
                }

                if (this.Data2.Length > 0)
                {
                    return this.Data2.Length;
                }
                else
                {
                    // Reached only when Data2 is empty. RawData is then either empty or null in
                    // the Data-backed case, where null counts as no samples.
                    return this.RawData == null ? 0 : this.RawData.Length / 2;
                }
            }
        }
        
        [XmlIgnore]
        public TimeSpan Length
        {
            get
            {
                // Both operands are int, so the fraction is dropped before FromSeconds: 2600
                // samples at 250 per second give 10 seconds, not 10.4.
                return TimeSpan.FromSeconds(NumSamples / SamplesPerSecond);
            }
        }

        public ECGData(int samplesPerSecond, int zeroPointOffset, float mvPerValue, float gPerValue)
        {
            SamplesPerSecond = samplesPerSecond;
            ZeroPointOffset = zeroPointOffset;
            MVPerValue = mvPerValue;
            GPerValue = gPerValue;
        }


        /// <summary>
        /// Parameterless constructor that XmlSerializer needs before it fills the public fields.
        /// </summary>
        public ECGData()
        {
        
        }
    }
}
