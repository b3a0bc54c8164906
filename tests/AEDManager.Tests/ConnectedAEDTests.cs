using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AEDManager.Tests
{
    /// <summary>
    /// An AED plugged in: the AED stand-in (stubs/AED) mounts the sample AED's root files while
    /// AEDStore watches the drives, and each job talks to it through AED and AEDConfiguration as
    /// the main window does. Mounts a loop image, so it runs as root.
    /// </summary>
    public class ConnectedAEDTests : IDisposable
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        readonly AEDStore store = AEDStore.Instance;
        readonly Process device;

        /// <summary>
        /// Each test meets the sample AED as a new one: what other tests left of it is deleted first.
        /// </summary>
        public ConnectedAEDTests()
        {
            foreach (AedRecord rec in store.AllAEDs.Where(r => r.Serial == "G5T000123"))
            {
                string folder = rec.AedFullPath;
                store.ClearAEDfromDB(rec);
                Directory.Delete(folder, true);
            }
            store.StartWatchingDrives();
            device = Process.Start(new ProcessStartInfo("mono", Path.Combine(Bin, "AEDDevice.exe") + " " + Path.Combine(Bin, "Data", "stick", "CSCG5_G5T000123", "utc1718000000"))
                { UseShellExecute = false, RedirectStandardInput = true });
        }

        public void Dispose()
        {
            Unplug();
            store.StopWatchingDrives();
        }

        /// <summary>
        /// Stops the stand-in and tells whether the AED left Connected.
        /// </summary>
        bool Unplug()
        {
            if (!device.HasExited)
                device.StandardInput.WriteLine();
            device.WaitForExit();
            return DriveWatchTests.Within(15, () => !store.ConnectedAEDs.Any());
        }

        /// <summary>
        /// The AED once it is shown under Connected, loaded from the device (after a restart, a new
        /// AED object).
        /// </summary>
        AED Connected()
        {
            AedRecord rec = null;
            Assert.True(DriveWatchTests.Within(60, () => (rec = store.ConnectedAEDs.FirstOrDefault(r => r.Aed != null && r.Aed.IsConnectedAndReady)) != null));
            return rec.Aed;
        }

        static string OnDevice(AED aed, string file)
        {
            return Path.Combine(aed.Drive.RootDirectory.FullName, file);
        }

        [Fact]
        public void PluggedInAEDIsLoadedAndUnpluggingDisconnectsIt()
        {
            AED aed = Connected();
            Assert.True(aed.IsRealAED);
            Assert.Equal("G5T000123", aed.Data.Serial);
            Assert.Equal("Low", aed.Configuration.Data.Get("prompt_sound_level").Value);
            Assert.NotEmpty(aed.Data.Errors);
            Assert.NotEmpty(aed.EventLogData.EventDataList);
            Assert.NotEmpty(aed.RescueList);

            Assert.True(Unplug());
            Assert.False(aed.IsConnected);
        }

        /// <summary>
        /// Toolbar Save as administrator: the AED restarts with the new setting and the program
        /// shows no M130x message.
        /// </summary>
        [Fact]
        public void ChangedSettingIsAppliedByTheRestartedAED()
        {
            AED aed = Connected();
            aed.Configuration.Data.Get("prompt_sound_level").Value = "Maximum";
            Assert.Empty(ImportTests.WaitForClosingMessageBoxes(() => aed.Configuration.Save()));

            aed = Connected();
            Assert.Equal("Maximum", aed.Configuration.Data.Get("prompt_sound_level").Value);
            Assert.Equal("Maximum", DataConverter.ToAEDConfig(OnDevice(aed, "CONFIG.ADX")).Get("prompt_sound_level").Value);

            // An AED that does not hold the setting answers "New Config not applied": the program
            // says the save failed and keeps the setting, in memory and on disk, as the AED has it.
            string config = OnDevice(aed, "CONFIG.ADX");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), @"<Field>\s*<Key>prompt_sound_level</Key>.*?</Field>", "", RegexOptions.Singleline));
            aed.Configuration.Data.Get("prompt_sound_level").Value = "Low";
            Assert.Single(ImportTests.WaitForClosingMessageBoxes(() => aed.Configuration.Save()));
            Assert.Equal("Maximum", aed.Configuration.Data.Get("prompt_sound_level").Value);
            Assert.Equal("Maximum", BackedByFile.LoadFromFile<AEDConfiguration>(aed.Configuration.GetBackingFile()).Data.Get("prompt_sound_level").Value);
        }

        [Fact]
        public void CtrlF8ClearsTheErrorsOnTheAED()
        {
            AED aed = Connected();
            aed.ClearAllErrors();

            aed = Connected();
            Assert.Empty(new OutputXMLDocument(OnDevice(aed, "ERRORS.ADX")).ToErrors());
            Assert.Empty(aed.Data.Errors);
        }

        /// <summary>
        /// The sample AED's clock stands at its configuration's rtc_time (2024). Sync Date/Time on
        /// the Summary page's editor, with (UTC-05:00) chosen and the question answered Yes, sets
        /// the clock to this machine's and the time zone to the one chosen.
        /// </summary>
        [Fact]
        public void SyncDateTimeSetsTheAEDsClockAndTimeZone()
        {
            AED aed = Connected();
            Assert.InRange(aed.Configuration.Data.RTCTime.IntValue.Value, 1718000000, 1718000000 + 600);
            using (var main = LocalizeTests.BareMainWindow())
            {
                var editor = (ConfigControl)main.Controls.Find("configControlAED", true)[0];
                editor.AED = aed;
                editor.UpdateState();
                ((UIConfigComboBoxControl)editor.Controls.Find("cbTimeZone", true)[0]).ComboboxSelectedValue = "-300";
                MethodInfo click = typeof(ConfigControl).GetMethod("btnSyncDateTime_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                IntPtr handle = main.Handle; // for Invoke; the window stays hidden
                Assert.Single(ImportTests.WaitForClosingMessageBoxes(() => main.Invoke((MethodInvoker)(() => click.Invoke(editor, new object[] { null, EventArgs.Empty })))));
            }

            aed = Connected();
            long now = (long)(DateTime.UtcNow - Globals.EPOCH).TotalSeconds;
            long rtc = long.Parse(Regex.Match(File.ReadAllText(OnDevice(aed, "DATA.TXT")), @"RtcTime: (\d+)").Groups[1].Value);
            Assert.InRange(rtc, now - 60, now + 60);
            Assert.Equal(-300, aed.Configuration.Data.TimeZoneFld.IntValue);
            Assert.Equal(TimeSpan.FromHours(-5), aed.Configuration.Data.SelectedTimeZone.BaseUtcOffset);
        }
    }
}
