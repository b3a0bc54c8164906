/*
 * Checks that CryptHelper.Sign over an element and Verify over the whole document agree, and that
 * editing a signed value afterwards makes Verify fail.
 */
using System.Xml;
using AEDManagerCore;
using Xunit;

namespace AEDManager.Tests
{
    public class CryptHelperTests
    {
        const string Ns = "http://www.belvilin.com/AED";

        static XmlDocument SignedDoc(CryptHelper helper, string value)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<InputXML xmlns='" + Ns + "'><Content><Config><Field><Key>K</Key><Value>" + value + "</Value></Field></Config></Content></InputXML>");
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("lns", Ns);
            // Only Content's first child, the Config element, is signed; the Signature element
            // holding the base64 cipher text and IV is appended to the root afterwards, outside
            // the signed part.
            EncryptedData sig = helper.Sign(doc.DocumentElement.SelectSingleNode("lns:Content", nsmgr).FirstChild);
            XmlElement s = doc.CreateElement("Signature", Ns);
            s.AppendChild(doc.CreateElement("CipherText", Ns)).InnerText = sig.CipherTextBase64;
            s.AppendChild(doc.CreateElement("IV", Ns)).InnerText = sig.IVBase64;
            doc.DocumentElement.AppendChild(s);
            return doc;
        }

        [Fact]
        public void SignedElementVerifiesAndTamperedOneFails()
        {
            var helper = new CryptHelper(new byte[32]);
            XmlDocument doc = SignedDoc(helper, "1");
            // The lns prefix is mapped because XPath needs a prefix to match elements in a default
            // namespace.
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("lns", Ns);
            Assert.True(helper.Verify(doc, nsmgr));

            // Changing Value from 1 to 2 inside the signed Config must make Verify return false.
            doc.DocumentElement.SelectSingleNode("lns:Content/lns:Config/lns:Field/lns:Value", nsmgr).InnerText = "2";
            Assert.False(helper.Verify(doc, nsmgr));
        }
    }
}
