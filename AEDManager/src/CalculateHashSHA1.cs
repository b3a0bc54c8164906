/*
 * Returns the SHA-1 digest of a byte array as a 40-character lowercase hex string.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace AEDManager
{
    public class CalculateHashSHA1
    {
     
      public string GenerateHash1(byte[] fileData)
        {
            string hash1 = "";
            string hexval = "";

            SHA1 sha1 = SHA1.Create();

            
            byte[] hash = sha1.ComputeHash(fileData);

            foreach (byte b in hash)
            {
                hexval = b.ToString("X").ToLower();
                // ToString("X") drops the leading zero, so a byte of 10 becomes "a" and is padded
                // to "0a".
                hash1 += ((hexval.Length == 1) ? "0" + hexval : hexval);
            }

            return hash1;
        }

    }
}
