/*
 * Wraps a string so that XmlSerializer stores it encrypted. WriteXml writes
 * CryptographyUtils.Encrypt of DecryptedString into an Encrypted_String attribute, and ReadXml
 * reads that attribute back and decrypts it. The object itself holds only the plain text.
 */
using Common;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsXMLEncryptedString : IXmlSerializable
    {
        private string mDecryptedString;

        public string DecryptedString
        {
            get { return mDecryptedString; }
            set { mDecryptedString = value; }
        }

        public clsXMLEncryptedString()
        {
        }

        public clsXMLEncryptedString(string s)
        {
            DecryptedString = s;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // GetAttribute returns null when the attribute is absent, and that null is passed to
            // Decrypt as is.
            string encryptedString = reader.GetAttribute("Encrypted_String");
            DecryptedString = CryptographyUtils.Decrypt(encryptedString);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Encrypted_String", CryptographyUtils.Encrypt(DecryptedString));
        }

        #endregion IXmlSerializable Members
    }
}
