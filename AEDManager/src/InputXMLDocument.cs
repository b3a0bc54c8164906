/*
 * Loads an input XML file, validating it against Input.xsd from a schema folder beside the running
 * assembly, and then answers queries for firmware and prompt file locations and versions. Each
 * query passes the loaded document through DataConverter.UnWrapSignedXML2 and reads a fixed path
 * under the first child of the result.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace AEDManager
{
    public class InputXMLDocument
    {
        private XmlDocument doc;
        private XmlNamespaceManager nsmgr;
        private String prefix1;
        private System.IO.FileInfo rootFile;

        public InputXMLDocument(String filePth)
        {
            rootFile = new System.IO.FileInfo(filePth);
            XmlSchemaSet schemas = new XmlSchemaSet();
            System.IO.DirectoryInfo info = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).Directory;
            // The schema is found relative to the executable's directory, not the current working
            // directory.
            System.IO.FileInfo schema = new System.IO.FileInfo(System.IO.Path.Combine(info.FullName, "schema\\Input.xsd"));
            schemas.Add("http://www.belvilin.com/AED", schema.FullName);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = schemas;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;

            // Validation runs while Load reads the file, so content that breaks the schema
            // surfaces as an exception from the constructor.
            using (XmlReader reader = XmlReader.Create(filePth, settings))
            {
                doc = new XmlDocument();
                doc.Load(reader);
                // The "main" prefix lets the XPath queries name elements and must map to the same
                // namespace given to schemas.Add.
                nsmgr = new XmlNamespaceManager(doc.NameTable);
                prefix1 = "main";
                nsmgr.AddNamespace(prefix1, "http://www.belvilin.com/AED");
            }
        }

        public String FirmwareFileNameForUpgrade()
        {
            XmlNode root = DataConverter.UnWrapSignedXML2(doc, prefix1, nsmgr).FirstChild;
            // Trim strips leading and trailing slashes, so "/fw/app.bin/" becomes "fw/app.bin"; a
            // missing node makes SelectSingleNode return null and InnerText throw.
            return root.SelectSingleNode("main:Upgrades[1]/main:SCUPmanifest[1]/main:Firmware[1]/main:FileInfo[1]/main:FileLocation[1]", nsmgr).InnerText.Trim(new char[] { '/' });
        }
        public String PromptFileNameForUpgrade()
        {
            XmlNode root = DataConverter.UnWrapSignedXML2(doc, prefix1, nsmgr).FirstChild;
            return root.SelectSingleNode("main:Upgrades[1]/main:SCUPmanifest[1]/main:Prompts[1]/main:FileInfo[1]/main:FileLocation[1]", nsmgr).InnerText.Trim(new char[] { '/' });
        }
        public String FirmwareVersion()
        {
            XmlNode root = DataConverter.UnWrapSignedXML2(doc, prefix1, nsmgr).FirstChild;
            return root.SelectSingleNode("main:Upgrades[1]/main:SCUPmanifest[1]/main:Firmware[1]/main:FirmwareInfo[1]/main:Version[1]", nsmgr).InnerText.Trim(new char[] { '/' });
        }
        public String PromptVersion()
        {
            XmlNode root = DataConverter.UnWrapSignedXML2(doc, prefix1, nsmgr).FirstChild;
            // The prompt version comes from LanguageVersion under PromptInfo, not from a Version
            // element.
            return root.SelectSingleNode("main:Upgrades[1]/main:SCUPmanifest[1]/main:Prompts[1]/main:PromptInfo[1]/main:LanguageVersion[1]", nsmgr).InnerText.Trim(new char[] { '/' });
        }

    }
}
