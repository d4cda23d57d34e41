/*
 * xUnit tests check that licences not made with the key give null fields, and that the DES and RSA
 * helpers undo ciphertext built here.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace NetDiskDLL.Tests
{
    public class NetDiskDLLTests
    {
        private static string DesEncrypt(string key, string text)
        {
            using (DES des = DES.Create())
            {
                // DES needs an 8-byte key, so the string must be 8 ASCII characters. The same
                // bytes also serve as the IV.
                des.Key = des.IV = Encoding.ASCII.GetBytes(key);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// The refused cases are a wrong root, a License with no attributes, and a Sign made under
        /// another key.
        /// </summary>
        public static TheoryData<string> RefusedLicenses => new TheoryData<string>
        {
            "<Other />",
            "<License />",
            "<License Sign=\"" + DesEncrypt("OTHERKEY", "<RSAKeyValue />")
                + "\" EnterpriseNumber=\"1,\" ProviderTime=\"1,\" ProviderNumber=\"1,\" />",
        };

        [Theory]
        [MemberData(nameof(RefusedLicenses))]
        public void LicenseNotMadeWithTheKeyIsRefused(string content)
        {
            IDecryptAutho license = new NetDiskReg();
            license.Init(content);
            Assert.Null(license.GetEnterpriseNumber());
            Assert.Null(license.GetProviderTime());
            Assert.Null(license.GetProviderNumber());
        }

        [Fact]
        public void DesDecryptsUnderItsOwnKey()
        {
            // Non-ASCII text checks the UTF-8 round trip.
            Assert.Equal("Grüße, 网盘", DESEncrypter.Decrypt(DesEncrypt("KEY_HERE", "Grüße, 网盘")));
        }

        [Fact]
        public void RsaDecryptsWithItsOwnPrivateKeyOnly()
        {
            using (RSA rsa = RSA.Create(1024))
            using (RSA other = RSA.Create(1024))
            {
                byte[] cipher = rsa.Encrypt(Encoding.UTF8.GetBytes("E-0042"), RSAEncryptionPadding.Pkcs1);
                // Each cipher byte is written as a decimal plus a comma, so bytes 12 and 200
                // become "12,200,".
                string source = string.Join(",", cipher) + ",";
                Assert.Equal("E-0042", RSAEncrypter.DecryptString(source, rsa.ToXmlString(true)));
                // The wrong private key must give null, not throw.
                Assert.Null(RSAEncrypter.DecryptString(source, other.ToXmlString(true)));
            }
        }
    }
}
