using System.Xml;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace AEDManagerCore
{
    public struct EncryptedData
    {
        public byte[] CipherText;
        public byte[] IV;
        public EncryptedData(byte[] cipherText, byte[] iv)
        {
            CipherText = cipherText;
            IV = iv;
        }
        public string CipherTextBase64
        {
            //Convert cipherText byte[] into a base64-encoded string
            get { return Convert.ToBase64String(CipherText); }
        }
        public string IVBase64
        {
            //Convert iv byte[] into a base64-encoded string
            get { return Convert.ToBase64String(IV); }
        }
    }
    public class CryptHelper
    {
        private RandomNumberGenerator rand;
        private byte[] key;

        public CryptHelper(byte[] key)
        {
            rand = RandomNumberGenerator.Create();
            this.key = key;
        }
        /// <summary>
        /// Given an XML element, create a signed copy of the element
        /// </summary>
        /// <param name="ele"></param>
        /// <returns></returns>
        public EncryptedData Sign(XmlNode ele)
        {
            // Signing algorithm:
            // 1) Sign the XML doc: calculate its SHA1 hash
            // 2) Encrypt the data with AES. Return the encrypted data (store it inside of an XML element)
            byte[] content = XMLToUTFByteArray(ele);
            byte[] sha1;
            sha1 = CalculateSHA1(content);
            // Only the 20-byte hash is encrypted, not the content itself.
            return Encrypt(sha1);
        }
        /// <summary>
        /// Takes a previously signed doc, verifies the integrity of it
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>Returns whether doc integrity and authenticity is confirmed</returns>
        public bool Verify(XmlDocument doc, XmlNamespaceManager nsmgr)
        {
            XmlNode root = doc.DocumentElement;
            // The signed element must be the first child of lns:Content, and lns:Signature must
            // hold CipherText and IV. A missing node throws NullReferenceException.
            XmlNode content = root.SelectSingleNode("lns:Content", nsmgr);
            XmlNode contentRoot = content.FirstChild;
            //Do some data extraction
            byte[] plainTextData = CalculateSHA1(XMLToUTFByteArray(contentRoot));
            XmlNode sig = root.SelectSingleNode("lns:Signature", nsmgr);
            XmlNode cipherTextB64 = sig.SelectSingleNode("lns:CipherText", nsmgr);
            // Malformed base64 throws FormatException.
            byte[] cipherText = Convert.FromBase64String(cipherTextB64.InnerText);
            XmlNode ivB64 = sig.SelectSingleNode("lns:IV", nsmgr);
            byte[] iv = Convert.FromBase64String(ivB64.InnerText);
            //Verification procedure: 
            // 1) Check the authenticity of the signature: decrypt the data
            // 2) Confirm that the decrypted SHA1 hash matches the SHA1 hash of the data inside the doc
            //Both of these checks must pass before believing that the server even intended the data in the doc to be sent
            byte[] decryptedSig = Decrypt(cipherText, iv);
            return IsDataEqual(plainTextData, decryptedSig);
        }
        /// <summary>
        /// Compares two byte arrays for element-wise equality and length equality
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns></returns>
        static bool IsDataEqual(byte[] array1, byte[] array2)
        {
            // Both arrays must be non-null. A length mismatch returns false before any byte is
            // compared.
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Given an xml node, return the XML serialized into UTF byte array
        /// </summary>
        /// <param name="ele"></param>
        /// <returns></returns>
        public static byte[] XMLToUTFByteArray(XmlNode ele)
        {
            using (MemoryStream fs = new MemoryStream())
            {
                // No BOM is written, and Sign and Verify must serialize the same way for their
                // hashes to match. The writer is disposed so it flushes before ToArray.
                using (XmlTextWriter xtw = new XmlTextWriter(fs, new UTF8Encoding(false)))
                {
                    ele.WriteTo(xtw);
                }
                return fs.ToArray();
            }
        }
        /// <summary>
        /// Given the data: tries to calculate the SHA1 hash of it
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static byte[] CalculateSHA1(byte[] input)
        {
            SHA1CryptoServiceProvider sHA1 = new SHA1CryptoServiceProvider();
            return sHA1.ComputeHash(input);
        }
        /// <summary>
        /// Helper method for encrypting a block of data using our key
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public EncryptedData Encrypt(byte[] plainText)
        {
            //Use Rijndael instead of AES since we need to specify the block size to be 256 bits.
            byte[] iv = new byte[32];
            // A fresh random IV is used on each call, so signing the same node twice gives
            // different ciphertext. Its 32 bytes match the 256-bit block.
            rand.GetBytes(iv);
            using (MemoryStream ms = new MemoryStream())
            {
                Rijndael rijAlg = Rijndael.Create();
                // BlockSize must be set before IV, because the IV setter requires a length equal
                // to the block size. Under the default 128-bit block, a 32-byte IV is rejected.
                rijAlg.BlockSize = 256;
                // The key must be 16, 24 or 32 bytes long, or this assignment throws.
                rijAlg.Key = key;
                rijAlg.IV = iv;
                ICryptoTransform encryptor = rijAlg.CreateEncryptor();
                // Disposing the CryptoStream writes the final padded block before ms.ToArray reads
                // it. For example, a 20-byte SHA1 hash pads to one 32-byte block.
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    cs.Write(plainText, 0, plainText.Length);
                }
                return new EncryptedData(ms.ToArray(), iv);
            }
        }
        /// <summary>
        /// Helper method for decrypting a block of data with a key.
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public byte[] Decrypt(byte[] cipherText, byte[] iv)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Rijndael rijAlg = Rijndael.Create();
                // Block size, key and IV must match those used in Encrypt, or the output will not
                // equal the hash.
                rijAlg.BlockSize = 256;
                rijAlg.Key = key;
                rijAlg.IV = iv;
                ICryptoTransform decryptor = rijAlg.CreateDecryptor();
                // Closing the stream removes the padding, so a wrong key or IV can throw a
                // CryptographicException here instead of returning data.
                using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write))
                {
                    cs.Write(cipherText, 0, cipherText.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
