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
    /// from an AED whose SUMMARY.ADX is made here, saved as PDF and printed. Printing needs the CUPS
    /// queue "PDF" from stubs/Obretec.PDFOne/cups-setup.sh; cups-pdf writes the job to ~/PDF.
    /// </summary>
    public class PdfReportTests
    {
        const string Serial = "SN-PDF-4711";

        static AEDManagerReport CreateAedReport()
        {
            DirectoryInfo dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pdfrpt_" + Guid.NewGuid().ToString("N")));
            string summary = Path.Combine(dir.FullName, "SUMMARY.ADX");
            File.WriteAllText(summary, "<OutputXML xmlns='http://www.belvilin.com/AED'><Content>" +
                "<AEDInfo xmlns='http://www.belvilin.com/AED/AEDInfo'><AEDSerial>" + Serial + "</AEDSerial>" +
                "<AEDModel>M-77</AEDModel><FirmwareVersion>3.2.1</FirmwareVersion>" +
                "<Languages><Lang>1033</Lang><Lang>en</Lang><Lang>3082</Lang><Lang>es</Lang></Languages>" +
                "</AEDInfo></Content></OutputXML>");
            AED aed = AED.CreateNew(dir);
            aed.LoadSummaryData(new FileInfo(summary));

            // As GenerateReportDialog.SaveOrPrint fills them for the AED report of all rescues.
            ReportArgs args = new ReportArgs { IncludeAEDReport = true, AED = aed, IncludeAEDSummary = true, IncludeAllRescues = true, HeaderText = "AED Report" };
            AEDManagerReport report = new AEDManagerReport(args.HeaderText);
            report.CreateReport(args);
            return report;
        }

        static string PdfToText(string file)
        {
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void AedReportIsSavedAsPdfWithItsSummaryPage()
        {
            string file = Path.Combine(Path.GetTempPath(), "AEDReport_" + Guid.NewGuid().ToString("N") + ".pdf");
            AEDManagerReport report = CreateAedReport();
            report.Document.Save(file);
            report.Document.Close();

            string text = PdfToText(file);
            Assert.Equal(1, text.Count(c => c == '\f'));
            Assert.Contains(Serial, text);
            Assert.Contains("M-77", text);
            Assert.Contains("3.2.1", text);
        }

        [Fact]
        public void AedReportIsPrintedToTheCupsPdfPrinter()
        {
            string outDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            AEDManagerReport report = CreateAedReport();
            report.PrintDoc(new PrinterSettings { PrinterName = "PDF" });
            report.Document.Close();

            string text = "";
            for (int i = 0; i < 60 && !text.Contains(Serial); i++)
            {
                Thread.Sleep(500);
                if (!Directory.Exists(outDir)) continue;
                string printed = new DirectoryInfo(outDir).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).Select(f => f.FullName).FirstOrDefault();
                if (printed != null) text = PdfToText(printed);
            }
            Assert.Contains(Serial, text);
            Assert.Contains("M-77", text);
        }
    }
}
