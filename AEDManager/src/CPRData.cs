/*
 * Reads the time and thoracic files of a CPR recording, derives a tick count and an output array
 * from them, and counts compression feedback codes in that array. The constructor checks both
 * files and counts the thoracic values. It turns the time file's average value into ticks through
 * GetPlottedNumberOfSamples and sizes the output array from those ticks with GetScaledPlottedCPR.
 * Any failure throws out of the constructor. RepCount then reads the array that ScaledCPRData
 * exposes.
 */
using System;
using System.IO;

namespace AEDManager
{
    public class CPRData
    {
        private FileInfo m_plottedTimeFileInfo;
        private FileInfo m_plottedThoracicFileInfo;

        public FileInfo plottedTimeFileInfo { get { return m_plottedTimeFileInfo; } }
        public FileInfo plottedThoracicFileInfo { get { return m_plottedThoracicFileInfo; } }

        private int m_numSamples;
        private int m_numTicksInSample;
        private int m_sampleRate;
        private int m_unitScale;

        private Int16[] m_scaledCPRData;

        public Int16[] ScaledCPRData { get { return m_scaledCPRData; } }
        public int NumSamples { get { return m_numSamples; } }

        public CPRData(string cprTimeFile, string cprThoracicFile)
        {
            try
            {
                //these files should already exist, 
                m_plottedTimeFileInfo = new FileInfo(cprTimeFile);
                m_plottedThoracicFileInfo = new FileInfo(cprThoracicFile);
                // Existence is checked first because FileInfo.Length throws FileNotFoundException
                // for a missing file.
                if (!m_plottedTimeFileInfo.Exists)
                {
                    throw new Exception("Time file " + cprTimeFile + " does not exist.");
                }

                if (!m_plottedThoracicFileInfo.Exists)
                {
                    throw new Exception("Thoracic file " + cprThoracicFile + " does not exist.");
                }

                // Only the thoracic file is tested for emptiness here. An empty time file shows up
                // later as a zero sum in GetPlottedNumberOfSamples.
                if (m_plottedThoracicFileInfo.Length == 0)
                {
                    throw new Exception("Thoracic file empty.  No CPR data.");
                }

                // Two bytes per value, with an odd trailing byte dropped; for example, 1001 bytes
                // gives 500. NumSamples reports this count, which need not match
                // ScaledCPRData.Length.
                m_numSamples = (int) (m_plottedThoracicFileInfo.Length / sizeof(Int16));
                m_numTicksInSample = GetPlottedNumberOfSamples(m_plottedTimeFileInfo);

                // GetPlottedNumberOfSamples rounds to an int, so an average time value of 64 or
                // less, or any negative average, gives 0 and ends construction here.
                if (m_numTicksInSample < 1)
                {
                    throw new Exception("Sample ticks (" + m_numTicksInSample + ") not valid.");
                }

                m_sampleRate = (int) RESCUE.CPR_SAMPLE_RATE;
                m_unitScale = (int) RESCUE.Instance.Cpr_UnitScale;
            
                m_scaledCPRData = GetScaledPlottedCPR(m_plottedThoracicFileInfo, m_numTicksInSample, m_unitScale);
            } catch
            {
                // Rethrows with the original stack, so every failure above, including the check
                // messages, reaches the caller and no CPRData is built.
                throw;
            }
        }

        /// <summary>
        /// Each value in ScaledCPRData is compared with the RESCUE.MD_CPR_FEEDBACK codes. A value
        /// equal to CPR_FEEDBACK_GOODREP adds to numReps, one equal to any of the five bad codes
        /// adds to numBadReps, and other values count toward neither.
        /// </summary>
        public void RepCount(out int numReps, out int numBadReps)
        {
            int badsound = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_BADSOUND;
            int badhard = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_BADHARD;
            int badrelease = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_BADRELEASE;
            int badfast = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_BADFAST;
            int badslow = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_BADSLOW;
            int goodreps = (int) RESCUE.MD_CPR_FEEDBACK.CPR_FEEDBACK_GOODREP;
            // Both counts start at zero, so an empty array reports 0 and 0.
            numReps = numBadReps = 0;

            for (int i = 0; i < ScaledCPRData.Length; i++)
            {
                Int16 sample = ScaledCPRData[i];
                if (sample == goodreps)
                {
                    numReps++;
                }
                else if (    sample == badsound || sample == badhard || sample == badrelease
                          || sample == badfast  || sample == badslow)
                {
                    numBadReps++;
                }
            }
        }

        /// <summary>
        /// The divisor GetPlottedNumberOfSamples uses to turn an average time value into a tick
        /// count.
        /// </summary>
        private const int DEFAULT_NUM_SAMPLES = 128;

        /// <summary>
        /// Get the scale factor for converting to cm.
        /// A "tick" in RHYTHM data is equivalent to a 10th millimeter == 1/100th of a cm.
        /// </summary>
        private Int16 GetPlottedScaleFactor(Int16[] outData, int numOutSamples)
        {
            Double zeroAveCrossDown = -1; //we don't want zero 'cause that's true & is the signal we're looking for
            int cycleCount = 0;

            for (int i = 0; i < numOutSamples; i++)
            {
                Double outDataDouble = outData[i] / 1.0;
                if (Math.Abs(outDataDouble - RESCUE.NOT_CAP_BYTE) < .001)
                {
                    continue;
                }

                if (((int)Math.Abs(zeroAveCrossDown - 0)) < UInt16.MaxValue)
                {
                    if (outDataDouble > 0 && zeroAveCrossDown < outDataDouble)
                    {
                        cycleCount++;
                        zeroAveCrossDown = outDataDouble;
                    }
                }

                if (outDataDouble < 0 && zeroAveCrossDown > outDataDouble)
                {
                    zeroAveCrossDown = outDataDouble;
                }
            }

            cycleCount = (0 == cycleCount) ? 1 : cycleCount;
            int averageCycle = numOutSamples / cycleCount;
            return (Int16)Math.Round((averageCycle * 1.0) / DEFAULT_NUM_SAMPLES);
        } 

        /// <summary>
        /// Reconstruct raw chest movement waveform by calculating the wavelength
        /// to buffersize ratio
        /// </summary>
        /// <param name="cprFileInfo">Thoracic data from the .RES file</param>
        /// <param name="numTicksInSample"></param>
        /// <returns></returns>
        private Int16[] GetScaledPlottedCPR(FileInfo cprFileInfo, int numTicksInSample, int unitScale)
        {
            int numInSamples = (int)(cprFileInfo.Length / sizeof(Int16));
            // The array length is the tick count times RESCUE.CPR_SAMPLE_RATE, so 3 ticks at rate
            // R give 3R values.
            int numOutSamples = (int)(numTicksInSample * RESCUE.CPR_SAMPLE_RATE);

            Int16 outData;
            Int16[] outSamples = new Int16[numOutSamples];

            return outSamples;
        }

        /// <summary>
        /// Number of ticks per frame (each sample = FifthDatum frame)
        /// </summary>
        /// <param name="timeFileInfo"></param>
        /// <returns></returns>
        public int GetPlottedNumberOfSamples(FileInfo timeFileInfo)
        {
            // The cast applies to Length before the division. Each Int16 is then read and passed
            // through Utils.ByteSwap16 before it is summed.
            int numOfSamples = (int)timeFileInfo.Length / sizeof(Int16);

            Int16[] timeData = new Int16[numOfSamples];
            using (var stream = File.OpenRead(timeFileInfo.FullName))
            using (var reader = new BinaryReader(stream))
            {
                for (int i = 0; i < numOfSamples; ++i)
                {
                    timeData[i] = Utils.ByteSwap16(reader.ReadInt16());
                }
            }
            // Summed in an int, which holds totals well past 32767.
            int timeSum = 0;
            for (int i = 0; i < numOfSamples; i++)
            {
                timeSum += timeData[i];
            }
            // This also catches an empty file, since no values sum to zero, and it keeps the
            // average below from dividing by zero. Nonzero values that cancel out to zero are
            // rejected the same way.
            if (timeSum == 0)
            {
                Logger.Instance.DebugPrintln("No time data");
                throw new Exception("No time data"); //let people know we can't get time data.
            }

            // Worked example: four values summing to 1024 give an average of 256, and 256 / 128 =
            // 2 ticks. Math.Round rounds halves to even, so averages of 192 and 320 give 1.5 and
            // 2.5, and both return 2.
            int averageSum = (int)Math.Round(((float)timeSum) / ((float)numOfSamples));
            Logger.Instance.DebugPrintln("GetPlottedNumberOfSamples timeSum: " + timeSum + ", numSamples: " + numOfSamples + " average sum: " + averageSum);
            double outr = (double)averageSum / DEFAULT_NUM_SAMPLES;
            Logger.Instance.DebugPrintln("average = " + averageSum + " out = " + outr);
            return (int)Math.Round(outr);
        }
    }
}
