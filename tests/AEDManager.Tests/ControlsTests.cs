/*
 * Drives the application's WinForms screens in-process and checks what they show and store: the
 * self-test lists, the shock settings editor, the configuration editor's layout, password setup
 * and first start, Preferences and the AED list. Controls are reached by their designer names
 * through `Find`, and private members of `frmMain`, `Program` and `AEDStore` through reflection.
 * Tests that touch shared state (the password file in the app data directory, `AppConfig`
 * preferences and user level, the UI culture, the store's event) save it first and put it back in
 * a `finally`, so later tests see the same starting point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AEDManager.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Searches the whole control tree below `parent` and returns the first match; a missing
        /// name makes the `[0]` index throw, so a renamed designer control fails the test at this
        /// call.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Builds an event's sub-info: a "Daily" type plus a status whose enum text the caller
        /// picks, so one event can be made Completed and another Started.
        /// </summary>
        static List<Events_SubInfo> Sub(string status)
        {
            return new List<Events_SubInfo> {
                new Events_SubInfo { Name = "Type", Value = "1", EnumValue = "Daily", Show = 1 },
                new Events_SubInfo { Name = "Status", Value = "2", EnumValue = status, Show = 1 } };
        }

        [Fact]
        public void SelfTestListsCompletedSelfTestsAndErrors()
        {
            var aed = new AED();
            // Of the three events only the first is a completed "Selftest"; the started one and
            // the "Power On" one must be left out of the list.
            aed.EventLogData = new EventMetaDataList { EventDataList = new List<EventMetaData> {
                new EventMetaData(1000, Sub("Completed"), "Selftest", 1, 1),
                new EventMetaData(1100, Sub("Started"), "Selftest", 2, 1),
                new EventMetaData(1200, Sub("Completed"), "Power On", 3, 1) } };
            var control = new SelfTest();
            control.AED = aed;
            control.Errors = new List<AEDError> { new AEDError { ID = 255, Sec = 100 } };

            var tests = Find<ListView>(control, "listViewSelfTests");
            // One row proves both the status and the event-name filters.
            Assert.Single(tests.Items);
            Assert.Contains(new Localize(null).GetEventLogString("Daily"), tests.Items[0].SubItems[2].Text);
            // Error ID 255 is shown as two-digit upper-case hex with a 0x prefix.
            Assert.Equal("0xFF", Find<ListView>(control, "listViewErrors").Items[0].SubItems[1].Text);
        }

        /// <summary>
        /// Builds an enumeration field whose allowed values are `options` and whose current value
        /// is `value`.
        /// </summary>
        static XMLFieldEnumeration Field(string key, string value, params string[] options)
        {
            return new XMLFieldEnumeration { Key = key, Value = value, EnumValues = new List<string>(options) };
        }

        [Fact]
        public void ShockSettingsLoadFieldsAndRaiseDataChangedOnEdit()
        {
            var vfvt = new XMLFieldInt { Key = "adult_vfvt_rate", Value = "180", MinValue = 150, MaxValue = 250 };
            var svt = new XMLFieldInt { Key = "adult_svt_rate", Value = "200", MinValue = 150, MaxValue = 300 };
            var setting = Field("adult_svt_setting", "Value", "Disabled", "NoTherapy", "Value");
            var first = Field("adult_shock_energy_first", "Low", "Low", "High");
            var second = Field("adult_shock_energy_second", "Low", "Low", "High");
            var third = Field("adult_shock_energy_third", "High", "Low", "High");
            // The energy protocol options are the three per-shock energies joined by spaces, so
            // choosing one sets the first, second and third fields together.
            var options = Field("shock_energy_Enums_Adult", "Low Low High", "Low Low High", "High High High");

            // The control is hosted on a shown form for the edits below; the `finally` closes that
            // form.
            var control = new ShockSettingControl();
            var form = new Form();
            form.Controls.Add(control);
            form.Show();
            try
            {
                control.UnderlyingData = new ShockSettingControl.ShockData(vfvt, svt, setting, first, second, third, options);
                var vfvtNumeric = Find<UIConfigNumericUpDownControl>(control, "numericVFVTRate");
                var energy = Find<UIConfigComboBoxControl>(control, "cbShockEnergyProtocol");
                Assert.Equal(180, vfvtNumeric.NumericUpDownValue);
                Assert.Equal(200, Find<UIConfigNumericUpDownControl>(control, "numericSVTRate").NumericUpDownValue);
                Assert.Equal("Low Low High", energy.ComboboxSelectedValue);

                int raised = 0;
                control.DataChanged += (s, e) => raised++;
                // Picking "High High High" must split back into all three shock fields and raise
                // `DataChanged` at least once.
                energy.ComboboxSelectedValue = "High High High";
                Assert.NotEqual(0, raised);
                Assert.Equal(new[] { "High", "High", "High" }, new[] { first.Value, second.Value, third.Value });

                vfvtNumeric.NumericUpDownValue = 190;
                // Numeric edits are written back to the field as text.
                Assert.Equal("190", vfvt.Value);

                // Without SVT therapy by rate there is no SVT rate to edit.
                Find<UIConfigComboBoxControl>(control, "cbSVTSetting").ComboboxSelectedValue = "Disabled";
                // The SVT rate box is emptied rather than hidden, so its `UnderlyingData` goes
                // null.
                Assert.Null(Find<UIConfigNumericUpDownControl>(control, "numericSVTRate").UnderlyingData);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// The Summary page's configuration editor, set up as frmMain's configControlAED, keeps the
        /// designer's three rows (about 867 px): under Mono the AED INFORMATION group box grew by a
        /// line on every layout pass and pushed Volume Level, the time settings and Save Configuration
        /// thousands of pixels down.
        /// </summary>
        [Fact]
        public void ConfigEditorRowsStayAtTheirDesignedHeight()
        {
            var config = new ConfigControl { AutoScroll = true, AutoSize = true, Dock = DockStyle.Fill };
            // The sample configuration is loaded from the test output's Resources folder, so the
            // file has to be copied there on build.
            config.AEDConfigData = DataConverter.ToAEDConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "CONFIG.ADX"));
            config.UpdateState();
            using (var form = new Form { ClientSize = new Size(908, 632) })
            {
                form.Controls.Add(config);
                form.Show();
                // An explicit layout pass after showing exercises the growth described above;
                // without it the first layout alone might pass.
                config.PerformLayout();
                var main = Find<TableLayoutPanel>(config, "tableLayoutPanelMain");
                // The designed height is about 867 px, so 850 to 900 allows small font differences
                // but catches growth by even a few lines.
                Assert.InRange(main.Height, 850, 900);
                // Each control's top, taken relative to the main panel, must lie between 300 px
                // and the panel's bottom; a pushed-down control lands far past the height.
                foreach (string name in new[] { "cbPromptVolume", "btnSyncDateTime", "btnSaveConfig" })
                    Assert.InRange(main.PointToClient(Find<Control>(config, name).PointToScreen(Point.Empty)).Y, 300, main.Height);
            }
        }

        [Fact]
        public void SetPasswordWritesHashThatTheSplashCheckAccepts()
        {
            // The app data directory may not exist on a fresh machine, and the password file must
            // not be lost: its bytes are kept and put back, or the file is deleted if it was
            // absent.
            Globals.AppDataDirectory.Create();
            string path = Path.Combine(Globals.AppDataDirectory.FullName, "AEDManager.BIN");
            byte[] saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
            var form = new SetPassword();
            try
            {
                form.SetIntialPassword(true);
                form.Show();
                Find<TextBox>(form, "textBoxNew").Text = "s3cret";
                Find<TextBox>(form, "textBoxConfirm").Text = "s3cret";
                // OK writes the hashed password to the file and sets the dialog result checked
                // below.
                Find<Button>(form, "buttonOK").PerformClick();

                // The same read and comparison as SplashForm.buttonContinue_Click.
                string stored;
                // The file holds one length-prefixed string, read back with
                // `BinaryReader.ReadString`.
                using (var reader = new BinaryReader(new FileStream(path, FileMode.Open)))
                    stored = reader.ReadString();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Utility.Encrypt_Password("s3cret"), stored);
                // A different password must hash to something else, so the check is not passing
                // for any input.
                Assert.NotEqual(Utility.Encrypt_Password("wrong"), stored);
            }
            finally
            {
                form.Dispose();
                if (saved != null) File.WriteAllBytes(path, saved); else File.Delete(path);
            }
        }

        /// <summary>
        /// Program.Main with no password file: the first password is set before the splash shows,
        /// and the next start does not ask again.
        /// </summary>
        [Fact]
        public void StartAsksForTheFirstPasswordBeforeTheSplashOnlyOnce()
        {
            string path = Path.Combine(Globals.AppDataDirectory.FullName, "AEDManager.BIN");
            string lang = AppConfig.Preferences.Lang;
            AppConfig.Preferences.Lang = "en-US";
            // With no password file the first start must ask for one.
            File.Delete(path);
            // `Program.Main` is not public, so it is found by name through reflection and run
            // twice in a row.
            MethodInfo main = typeof(frmMain).Assembly.GetType("AEDManager.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            var seen = new List<string>();
            // The timer ticks on the UI thread while each `Main` runs its message loop; every 200
            // ms it answers whatever form is visible.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    if (f is SetPassword)
                    {
                        seen.Add("password");
                        // Both boxes get the same password so the dialog accepts it on OK.
                        Find<TextBox>(f, "textBoxNew").Text = Find<TextBox>(f, "textBoxConfirm").Text = "first1";
                        Find<Button>(f, "buttonOK").PerformClick();
                    }
                    else if (f is SplashForm)
                    {
                        seen.Add("splash");
                        Application.ExitThread(); // ends this start's message loop only
                    }
            };
            timer.Start();
            try
            {
                main.Invoke(null, null);
                main.Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
                AppConfig.Preferences.Lang = lang;
                // The closed main forms stop listening to the shared store.
                typeof(AEDStore).GetField("AEDStateChanged", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(AEDStore.Instance, null);
            }
            // The first start shows the password dialog then the splash; the second, now finding
            // the file, goes straight to the splash.
            Assert.Equal(new[] { "password", "splash", "splash" }, seen);
            using (var reader = new BinaryReader(new FileStream(path, FileMode.Open)))
                Assert.Equal(Utility.Encrypt_Password("first1"), reader.ReadString());
            // The file made by this test is removed so other tests start without a password.
            File.Delete(path);
        }

        /// <summary>
        /// A factory user's factory program path, typed in Preferences, is kept when it closes with OK.
        /// </summary>
        [Fact]
        public void FactoryPathSetInPreferencesIsKeptOnOK()
        {
            // User level, factory path, language and UI culture are global; each is saved here and
            // restored in the `finally`.
            Permission level = AppConfig.UserLevel;
            string path = AppConfig.Preferences.FactoryprogrammingPath, lang = AppConfig.Preferences.Lang;
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            AppConfig.UserLevel = Permission.FACTORY;
            // A language already chosen and in use, so that no message box asks for one.
            AppConfig.Preferences.Lang = "en-US";
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                // A minimal main window serves as the Preferences owner, and both are disposed
                // before the assertion.
                using (frmMain main = LocalizeTests.BareMainWindow())
                using (var prefs = new PrefForm(main))
                {
                    prefs.Show();
                    Find<TextBox>(prefs, "txtFacProgPath").Text = "/srv/factory";
                    // The path is only kept if OK stores it into `AppConfig.Preferences`; the
                    // assertion reads it after the form is gone.
                    Find<Button>(prefs, "buttonOK").PerformClick();
                }
                Assert.Equal("/srv/factory", AppConfig.Preferences.FactoryprogrammingPath);
            }
            finally
            {
                AppConfig.UserLevel = level;
                AppConfig.Preferences.FactoryprogrammingPath = path;
                AppConfig.Preferences.Lang = lang;
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        /// <summary>
        /// The AED list shows a connected AED whose load failed as an error node.
        /// </summary>
        [Fact]
        public void ConnectedAEDWhoseLoadFailedIsListedAsAnError()
        {
            // The record goes through loading, gets connected, then fails to load, the sequence a
            // real connected AED takes when its data cannot be read.
            var rec = new AedRecord(1, "G5T000999", "G5T000999", "", "G5");
            rec.UpdateState(AEDState.Loading);
            rec.SetConnectionState(AedRecord.AedConnection.AED_Connected);
            rec.UpdateState(AEDState.LoadingError);
            var root = new TreeNode();
            using (frmMain main = LocalizeTests.BareMainWindow())
            {
                // The bare window gets a `Localize` through reflection before its private
                // `RefreshAEDList` builds the list.
                typeof(frmMain).GetField("_localize", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new Localize(main));
                // The overload is picked by its parameter types; the nodes are added under `root`,
                // which the test then inspects.
                typeof(frmMain).GetMethod("RefreshAEDList", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(TreeNode), typeof(IEnumerable<AedRecord>), typeof(bool) }, null)
                    .Invoke(main, new object[] { root, new[] { rec }, false });
            }
            // The single node shows the serial followed by the localized error word in
            // parentheses.
            Assert.Equal("G5T000999 (" + new Localize(null).LocalString("localized_string_error") + ")", Assert.Single(root.Nodes.Cast<TreeNode>()).Text);
        }
    }
}
