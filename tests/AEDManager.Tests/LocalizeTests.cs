/*
 * Tests the Localize lookups: message and error-code text, string lookup through an owner control,
 * the null result for an unknown key, switching language, and mapping a language to a supported
 * one. The last test opens the help file from the main window. Tests that change process-wide
 * state (the thread's UI culture, AppConfig.Preferences.Lang, PATH) save it first and put it back
 * in a finally block, so later tests start from the same settings. BareMainWindow builds a frmMain
 * that skips the work its constructor does after InitializeComponent.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AEDManager.Tests
{
    public class LocalizeTests
    {
        [Fact]
        public void MessageIsShownWithItsCode()
        {
            // The code goes after the message text, separated by one space: "Could not find file."
            // plus "M1101".
            Assert.Equal("Could not find file. M1101", Localize.LocalMessage("localized_msg_Could_not_find_file", "M1101"));
        }

        [Fact]
        public void ErrorCodesGetTheirMessagesFromTheTable()
        {
            // errDictionary is filled while the class initializes, before any other lookup.
            Assert.Equal("Amplifier Failure Indicated", Localize.ErrDisplayString("607"));
        }

        [Fact]
        public void LocalStringLooksUpThroughOwnerControl()
        {
            using (var form = new Form())
            {
                Assert.Equal("File", new Localize(form).LocalString("localized_string_File"));
            }
        }

        [Fact]
        public void LoadString2IsNullForUnknownKey()
        {
            // An unknown key gives null, not the key itself or an empty string, while a known key
            // with the same prefix gives its text.
            Assert.Null(Localize.LoadString2("initial_prompt.NoSuchOption", CultureInfo.CurrentUICulture));
            Assert.Equal("Call 911", Localize.LoadString2("initial_prompt.Call_911", CultureInfo.CurrentUICulture));
        }

        [Fact]
        public void SwitchLanguageChangesCurrentLang()
        {
            // Saved so the finally block can restore the thread's UI culture for later tests,
            // whatever SwitchLanguage leaves it as.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                var localize = new Localize(null);
                localize.SwitchLanguage(new CultureInfo("fr-FR"));
                Assert.Equal("fr-FR", localize.GetCurrentLang());
                localize.SwitchLanguage(new CultureInfo("en-US"));
                Assert.Equal("en-US", localize.GetCurrentLang());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void UnsupportedLanguageGivesEmptyAndSameLanguageMapsToSupported()
        {
            // An unsupported name gives "", not null; another region of a supported language,
            // en-GB here, maps to that language's supported culture, en-US.
            Assert.Equal("", Localize.GetSupportedLang("Not-Set"));
            Assert.Equal("en-US", Localize.GetSupportedLang("en-GB"));
        }

        /// <summary>
        /// The main window as InitializeComponent leaves it: with no language chosen its constructor
        /// stops there, before the splash, the store and the drive watching.
        /// </summary>
        internal static frmMain BareMainWindow()
        {
            string lang = AppConfig.Preferences.Lang;
            // "Not-Set" makes the constructor stop early, and the finally block restores the real
            // setting even if the constructor throws.
            AppConfig.Preferences.Lang = "Not-Set";
            try
            {
                return new frmMain();
            }
            finally
            {
                AppConfig.Preferences.Lang = lang;
            }
        }

        /// <summary>
        /// Help > View Help hands the language's help file beside the exe to the desktop's opener
        /// (here a stand-in xdg-open on PATH that records what it is given).
        /// </summary>
        [Fact]
        public void ViewHelpOpensTheLanguagesHelpFile()
        {
            // Each run gets its own folder, so runs cannot see each other's recorded file.
            string bin = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string opened = Path.Combine(bin, "opened");
            // The script writes its first argument to the file "opened", which lets the test read
            // the path the handler passed.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            // The script must be executable before the click, so the test waits for chmod to
            // finish.
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH"), lang = AppConfig.Preferences.Lang;
            // The folder goes first on the colon-separated PATH, so this xdg-open is found before
            // any other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var form = BareMainWindow())
                {
                    // Set after the window is built, because BareMainWindow restores the old
                    // language on return; the handler then finds the en-US folder.
                    AppConfig.Preferences.Lang = "en-US";
                    typeof(frmMain).GetMethod("viiewHelpToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, EventArgs.Empty });
                }
                // The opener runs as a separate process, so the test polls up to 50 times at 100
                // ms (about 5 s). If the file never appears, ReadAllText throws and the test
                // fails.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) Thread.Sleep(100);
                string file = File.ReadAllText(opened).Trim();
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "en-US"), Path.GetDirectoryName(file));
                Assert.Contains("View Help", File.ReadAllText(file));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                AppConfig.Preferences.Lang = lang;
                Directory.Delete(bin, true);
            }
        }
    }
}
