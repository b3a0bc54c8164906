/*
 * Checks the configuration template and .ADX reading. An empty configuration built from the
 * template must have every XMLField property set, with the enum options the typed accessors parse.
 * The shipped CONFIG.ADX must read into typed values, and must still do so under a decimal-comma
 * culture. InputXMLDocument must accept a manifest wrapped in Content and reject one without it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Schema;
using Xunit;

namespace AEDManager.Tests
{
    public class ConfigTemplateTests
    {
        const string Ns = "http://www.belvilin.com/AED";

        /// <summary>
        /// Both sides are sorted before comparing, so option order in the template does not matter,
        /// but a missing, extra or repeated name fails.
        /// </summary>
        static void AssertOptions<T>(XMLFieldEnumeration field)
        {
            Assert.Equal(Enum.GetNames(typeof(T)).OrderBy(s => s), field.EnumValues.OrderBy(s => s));
        }

        static string WriteAdx(string xml)
        {
            // GetTempFileName creates an empty, uniquely named file, which WriteAllText then
            // overwrites; the file is left behind afterwards.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void EmptyConfigFromTemplateHasEveryFieldTypedAsTheAccessorsRead()
        {
            AEDConfigurationData config = DataConverter.GenerateEmptyConfig();

            // Reflection covers every public property whose type is XMLField or derives from it,
            // and the property name is the failure message, so a null field is named.
            foreach (PropertyInfo p in typeof(AEDConfigurationData).GetProperties())
                if (typeof(XMLField).IsAssignableFrom(p.PropertyType))
                    Assert.True(p.GetValue(config) != null, p.Name);
            AssertOptions<PromptingLevel>(config.PromptingLevelFld);
            AssertOptions<InitPromptOption>(config.InitialPromptFld);
            AssertOptions<SVTSetting>(config.PediatricSVTSettingFld);
            AssertOptions<PrimaryLanguageOption>(config.PrimaryLanguageFld);
            AssertOptions<EnabledDisabled>(config.DualLanguageFld);
            AssertOptions<ShockEnergy>(config.AdultFirstShockEnergy);
            AssertOptions<CPRType>(config.Pediatric_Type);
            AssertOptions<CPRSound>(config.Adult_HandsOnlyCompSound);
            AssertOptions<CPRTimeoutOption>(config.Adult_FullTimeout);
        }

        [Fact]
        public void DefaultConfigAdxReadsThroughDataConverterWithTypedValues()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(DataConverter).Assembly.Location), "Resources", "CONFIG.ADX");

            AEDConfigurationData data = DataConverter.ToAEDConfig(file);
            DataConverter.ValidateAedConfigData(ref data);

            Assert.Equal(180, data.AdultVFVTRate);
            Assert.Equal(SVTSetting.Disabled, data.AdultSVTSetting);
            // The file stores compression_rate as 600, which reads as 60000 / 600 = 100
            // compressions per minute.
            Assert.Equal(100, data.Adult_FullCompRate.IntValue);
            Assert.Equal(CPRTimeoutOption.OnlyTime, data.Pediatric_FullTimeoutEnum);
            Assert.Equal(true, data.ElectrodeSelftestEnabled);
            Assert.Equal("Low Low High", data.AdultShockEnergyEnums.Value);
            Assert.True(data.AdultShockEnergyEnums.ValueIsWithinEnumeration);
            Assert.True(data.IsValid);

            // Under a culture with a decimal comma, a rate stored as 60000 / 90 still reads as 90.
            string rate90 = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ADX");
            // The replace needs the default file's exact text; if it matched nothing, the copy
            // would still read 100 and the assertion below would fail.
            File.WriteAllText(rate90, File.ReadAllText(file).Replace("compression_rate</Key><Value>600<", "compression_rate</Key><Value>666.666666666667<"));
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so a parse that follows the current
            // culture would misread the dot in 666.666666666667.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                data = DataConverter.ToAEDConfig(rate90);
                DataConverter.ValidateAedConfigData(ref data);
                Assert.Equal(90, data.Adult_FullCompRate.IntValue);
            }
            finally
            {
                // The culture is restored in finally, so a failed assertion does not leave later
                // tests running under de-DE.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UpdateManifestPassesInputSchemaAndIsRead()
        {
            string file = WriteAdx("<InputXML xmlns='" + Ns + "'><Signature><CipherText>AA==</CipherText><IV>AA==</IV></Signature>" +
                "<Content><Manifest><Upgrades><SCUPmanifest><Firmware><FileInfo><FileLocation>/fw/a.bin</FileLocation></FileInfo>" +
                "</Firmware></SCUPmanifest></Upgrades></Manifest></Content></InputXML>");

            // The leading slash of FileLocation is dropped from the returned name.
            Assert.Equal("fw/a.bin", new InputXMLDocument(file).FirmwareFileNameForUpgrade());
        }

        [Fact]
        public void AdxWithoutContentWrapperFailsInputSchema()
        {
            string file = WriteAdx("<InputXML xmlns='" + Ns + "'><Manifest /></InputXML>");

            // ThrowsAny also passes on types derived from XmlSchemaException, raised here by the
            // constructor.
            Assert.ThrowsAny<XmlSchemaException>(() => new InputXMLDocument(file));
        }
    }
}
