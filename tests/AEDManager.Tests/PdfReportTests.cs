/*
 * Builds two kinds of AEDManagerReport and checks them either saved as PDF or printed. The AED
 * summary report comes from a SUMMARY.ADX written on the fly; the rescue report comes from the
 * sample stick's data with a 60 s sine wave as its ECG. Both paths end in text extracted by
 * pdftotext, and the tests count form feeds in that text to count pages. A saved report is read at
 * once; a printed one is found by polling the cups-pdf output folder for PDFs written since the
 * test began that contain a marker string.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AEDManager.Tests
{
    /// <summary>
    /// The AED report (menu Generate Report: AED summary of every rescue), built by AEDManagerReport
    /// from an AED whose SUMMARY.ADX is made here, and the rescue report with its waveform, saved as
    /// PDF and printed. Printing needs the CUPS queue "PDF" from stubs/Obretec.PDFOne/cups-setup.sh;
    /// cups-pdf writes the job to ~/PDF.
    /// </summary>
    public class PdfReportTests
    {
        /// <summary>
        /// Written into the summary and searched for in the output; it is also the marker that
        /// finds the printed AED report.
        /// </summary>
        const string Serial = "SN-PDF-4711";

        static AEDManagerReport CreateAedReport()
        {
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdfrpt_" + Guid.NewGuid().ToString("N")));
            string summary = Path.Combine(dir.FullName, "SUMMARY.ADX");
            // A minimal summary holding only AEDInfo; the model and firmware values are what the
            // tests then look for in the output text.
            File.WriteAllText(summary, "<OutputXML xmlns='http://www.belvilin.com/AED'><Content>" +
                "<AEDInfo xmlns='http://www.belvilin.com/AED/AEDInfo'><AEDSerial>" + Serial + "</AEDSerial>" +
                "<AEDModel>M-77</AEDModel><FirmwareVersion>3.2.1</FirmwareVersion>" +
                "<Languages><Lang>1033</Lang><Lang>en</Lang><Lang>3082</Lang><Lang>es</Lang></Languages>" +
                "</AEDInfo></Content></OutputXML>");
            // CreateNew has to come before LoadSummaryData, which fills this AED from the file.
            AED aed = AED.CreateNew(dir);
            aed.LoadSummaryData(new FileInfo(summary));

            // As GenerateReportDialog.SaveOrPrint fills them for the AED report of all rescues.
            ReportArgs args = new ReportArgs { IncludeAEDReport = true, AED = aed, IncludeAEDSummary = true, IncludeAllRescues = true, HeaderText = "AED Report" };
            AEDManagerReport report = new AEDManagerReport(args.HeaderText);
            report.CreateReport(args);
            return report;
        }

        /// <summary>The sample stick's rescue, its ECG made 60 s long.</summary>
        internal static AEDRescue Rescue60s()
        {
            // The sample rescue is read from the Data folder beside the test assembly.
            string stick = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "stick", "CSCG5_G5T000123", "utc1718000000");
            AED aed = AED.CreateNew(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdfrpt_" + Guid.NewGuid().ToString("N"))));
            aed.LoadSummaryData(new FileInfo(Path.Combine(stick, "SUMMARY.ADX")));
            aed.LoadConfig(Path.Combine(stick, "Config.ADX"));
            aed.LoadRescues(Path.Combine(stick, "Rescues.ADX"), Path.Combine(stick, "RESFRMT.ADX"), null);
            // Single throws unless the stick holds exactly one rescue.
            AEDRescue rescue = aed.Rescues.Single();
            // Gives 60 × SamplesPerSecond values (15000 if the rate is 250), a sine of amplitude
            // 300 around 2048 repeating about every 126 samples (2π × 20).
            rescue.Data.ECGData.Data2 = Enumerable.Range(0, 60 * rescue.Data.ECGData.SamplesPerSecond).Select(i => (short)(2048 + 300 * Math.Sin(i / 20.0))).ToArray();
            return rescue;
        }

        /// <summary>
        /// That rescue as a rescue report with the waveform (the defaults of Save Rescue Report:
        /// 25 mm/s, 10 mm/mV, 2 mm/g, puck).
        /// </summary>
        static AEDManagerReport CreateRescueReport()
        {
            ReportArgs args = new ReportArgs { Rescue = Rescue60s(), IncludeRescueReport = true, IncludeWaveform = true, MmPerSec = 25, MmPerMV = 10, MmPerG = 2, IncludePuck = true, HeaderText = "Rescue Report" };
            AEDManagerReport report = new AEDManagerReport(args.HeaderText);
            report.CreateReport(args);
            return report;
        }

        static string PdfToText(string file)
        {
            // "-" as the output name makes pdftotext write to standard output; redirecting that
            // requires UseShellExecute false. The quotes keep a path with spaces as one argument.
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from blocking the
                // child process.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        /// <summary>The text of the report saved as a PDF.</summary>
        static string SavedText(AEDManagerReport report)
        {
            string file = Path.Combine(Path.GetTempPath(), "Report_" + Guid.NewGuid().ToString("N") + ".pdf");
            report.Document.Save(file);
            report.Document.Close();
            return PdfToText(file);
        }

        [Fact]
        public void AedReportIsSavedAsPdfWithItsSummaryPage()
        {
            string text = SavedText(CreateAedReport());
            // pdftotext ends each page with a form feed, so exactly one '\f' means a one-page
            // report.
            Assert.Equal(1, text.Count(c => c == '\f'));
            Assert.Contains(Serial, text);
            Assert.Contains("M-77", text);
            Assert.Contains("3.2.1", text);
        }

        /// <summary>The text of the job that cups-pdf wrote to ~/PDF since start and that contains marker.</summary>
        static string PrintedText(DateTime start, string marker)
        {
            string outDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            string text = "";
            // Up to 60 tries at 500 ms, about 30 s. If no matching job appears, the result is ""
            // and the caller's asserts fail.
            for (int i = 0; i < 60 && !text.Contains(marker); i++)
            {
                Thread.Sleep(500);
                if (!Directory.Exists(outDir)) continue;
                // The LastWriteTime filter skips jobs from earlier runs, and the marker picks this
                // report out of any others written since start.
                text = new DirectoryInfo(outDir).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).Select(f => PdfToText(f.FullName)).FirstOrDefault(t => t.Contains(marker)) ?? "";
            }
            return text;
        }

        [Fact]
        public void AedReportIsPrintedToTheCupsPdfPrinter()
        {
            // A second earlier, so a job file stamped in the same second still passes the >=
            // comparison.
            DateTime start = DateTime.Now.AddSeconds(-1);
            AEDManagerReport report = CreateAedReport();
            // The name must match the CUPS queue that cups-pdf serves.
            report.PrintDoc(new PrinterSettings { PrinterName = "PDF" });
            report.Document.Close();

            string text = PrintedText(start, Serial);
            Assert.Contains(Serial, text);
            Assert.Contains("M-77", text);
        }

        [Fact]
        public void RescueReportOf60sShowsEverySecondOnItsWaveformPages()
        {
            string text = SavedText(CreateRescueReport());
            // Three pages at 25 mm/s and 10 mm/mV for 60 s of data.
            Assert.Equal(3, text.Count(c => c == '\f'));
            string[] lines = text.Split('\n');
            // Every label from 00:00 to 00:59 has to appear as a whole line of its own.
            Assert.All(Enumerable.Range(0, 60), s => Assert.Contains(string.Format("00:{0:00}", s), lines));
            Assert.All(Enumerable.Range(1, 3), n => Assert.Contains("Page " + n + " / 3", text));
        }

        [Fact]
        public void RescueReportIsPrintedWithHeaderAndFooterOnEveryPage()
        {
            DateTime start = DateTime.Now.AddSeconds(-1);
            AEDManagerReport report = CreateRescueReport();
            report.PrintDoc(new PrinterSettings { PrinterName = "PDF" });
            report.Document.Close();

            // Splitting on form feeds leaves an empty piece after the last page, which the Where
            // drops before the pages are counted.
            string[] pages = PrintedText(start, "Rescue Waveform").Split('\f').Where(p => p.Trim().Length > 0).ToArray();
            Assert.Equal(3, pages.Length);
            Assert.All(pages, p => Assert.Contains("Rescue Report - Waveform", p));
            Assert.All(pages, p => Assert.Contains("Not for diagnostic use", p));
        }
    }
}
