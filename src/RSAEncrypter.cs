/*
 * Decrypts a value given as comma-separated decimal byte values, using an RSA key supplied as an
 * XML string, with PKCS#1 v1.5 padding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace NetDiskDLL
{
    public class RSAEncrypter
    {
        /// <summary>
        /// 私钥解密
        /// </summary>
        public static string DecryptString(string sSource, string sPrivateKey)
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(sPrivateKey);
            // Encrypting a dummy byte yields an array the size of the key's modulus, which the
            // parsed bytes then overwrite in place; empty items leave their slot unchanged.
            byte[] pText = provider.Encrypt(Encoding.UTF8.GetBytes("a"), false);
            string[] sText = sSource.Split(',');

            for (int iLoop = 0; iLoop < sText.Length; iLoop++)
            {
                if (sText[iLoop] != "")
                {
                    pText[iLoop] = Byte.Parse(sText[iLoop]);
                }
            }
            try
            {
                Byte[] bt = provider.Decrypt(pText, false);
                String s = Encoding.UTF8.GetString(bt);

                return s;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
