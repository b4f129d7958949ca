/*
 * Holds the login for the web service and serialises the password only in encoded form.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauLoginInfo
    {
        public string Username;
        /// <summary>
        /// Excluded from XML so that only EncPassword carries the password when the login is saved.
        /// </summary>
        [XmlIgnore]
        public string Password { get; set; }

        /// <summary>
        /// The getter encodes the UTF-8 bytes of Password as Base64 and the setter decodes them
        /// back, so a round trip restores the text; a null Password makes the getter throw.
        /// </summary>
        public string EncPassword
        {
            get
            {
                return Encrypt(Password);
            }
            set
            {
                Password = Decrypt(value);
            }
        }
        public string SvdVersion { get; set; }
        /// <summary>
        /// Starts with the demo account, which the handler maps to demo access.
        /// </summary>
        public EurobauLoginInfo()
        {
            Username = "democalc@vendor.example";
            EncPassword = Encrypt("DEMO_PASSWORD");
        }

        public EurobauLoginInfo(EurobauLoginInfo eli)
        {
            Username = eli.Username;
            Password = eli.Password;
            SvdVersion = eli.SvdVersion;
        }

        public static string Encrypt(string value)
        {
            byte[] byt = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(byt);
        }
        public static string Decrypt(string value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
        /// <summary>
        /// Compares only username and password; SvdVersion is ignored.
        /// </summary>
        public bool IsEqual(EurobauLoginInfo li)
        {
            return Username == li.Username && Password == li.Password;
        }
        public string GetEncryptionKey()
        {
            return Username;
        }
    }
}
