/*
 * Holds one recording as several sample channels, each kept in two interchangeable forms: a byte
 * array (RawData, RawDataAx, RawDataAy, RawDataAz, RawDataHr) and a short array (Data, AxData,
 * AyData, AzData, ImpedenceData). XmlSerializer can write both forms because they are public. The
 * five *2 properties give callers a short[] view. Each getter prefers the short array when it is
 * set. Otherwise it decodes the byte array two bytes per sample, and it caches the result in a
 * private field. Each setter packs the shorts into the byte array and clears that cache. Every
 * failure is written to the log and also shown to the user in a message box.
 */
using System;
using System.Xml.Serialization;

namespace AEDManager
{
    [Serializable]
    public class PuckData
    {
        public int SamplesPerSecond;
        public int ZeroPointOffset;
        /// <summary>
        /// Byte form of the main channel, two bytes per sample. The Data2 setter writes it, and the
        /// Data2 getter decodes it only while Data is null.
        /// </summary>
        public Byte[] RawData;
        /// <summary>
        /// Byte forms of the Ax, Ay and Az channels. They pair with AxData2, AyData2 and AzData2 in
        /// the same way that RawData pairs with Data2.
        /// </summary>
        public Byte[] RawDataAx;
        public Byte[] RawDataAy;
        public Byte[] RawDataAz;
        /// <summary>
        /// Byte form read and written by ImpedenceData2, which falls back to it when ImpedenceData
        /// is null.
        /// </summary>
        public Byte[] RawDataHr;

        /// <summary>
        /// Decoded caches, one per channel. Null means the channel has not been decoded yet. Each
        /// *2 getter fills its own cache on the first read, and each *2 setter resets it to null.
        /// </summary>
        [XmlIgnore]
        private short[] shortData = null;
        [XmlIgnore]
        private short[] shortAxData = null;
        [XmlIgnore]
        private short[] shortAyData = null;
        [XmlIgnore]
        private short[] shortAzData = null;
        [XmlIgnore]
        private short[] shortImpData = null;

        /// <summary>
        /// Short form of the main channel. When it is non-null it takes precedence over RawData in
        /// the Data2 getter, and the Data2 setter never changes it.
        /// </summary>
        public short[] Data { get; set; }

        /// <summary>
        /// Short forms of the other channels. Each one takes precedence over its byte array in the
        /// matching *2 getter, just as Data does in Data2.
        /// </summary>
        public short[] AxData { get; set; }
        public short[] AyData { get; set; }
        public short[] AzData { get; set; }
        public short[] ImpedenceData { get; set; }

        /// <summary>
        /// Excluded from XML, so only the underlying arrays are stored. The property reads and
        /// writes the main channel as shorts.
        /// </summary>
        [XmlIgnore]
        public short[] Data2
        {
            get
            {
                // First source is Data. The first read copies it into shortData, and later reads
                // return that cached array. Changes made to Data afterwards are not seen until the
                // Data2 setter clears the cache.
                if (this.Data != null)
                {
                    if (this.shortData == null)
                    {
                        this.shortData = new short[this.Data.Length];
                        if (this.shortData == null)
                        {
                            Logger.Instance.LogString("M2609. Failed allocating Puckdata, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2609");
                        }
                        else
                        {
                            try
                            {
                                // The count is in bytes: Data.Length shorts times two bytes each.
                                // For example, 500 samples copy 1000 bytes.
                                Buffer.BlockCopy(this.Data, 0, this.shortData, 0, this.Data.Length * 2);
                            }
                            catch (Exception e)
                            {
                                // If the copy fails, the zero-filled array stays in shortData, and
                                // it is returned by this read and by every later read.
                                Logger.Instance.LogString("M2610. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2610");
                            }
                        }
                    }
                    // The caller gets the cached array itself, not a copy. Writing into it changes
                    // what later reads of Data2 return.
                    return this.shortData;
                }
                else
                {
                    // Fallback source is RawData, used only while Data is null.
                    if (this.shortData == null)
                    {
                        // When neither array is set, the getter returns null and caches nothing,
                        // so a later read tries again.
                        if (this.RawData == null)
                        {
							Logger.Instance.LogString("M2639. RawData null.");
                            return null;
                        }
                        // Two bytes per sample. RawData is expected to have an even length; an odd
                        // extra byte is dropped from the array and is not copied.
                        this.shortData = new short[this.RawData.Length/2];
                        if (this.shortData == null)
                        {
                            Logger.Instance.LogString("M2611. Failed allocating Puckdata, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2611");
                        }
                        else
                        {
                            try
                            {
                                // Bytes are copied in memory order, so each pair forms one short
                                // in the platform's byte order. On a little-endian machine, bytes
                                // {0x10, 0x00, 0xFF, 0xFF} become {16, -1}. The byte count is at
                                // most RawData.Length because the sample count was rounded down.
                                Buffer.BlockCopy(this.RawData, 0, this.shortData, 0, this.shortData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2612. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2612");
                            }
                        }
                    }
                    return this.shortData;
                }
            }
            // Packs the shorts into a new RawData array, two bytes each; for example, {16, -1}
            // gives 4 bytes. A null value throws at value.Length, before the try block. Data is
            // left as it is, so while Data is non-null the getter still returns Data's values
            // rather than these.
            set
            {
                // RawData is replaced before the copy. If the copy fails, RawData holds zeros, and
                // shortData still holds the previously decoded values because the clear below is
                // skipped.
                this.RawData = new Byte[value.Length * 2];
                if (this.RawData == null)
                {
                    Logger.Instance.LogString("M2613. Failed allocating RawData.");
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2613");
                }
                else
                {
                    try
                    {
                        Buffer.BlockCopy(value, 0, this.RawData, 0, this.RawData.Length);
                        // The cache is cleared only after a successful copy, so the next Data2
                        // read decodes the new bytes, or recopies Data if that is set.
                        this.shortData = null;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2614. BlockCopy failed: " + e.ToString());
                        System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2614");
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as Data2 for the Ax channel: AxData first, then RawDataAx, with the
        /// result cached in shortAxData.
        /// </summary>
        [XmlIgnore]
        public short[] AxData2
        {
            get
            {
                if (this.AxData != null)
                {
                    // Copied once. Later reads reuse shortAxData until the AxData2 setter resets
                    // it.
                    if (this.shortAxData == null)
                    {
                        this.shortAxData = new short[this.AxData.Length];
                        if (this.shortAxData == null)
                        {
                            Logger.Instance.LogString("M2615. Failed allocating AxData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2615");
                        }
                        else
                        {
                            try
                            {
                                Buffer.BlockCopy(this.AxData, 0, this.shortAxData, 0, this.AxData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2616. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2616");
                            }
                        }
                    }
                    // Returns the cached array itself, so edits by the caller persist across
                    // reads.
                    return this.shortAxData;
                }
                else
                {
                    if (this.shortAxData == null)
                    {
                        // With both AxData and RawDataAx null, the getter returns null and leaves
                        // the cache empty.
                        if (this.RawDataAx == null)
                        {
							Logger.Instance.LogString("M2640. RawDataAx null.");
                            return null;
                        }
                        // The sample count is half the byte count; for example, 2400 bytes give
                        // 1200 samples.
                        this.shortAxData = new short[this.RawDataAx.Length/2];
                        if (this.shortAxData == null)
                        {
                            Logger.Instance.LogString("M2617. Failed allocating AxData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2617");
                        }
                        else
                        {
                            try
                            {
                                // Copies shortAxData.Length * 2 bytes, which never exceeds what
                                // RawDataAx holds.
                                Buffer.BlockCopy(this.RawDataAx, 0, this.shortAxData, 0, this.shortAxData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2618. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2618");
                            }
                        }
                    }
                    return this.shortAxData;
                }
            }
            set
            {
                // Writes only RawDataAx. A non-null AxData is untouched and still wins in the
                // getter.
                this.RawDataAx = new Byte[value.Length * 2];
                if (this.RawDataAx == null)
                {
                    Logger.Instance.LogString("M2619. Failed allocating RawDataAx.");
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2619");
                }
                else
                {
                    try
                    {
                        Buffer.BlockCopy(value, 0, this.RawDataAx, 0, this.RawDataAx.Length);
                        // Reset only after the copy succeeds, so the next read decodes again.
                        this.shortAxData = null;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2620. BlockCopy failed: " + e.ToString());
                        System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2620");
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as Data2 for the Ay channel: AyData first, then RawDataAy, with the
        /// result cached in shortAyData.
        /// </summary>
        [XmlIgnore]
        public short[] AyData2
        {
            get
            {
                // Once copied from AyData, the array is reused until the AyData2 setter clears it.
                if (this.AyData != null)
                {
                    if (this.shortAyData == null)
                    {
                        this.shortAyData = new short[this.AyData.Length];
                        if (this.shortAyData == null)
                        {
                            Logger.Instance.LogString("M2621. Failed allocating AyData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2621");
                        }
                        else
                        {
                            try
                            {
                                Buffer.BlockCopy(this.AyData, 0, this.shortAyData, 0, this.AyData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2622. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2622");
                            }
                        }
                    }
                    return this.shortAyData;
                }
                else
                {
                    if (this.shortAyData == null)
                    {
                        // With both AyData and RawDataAy null, the getter returns null and caches
                        // nothing.
                        if (this.RawDataAy == null)
                        {
							Logger.Instance.LogString("M2641. RawDataAy null.");
                            return null;
                        }
                        this.shortAyData = new short[this.RawDataAy.Length / 2];
                        if (this.shortAyData == null)
                        {
                            Logger.Instance.LogString("M2623. Failed allocating AyData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2623");
                        }
                        else
                        {
                            try
                            {
                                // The byte count equals the rounded-down sample count times two,
                                // so it stays within RawDataAy.
                                Buffer.BlockCopy(this.RawDataAy, 0, this.shortAyData, 0, this.shortAyData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2624. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2624");
                            }
                        }
                    }
                    return this.shortAyData;
                }
            }
            set
            {
                // Writes only RawDataAy, two bytes per short. A null value throws before the try
                // block.
                this.RawDataAy = new Byte[value.Length * 2];
                if (this.RawDataAy == null)
                {
                    Logger.Instance.LogString("M2625. Failed allocating AyData, RawDataAy.");
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2625");
                }
                else
                {
                    try
                    {
                        Buffer.BlockCopy(value, 0, this.RawDataAy, 0, this.RawDataAy.Length);
                        this.shortAyData = null;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2626. BlockCopy failed: " + e.ToString());
                        System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2626");
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as Data2 for the Az channel: AzData first, then RawDataAz, with the
        /// result cached in shortAzData.
        /// </summary>
        [XmlIgnore]
        public short[] AzData2
        {
            get
            {
                // A non-null AzData is copied once, and its cached copy is returned until the
                // AzData2 setter clears it.
                if (this.AzData != null)
                {
                    if (this.shortAzData == null)
                    {
                        this.shortAzData = new short[this.AzData.Length];
                        if (this.shortAzData == null)
                        {
                            Logger.Instance.LogString("M2627. Failed allocating AzData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2627");
                        }
                        else
                        {
                            try
                            {
                                Buffer.BlockCopy(this.AzData, 0, this.shortAzData, 0, this.AzData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2628. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2628");
                            }
                        }
                    }
                    return this.shortAzData;
                }
                else
                {
                    if (this.shortAzData == null)
                    {
                        // With both AzData and RawDataAz null, the getter returns null and caches
                        // nothing.
                        if (this.RawDataAz == null)
                        {
							Logger.Instance.LogString("M2642. RawDataAz null.");
                            return null;
                        }
                        this.shortAzData = new short[this.RawDataAz.Length / 2];
                        if (this.shortAzData == null)
                        {
                            Logger.Instance.LogString("M2629. Failed allocating AzData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2629");
                        }
                        else
                        {
                            try
                            {
                                // Decodes each byte pair of RawDataAz into one short in the
                                // platform's byte order.
                                Buffer.BlockCopy(this.RawDataAz, 0, this.shortAzData, 0, this.shortAzData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2630. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2630");
                            }
                        }
                    }
                    return this.shortAzData;
                }
            }
            set
            {
                // Writes only RawDataAz. AzData is unchanged and still takes precedence when it is
                // non-null.
                this.RawDataAz = new Byte[value.Length * 2];
                if (this.RawDataAz == null)
                {
                    Logger.Instance.LogString("M2631. Failed allocating AzData, RawDataAz.");
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2631");
                }
                else
                {
                    try
                    {
                        Buffer.BlockCopy(value, 0, this.RawDataAz, 0, this.RawDataAz.Length);
                        this.shortAzData = null;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2632. BlockCopy failed: " + e.ToString());
                        System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2632");
                    }
                }
            }
        }
        /// <summary>
        /// Works the same way as Data2, pairing ImpedenceData with the byte array RawDataHr, with
        /// the result cached in shortImpData.
        /// </summary>
        [XmlIgnore]
        public short[] ImpedenceData2
        {
            get
            {
                // A non-null ImpedenceData is copied once, and the copy is reused until the setter
                // clears shortImpData.
                if (this.ImpedenceData != null)
                {
                    if (this.shortImpData == null)
                    {
                        this.shortImpData = new short[this.ImpedenceData.Length];
                        if (this.shortImpData == null)
                        {
                            Logger.Instance.LogString("M2633. Failed allocating ImpedenceData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2633");
                        }
                        else
                        {
                            try
                            {
                                Buffer.BlockCopy(this.ImpedenceData, 0, this.shortImpData, 0, this.ImpedenceData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2634. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2634");
                            }
                        }
                    }
                    return this.shortImpData;
                }
                else
                {
                    if (this.shortImpData == null)
                    {
                        // With both ImpedenceData and RawDataHr null, the getter returns null and
                        // caches nothing.
                        if (this.RawDataHr == null)
                        {
							Logger.Instance.LogString("M2642. RawDataHr null.");
                            return null;
                        }
                        // The sample count is half of RawDataHr.Length; for example, 64 bytes give
                        // 32 samples.
                        this.shortImpData = new short[this.RawDataHr.Length / 2];
                        if (this.shortImpData == null)
                        {
                            Logger.Instance.LogString("M2635. Failed allocating ImpedenceData, shortData.");
                            System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2635");
                        }
                        else
                        {
                            try
                            {
                                Buffer.BlockCopy(this.RawDataHr, 0, this.shortImpData, 0, this.shortImpData.Length * 2);
                            }
                            catch (Exception e)
                            {
                                Logger.Instance.LogString("M2636. BlockCopy failed: " + e.ToString());
                                System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2636");
                            }
                        }
                    }
                    return this.shortImpData;
                }
            }
            set
            {
                // Writes only RawDataHr, two bytes per short. A non-null ImpedenceData still wins
                // in the getter.
                this.RawDataHr = new Byte[value.Length * 2];
                if (this.RawDataHr == null)
                {
                    Logger.Instance.LogString("M2637. Failed allocating ImpedenceData, shortData.");
                    System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2637");
                }
                else
                {
                    try
                    {
                        Buffer.BlockCopy(value, 0, this.RawDataHr, 0, this.RawDataHr.Length);
                        // Cleared only after a successful copy, so a failed copy leaves the old
                        // cache in place.
                        this.shortImpData = null;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogString("M2638. BlockCopy failed: " + e.ToString());
                        System.Windows.Forms.MessageBox.Show(Localize.LocalMessage("localized_string_error") + " M2638");
                    }
                }
            }
        }
    }
}
