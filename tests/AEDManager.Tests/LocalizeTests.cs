using System.Globalization;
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
            Assert.Null(Localize.LoadString2("initial_prompt.NoSuchOption", CultureInfo.CurrentUICulture));
            Assert.Equal("Call 911", Localize.LoadString2("initial_prompt.Call_911", CultureInfo.CurrentUICulture));
        }

        [Fact]
        public void SwitchLanguageChangesCurrentLang()
        {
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
            Assert.Equal("", Localize.GetSupportedLang("Not-Set"));
            Assert.Equal("en-US", Localize.GetSupportedLang("en-GB"));
        }
    }
}
