/*
 * Turns a Base64 string into text by DES-decrypting its bytes with a fixed ASCII key that also
 * serves as the IV, then reading the result as UTF-8.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NetDiskDLL
{
    public class DESEncrypter
    {
        public static string Decrypt(string pToDecrypty)
        {
            string SKEY = "KEY_HERE";
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypty);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {

                // DES needs an 8-byte key and IV, so the ASCII form of the key string must be
                // exactly eight bytes or these setters throw.
                des.Key = ASCIIEncoding.ASCII.GetBytes(SKEY);
                des.IV = ASCIIEncoding.ASCII.GetBytes(SKEY);

                MemoryStream ms = new MemoryStream();
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock processes the last block and strips padding; a wrong key or
                    // corrupt input throws here, and the exception reaches the caller.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                string str = Encoding.UTF8.GetString(ms.ToArray());

                ms.Close();
                return str;
            }
        }
    }
}
