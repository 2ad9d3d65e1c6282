/*
 * Checks a 24-hex-digit key against two nested digest layers and, if both match, reads two small
 * numbers out of it. The 12 key bytes carry two check bytes at each end, which must equal chosen
 * SHA-1 bytes of the middle eight; four of those eight must in turn equal chosen MD5 bytes of the
 * other four.
 */
using System.Collections.Generic;

namespace LicenseKey
{
    public class LicKey
    {
        /// <summary>
        /// Returns false on any length or digest mismatch, and assigns p and v only on success.
        /// </summary>
        public static bool decodeKey(string key, ref int p, ref int v)
        {
            if(key.Length!=24)
                return false;
            byte[] byteArray = HexStringToByteArray(key);

            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.AddRange(byteArray);

            byte srl1 = (byte)list[0];
            byte srl2 = (byte)list[1];
            byte srr1 = (byte)list[list.Count - 2];
            byte srr2 = (byte)list[list.Count - 1];

            // Two removals from the front and two from the back leave the middle 8 bytes.
            list.RemoveAt(0);
            list.RemoveAt(0);
            list.RemoveAt(list.Count - 1);
            list.RemoveAt(list.Count - 1);

            byteArray = (byte[])list.ToArray(typeof(byte));

            System.Security.Cryptography.HashAlgorithm hashSHA1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hashResultSHA1;
            hashResultSHA1 = hashSHA1.ComputeHash(byteArray);

            if (srl1 != hashResultSHA1[15] ||
                srl2 != hashResultSHA1[7] ||
                srr1 != hashResultSHA1[3] ||
                srr2 != hashResultSHA1[1])
                return false;

            byte segment1 = byteArray[0];
            byte segment2 = byteArray[3];
            byte segment3 = byteArray[4];
            byte segment4 = byteArray[7];

            list = new System.Collections.ArrayList();
            list.AddRange(byteArray);
            // Indexes shift after each removal: from middle bytes 0..7, removing at 0, 2, 2, 4
            // deletes original 0, 3, 4, 7 and keeps 1, 2, 5, 6, the complement of the segment
            // bytes above.
            list.RemoveAt(0);
            list.RemoveAt(2);
            list.RemoveAt(2);
            list.RemoveAt(4);

            byteArray = (byte[])list.ToArray(typeof(byte));

             //Calculate MD5

            System.Security.Cryptography.HashAlgorithm hashMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hashResult;

                hashResult = hashMD5.ComputeHash(byteArray);

            byte[] pam = { byteArray[0],byteArray[1] };
            byte[] vp = { byteArray[2],byteArray[3]};
                
            if (segment1 != hashResult[1] || 
                segment2 != hashResult[3] ||
                segment3 != hashResult[7] ||
                segment4 != hashResult[15])
                return false;

                // Only the low nibble is kept, so p and v run from 0 to 15; for example 0x3A gives
                // 10.
                p = pam[0]&0x0f;
                v = vp[0]&0x0f;
            return true;
        }
        private static byte[] HexStringToByteArray(string hexstring)
        {
            if (hexstring.Length % 2 != 0) {
                hexstring.PadRight(hexstring.Length + 1, '0');
            }
            byte[] array = new byte[hexstring.Length / 2];
            byte num = 0, num2 = 0;
            for (int i = 0; i < hexstring.Length; i += 2)
            {
                // Characters above 64 have 55 subtracted ('A' 65 gives 10), others 48 ('0' gives
                // 0); for example "1F" gives 1<<4 | 15 = 31.
                num = (byte)(((byte)hexstring[i] > 64) ? ((byte)hexstring[i] - 55) : ((byte)hexstring[i] - 48));
            num2 = (byte)(((byte)hexstring[i + 1] > 64) ? ((byte)hexstring[i + 1] - 55) : ((byte)hexstring[i + 1] - 48));
            array[i / 2] = (byte)((int)(num << 4) | (int)num2);


            }
            return array;
        }
    }
}
