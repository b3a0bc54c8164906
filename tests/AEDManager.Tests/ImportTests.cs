using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AEDManager;
using Xunit;

namespace AEDManager.Tests
{
    /// <summary>
    /// File > Import of a data-gather stick zip (Data/stick), then File > Export of the AED and
    /// Import of that export after the AED was deleted, as the main window does.
    /// </summary>
    public class ImportTests
    {
        [Fact]
        public void StickZipImportsAndItsExportImportsBack()
        {
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tmp);
            string zip = Path.Combine(tmp, "stick.zip");
            using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
            {
                z.AddDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "stick"));
                z.Save(zip);
            }

            List<AedRecord> list = new List<AedRecord>();
            Assert.True(AEDStore.Instance.ImportZipppedAEDRaw(zip, list));
            AedRecord rec = Assert.Single(list);
            AssertSample(rec.LoadAllAedData());

            FileInfo xml = new FileInfo(Path.Combine(tmp, rec.Serial + ".xml"));
            AEDStore.ExportAED(rec, xml, true);
            Utility.ZipExportedFile(xml.FullName, xml.Name);
            string folder = rec.AedFullPath;
            AEDStore.Instance.ClearAEDfromDB(rec);
            Directory.Delete(folder, true);

            string gz = Path.Combine(tmp, rec.Serial + ".gz");
            Utility.UnZipExportedFile(gz);
            AEDStore.Instance.ImportAED(new FileInfo(Utility.RemoveExtenstionNoCase(gz, ".gz")));
            AssertSample(AEDStore.Instance.AllAEDs.Single(r => r.Serial == "G5T000123").LoadAllAedData());
        }

        private static void AssertSample(AED aed)
        {
            Assert.Equal("G5-TEST", aed.Data.Model);
            Assert.Equal("Lobby East", aed.Configuration.Data.UserDefinedID);
            Assert.Equal(100, aed.Configuration.Data.Adult_FullCompRate.IntValue);
            Assert.Equal(3, aed.EventLogData.EventDataList.Count(e => e.EventName == "Selftest"));
            AEDRescue rescue = Assert.Single(aed.Rescues);
            Assert.Equal(1000, rescue.Data.ECGData.Data2.Length);
            Assert.Equal(1, rescue.Data.NumOFShocks);
            Assert.Equal("Lobby East", rescue.Data.ConfigData.UserDefinedID);
        }
    }
}
