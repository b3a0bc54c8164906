/*
 * Checks two decoders: OutputXMLDocument.ToErrors turning one namespaced error element into an
 * AEDError, and Utility's mask helpers rebuilding a value split across two packets.
 */
using System;
using System.IO;
using Xunit;

namespace AEDManager.Tests
{
    public class CoreTests
    {
        [Fact]
        public void ErrorsFileIsReadIntoAEDErrors()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<OutputXml xmlns='http://www.belvilin.com/AED'><Content><Errors xmlns:error='http://www.belvilin.com/AED/Error'>"
                + "<error:Err><error:id>300</error:id><error:nocc>2</error:nocc><error:sev>1</error:sev><error:sec>86400</error:sec>"
                + "<error:v1>1</error:v1><error:v2>2</error:v2><error:v3>3</error:v3><error:v4>255</error:v4></error:Err></Errors></Content></OutputXml>");

            AEDError error = Assert.Single(new OutputXMLDocument(path).ToErrors());

            Assert.Equal(300, error.ID);
            Assert.Equal(2, error.NoCC);
            Assert.Equal(255UL, error.V4);
            // sec counts seconds from the Unix epoch, so 86400, one day, gives midnight on 2
            // January 1970.
            Assert.Equal(new DateTime(1970, 1, 2), error.Time);
        }

        [Fact]
        public void FieldSplitOverTwoMaskedPacketsIsJoinedByTheSecondMasksWidth()
        {
            // 0x5A30 & 0x0FF0 = 0x0A30, and shifting down past the mask's four low zero bits gives
            // 0xA3; the second call gives 0x15.
            int high = Utility.ApplyMask(0x5A30, 0x0FF0);
            int low = Utility.ApplyMask(0x8015, 0x003F);

            Assert.Equal(0xA3, high);
            // The low mask is six bits wide, so 0xA3 << 6 = 0x28C0, and ORing in 0x15 gives
            // 0x28D5.
            Assert.Equal(0x28D5, (high << Utility.FindMaskDigits(0x003F)) | low);
        }
    }
}
