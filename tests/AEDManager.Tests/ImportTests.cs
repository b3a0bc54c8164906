using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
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
            // An event log that ends inside an entry is read up to there, without hanging.
            byte[] log = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "stick", "CSCG5_G5T000123", "utc1718000000", "DEVOPLOG.BIN"));
            AedRecord rec = null;
            Assert.True(Task.Run(() => rec = ImportSampleStick(tmp, z => z.UpdateEntry("CSCG5_G5T000123/utc1718000000/DEVOPLOG.BIN", log.Concat(new byte[2]).ToArray()))).Wait(60000));
            AssertSample(rec.LoadAllAedData());
            AEDStore.Instance.ClearAEDfromDB(rec);
            Directory.Delete(rec.AedFullPath, true);

            rec = ImportSampleStick(tmp);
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

        /// <summary>
        /// A .zip that is no zip, imported on the status box's worker thread as the main window
        /// does, shows "Unable to import" on the UI thread and returns; a .gz that is no gzip
        /// throws (the caller logs M1072) and leaves no file beside it.
        /// </summary>
        [Fact]
        public void BadArchivesFailWithoutHangingOrLeavingFiles()
        {
            string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tmp);
            string emptyZip = Path.Combine(tmp, "empty.zip"), textZip = Path.Combine(tmp, "text.zip"), textGz = Path.Combine(tmp, "text.gz");
            File.WriteAllText(emptyZip, "");
            File.WriteAllText(textZip, "not a zip");
            File.WriteAllText(textGz, "not a gzip");

            var shown = new List<string>();
            foreach (string zip in new[] { emptyZip, textZip })
            {
                bool imported = true;
                shown.AddRange(WaitForClosingMessageBoxes(() => imported = AEDStore.Instance.ImportZipppedAEDRaw(zip, new List<AedRecord>())));
                Assert.False(imported);
            }
            Assert.Equal(2, shown.Count);

            Assert.ThrowsAny<Exception>(() => Utility.UnZipExportedFile(textGz));
            Assert.False(File.Exists(Path.Combine(tmp, "text")));
            Directory.Delete(tmp, true);
        }

        /// <summary>
        /// Event Log tab: the imported AED's events are listed, and the tab is updated again
        /// once no AED is chosen.
        /// </summary>
        [Fact]
        public void EventLogListsTheAEDsEventsAndIsUpdatedWithNoAEDChosen()
        {
            var log = new EventLogControl();
            log.Aed = ImportSampleStick(Path.GetTempPath()).LoadAllAedData();
            log.UpdateEventLogControl();
            Assert.NotEmpty(WizardTests.All(log).OfType<ListView>().First().Items);

            log.Aed = null;
            log.UpdateEventLogControl();
        }

        /// <summary>
        /// Runs work on the status box's worker thread as the main window does, answering each
        /// message box shown meanwhile, on this thread or the worker's, with its default button
        /// (OK, Yes); returns their texts.
        /// </summary>
        internal static List<string> WaitForClosingMessageBoxes(MethodInvoker work)
        {
            var owner = new Form();
            owner.Show();
            var shown = new List<string>();
            var answered = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name.Contains("MessageBox") && answered.Add(f))
                    {
                        shown.Add(f.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t.Length > 0) ?? f.Text);
                        f.BeginInvoke((MethodInvoker)f.AcceptButton.PerformClick);
                    }
            };
            timer.Start();
            try
            {
                BackgroundTaskStatusBox.WaitFor(owner, work);
            }
            finally
            {
                timer.Dispose();
                owner.Close();
            }
            return shown;
        }

        /// <summary>
        /// Rescue Center > Incident of an imported rescue: a typed name, a number and three
        /// picked options are all saved to the rescue file and read back.
        /// </summary>
        [Fact]
        public void IncidentEditorSavesTypedAndPickedValues()
        {
            AedRecord rec = ImportSampleStick(Path.GetTempPath());

            var editor = new TemplateDataEditorControl();
            var form = new Form();
            form.Controls.Add(editor);
            form.Show();
            editor.Rescue = rec.LoadAllAedData().Rescues.Single();
            Field(editor, "PatientName").Text = "Jane Test";
            ((NumericUpDown)Field(editor, "PatientAge")).Value = 54;
            ((ComboBox)Field(editor, "PatientGender")).SelectedItem = "Female";
            ((ComboBox)Field(editor, "IncidentLocation")).SelectedItem = "Public Place";
            ((ComboBox)Field(editor, "BystanderCPR")).SelectedItem = "Yes";
            Assert.True(editor.Save());
            form.Close();

            ExtendedData saved = rec.LoadAllAedData().Rescues.Single().Data.ExtendedData;
            Assert.Equal(new[] { "Jane Test", "54", "Female", "Public Place", "Yes" },
                new[] { "PatientName", "PatientAge", "PatientGender", "IncidentLocation", "BystanderCPR" }.Select(k => saved.Get(k).Value));
        }

        /// <summary>
        /// Incident editor, in the main window's font, of a rescue saved with Age 5: a click anywhere
        /// in the Age box, End and BackSpace empty it; 54 typed is saved as 54, 500 as the Maximum.
        /// </summary>
        [Fact]
        public void IncidentAgeTakesClicksAndKeysAndStaysInRange()
        {
            AedRecord rec = ImportSampleStick(Path.GetTempPath());
            var editor = new TemplateDataEditorControl();
            var form = new Form { Font = new System.Drawing.Font("Arial", 10F) };
            form.Controls.Add(editor);
            form.Show();
            Func<NumericUpDown> age = () => (NumericUpDown)Field(editor, "PatientAge");
            Func<string> saved = () => rec.LoadAllAedData().Rescues.Single().Data.ExtendedData.Get("PatientAge").Value;
            editor.Rescue = rec.LoadAllAedData().Rescues.Single();
            age().Value = 5;
            Assert.True(editor.Save());
            editor.Rescue = rec.LoadAllAedData().Rescues.Single();
            TextBox box = WizardTests.All(age()).OfType<TextBox>().Single();
            box.Focus();
            for (int x = 0; x < box.Width; x++)
            {
                // Every other click lower down, so that no two make a double click.
                int point = ((x % 2) * 10 + 3 << 16) | x;
                Send(box, 0x201, 1, point);
                Send(box, 0x202, 0, point);
                Type(box, Keys.End, Keys.Back);
                Assert.Equal("", age().Text);
                Type(box, (Keys)'5');
            }
            Type(box, (Keys)'4');
            Assert.True(editor.Save());
            Assert.Equal("54", saved());
            Type(box, Keys.Back, Keys.Back, (Keys)'5', (Keys)'0', (Keys)'0');
            Assert.True(editor.Save());
            Assert.Equal(age().Maximum.ToString(), saved());
            form.Close();
        }

        /// <summary>
        /// The editor's control for the template field with that key.
        /// </summary>
        static Control Field(Control editor, string key)
        {
            return WizardTests.All(editor).First(c => c.Tag is TemplateControlExtension && ((TemplateControlExtension)c.Tag).FieldDefinition.Key == key);
        }

        /// <summary>
        /// Each key as the message loop hands it on: key down, its character, key up.
        /// </summary>
        static void Type(Control box, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                bool digit = key >= (Keys)'0' && key <= (Keys)'9';
                Send(box, 0x100, (int)key, 0);
                if (digit || key == Keys.Back)
                    Send(box, 0x102, digit ? (int)key : 8, 0);
                Send(box, 0x101, (int)key, 0);
            }
        }

        static void Send(Control c, int msg, int wParam, int lParam)
        {
            Message m = Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
            if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        /// <summary>
        /// File > Import of the sample stick as a zip made in dir, after change if given; returns the
        /// imported record.
        /// </summary>
        static AedRecord ImportSampleStick(string dir, Action<Ionic.Zip.ZipFile> change = null)
        {
            string zip = Path.Combine(dir, Guid.NewGuid() + ".zip");
            using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
            {
                z.AddDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "stick"));
                change?.Invoke(z);
                z.Save(zip);
            }
            List<AedRecord> list = new List<AedRecord>();
            Assert.True(AEDStore.Instance.ImportZipppedAEDRaw(zip, list));
            return Assert.Single(list);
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
