/*
 * Reads a License XML element and decodes its enterprise number, provider time and provider
 * number. The Sign attribute is DES-decrypted into an RSA key in XML form, which then decrypts
 * each of the other three attributes through RSAEncrypter. Init must run before the getters, which
 * return null until then.
 */
using System;
using System.Xml;

namespace NetDiskDLL
{
    public class NetDiskReg : IDecryptAutho
    {
        private string decryptKey;
        private string number;
        private string providerDate;
        private string providerNumber;

        public NetDiskReg()
        {
            this.decryptKey = null;
            this.number = null;
            this.providerDate = null;
            this.providerNumber = null;
        }

        public void Init(String content)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops external entities or DTDs in the content from being fetched.
            xmlDoc.XmlResolver = null;
            // Malformed XML throws here, outside the try, so the exception reaches the caller and
            // the fields keep their previous values.
            xmlDoc.LoadXml(content);
            XmlNode root = xmlDoc.DocumentElement;
            // Any other root name clears every field rather than keeping values from an earlier
            // Init.
            if (root.Name.Equals("License"))
            {
                try
                {
                    // A missing attribute, bad Base64 or a DES failure throws and lands in the
                    // catch, which nulls all four fields; an RSA decryption failure instead gives
                    // null for that one field only.
                    this.decryptKey = DESEncrypter.Decrypt(root.Attributes["Sign"].Value);
                    this.number = RSAEncrypter.DecryptString(root.Attributes["EnterpriseNumber"].Value,decryptKey);
                    this.providerDate = RSAEncrypter.DecryptString(root.Attributes["ProviderTime"].Value, decryptKey);
                    this.providerNumber = RSAEncrypter.DecryptString(root.Attributes["ProviderNumber"].Value, decryptKey);
                }
                catch (Exception)
                {
                    this.decryptKey = null;
                    this.number = null;
                    this.providerDate = null;
                    this.providerNumber = null;
                }
            }
            else
            {
                this.decryptKey = null;
                this.number = null;
                this.providerDate = null;
                this.providerNumber = null;
            }
        }

        public String GetEnterpriseNumber()
        {
            return this.number;
        }

        public String GetProviderTime()
        {
            return this.providerDate;
        }

        public String GetProviderNumber()
        {
            return this.providerNumber;
        }
    }
}
