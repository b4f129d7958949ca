/*
 * Encrypts one element of an XML file in place with W3C XML Encryption and decrypts it again,
 * using AES keys derived by PBKDF2 from a user string or from the name of a license mode. Each
 * public method loads the document, builds a key, and hands it to Encrypt or Decrypt. Those swap
 * the element for an EncryptedData element, or swap it back. Reading first tries the current key
 * derivation and then the legacy one. Project files try the keys of every license mode in turn and
 * report which mode's key opened the file.
 */
using LanbeVio.DataTypes.Error;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Internal.Project
{
	/// <summary>
	///  File encryption toolbox.
	/// </summary>
	public static class Encryption
	{
        public static void EncryptEurobauFile(string user, string filePath, string name, AvaError ae)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(filePath);
            }
            catch (Exception ex)
            {
                ae.OnError("Eurobau-Daten schreiben", ErrorType.Fatal, ex.Message);
            }
 
            // The user string is the PBKDF2 password, so DecryptEurobauFile must get the same user
            // to read the file back.
            using (Aes keyAes = CreateKey(user))
            {
                // Encrypt the given element
                // and replace it with its encrypted counterpart.
                Encrypt(xmlDoc, name, keyAes, ae);

                // Save the document.
                xmlDoc.Save(filePath);
            }
        }
        /// <summary>
        /// rootName is the tag whose first occurrence gets encrypted, together with its own start
        /// and end tags.
        /// </summary>
        public static void EncryptAvaFile(AccessControlClass.LizenzMode mode, string filePath, AvaError ae, string rootName="SYDANIX-AVA-Projekt")
        {
            // Full-version project files stay plain text and are not even loaded; the other modes
            // are encrypted with a key built from the mode's name.
            if (mode == AccessControlClass.LizenzMode.Vollversion)
                return;

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(filePath);
            }
            catch (Exception ex)
            {
                ae.OnError("Projektdatei schreiben", ErrorType.Fatal, ex.Message);
            }
            
            using (Aes keyAes = CreateKey(mode))
            {
                // Encrypt the root element
                // and replace it with its encrypted counterpart.
                Encrypt(xmlDoc, rootName, keyAes, ae);

                // Save the document.
                xmlDoc.Save(filePath);
            }
        }


		/// <summary>
        /// Loads and, if encrypted, decrypts the product data document
        /// </summary>
        /// <returns> the document or null in case of a file or decryption error</returns>
        public static XmlDocument? DecryptEurobauFile(string user, FileStream fs, AvaError ae)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
				xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(fs);
            }
            catch (Exception ex)
            {
                ae.OnError("Eurobau-Daten öffnen", ErrorType.Error, ex.Message);
                return null;
            }

            // The indexer on an empty node list yields null, so a document without any
            // EncryptedData element is treated as plain and returned unchanged.
            if(xmlDoc.GetElementsByTagName("EncryptedData")[0] is not XmlElement)
                return xmlDoc;

            try
            {
                // A wrong key makes Decrypt return false without reporting anything, so the
                // current derivation is tried first and the legacy one second. Only if both fail
                // does the method fall through to return null.
                using (Aes keyAe = CreateKey(user))
                {
                    if (Decrypt(xmlDoc, keyAe, ae))
                        return xmlDoc;

                    using (Aes legacyKey = CreateLegacyKey(user))
                    {
                        if (Decrypt(xmlDoc, legacyKey, ae))
                            return xmlDoc;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised outside Decrypt's own try, such as malformed EncryptedData
                // markup in LoadXml, end up here.
                ae.OnError("Eurobau-Daten entschlüsseln", ErrorType.Error, ex.Message);
                return null;
            }

            return null;
        }
        
        public static void DecryptProjectFile(out XmlDocument doc, out AccessControlClass.LizenzMode lmFile, string filePath, AvaError ae)
        {
            doc = new XmlDocument();
            // Full version is the result whenever the file is missing, unreadable or not
            // encrypted. It also stays the result when no mode's key opens it, and then doc keeps
            // its EncryptedData element.
            lmFile = AccessControlClass.LizenzMode.Vollversion;
            try
            {
                doc.PreserveWhitespace = true;
                // A missing file is not reported; doc stays empty and the lookup below finds no
                // EncryptedData, so the method returns early.
                if(File.Exists(filePath))
                    doc.Load(filePath);
            }
            catch (Exception ex)
            {
                ae.OnError("Projektdatei öffnen", ErrorType.Fatal, ex.Message);
            }
            if (doc.GetElementsByTagName("EncryptedData")[0] is not XmlElement)
                return;

            // Modes are tried in the order Enum.GetValues returns them, which is ascending by
            // underlying value, and each gets both derivations. The first mode whose key decrypts
            // the file is reported back in lmFile.
            foreach (AccessControlClass.LizenzMode lm in Enum.GetValues(typeof(AccessControlClass.LizenzMode)))
            {
                using (Aes keyAes = CreateKey(lm))
                {
                    if (Decrypt(doc, keyAes, ae))
                    {
                        lmFile = lm;
                        return;
                    }

                    using (Aes legacyKey = CreateLegacyKey(lm))
                    {
                        if (Decrypt(doc, legacyKey, ae))
                        {
                            lmFile = lm;
                            return;
                        }
                    }
                }
            }
        }

        

        #region AES internals
        /// <summary>
		///  Encrypt Element of xml document
		/// </summary>
		/// <param name="doc"> document </param>
		/// <param name="elementName"> document's element name to encrypt</param>
		/// <param name="key"> AES key</param>
		private static void Encrypt(XmlDocument doc, string elementName, Aes key, AvaError ae)
		{
            if (doc == null || elementName == null || key == null)
            {
                ae.OnError("Datei schreiben", ErrorType.Fatal, "Verschlüsselungsargumente fehlen");
                return;
            }
            // Only the first element with this tag is encrypted; later elements with the same name
            // stay plain.
            XmlElement? element = doc.GetElementsByTagName(elementName)[0] as XmlElement;
            if (element == null)
            {
                ae.OnError(elementName, ErrorType.Fatal, "Element nicht vorhanden");
                return;
            }

            // Create a new instance of the EncryptedXml class and use it to encrypt the Element with the provided key.
            
            // A fresh IV per encryption; EncryptedXml stores it in front of the cipher value.
            key.GenerateIV();
            System.Security.Cryptography.Xml.EncryptedXml exml = new System.Security.Cryptography.Xml.EncryptedXml();
            // With content false the whole element, start and end tags included, is encrypted,
            // which matches ReplaceElement below also being called with content false.
            byte[] encryptedElement = exml.EncryptData(element, key, false);
            System.Security.Cryptography.Xml.EncryptedData ed = new System.Security.Cryptography.Xml.EncryptedData
            {
                Type = System.Security.Cryptography.Xml.EncryptedXml.XmlEncElementUrl    // "http://www.w3.org/2001/04/xmlenc#Element"
            };

            // Aes.Create defaults to a 256-bit key, and CreateKey fills 32 key bytes, so the usual
            // result is the aes256-cbc identifier.
            string? algo = key.KeySize switch
            {
                128 => System.Security.Cryptography.Xml.EncryptedXml.XmlEncAES128Url,   // "http://www.w3.org/2001/04/xmlenc#aes128-cbc"
                192 => System.Security.Cryptography.Xml.EncryptedXml.XmlEncAES192Url,   // "http://www.w3.org/2001/04/xmlenc#aes192-cbc"
                256 => System.Security.Cryptography.Xml.EncryptedXml.XmlEncAES256Url,   // "http://www.w3.org/2001/04/xmlenc#aes256-cbc"
                    _ => null,
            };

            ed.EncryptionMethod = new System.Security.Cryptography.Xml.EncryptionMethod(algo);
            ed.CipherData.CipherValue = encryptedElement;

            // The EncryptedData markup takes the element's place in the tree; the caller still has
            // to save the document.
            System.Security.Cryptography.Xml.EncryptedXml.ReplaceElement(element, ed, false);
        }

        /// <summary>
        /// Decrypt the Element with the given key and replace it in the
        /// document
        /// </summary>
        /// <param name="doc"> the encrypted document</param>
        /// <param name="alg"> AES key </param>
        /// <returns> true if decryption succeeded</returns>
        private static bool Decrypt(XmlDocument doc, SymmetricAlgorithm alg, AvaError ae)
        {
            if (doc == null || alg == null)
            {
                ae.OnError("Datei entschlüsseln", ErrorType.Fatal, "Entschlüsselungsargumente fehlen");
                return false;
            }
            // Decrypt always works on the first EncryptedData element, which matches Encrypt
            // writing exactly one such element per call.
            XmlElement? encryptedElement = doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            if (encryptedElement == null)
            {
                ae.OnError("Datei entschlüsseln", ErrorType.Fatal, "Schlüsselelement nicht vorhanden");
                return false;
            }

            // Create a new EncryptedData instance with the EncryptedData element.
            System.Security.Cryptography.Xml.EncryptedData ed = new System.Security.Cryptography.Xml.EncryptedData();
            ed.LoadXml(encryptedElement);

            // Create a new EncryptedXml instance.
            System.Security.Cryptography.Xml.EncryptedXml exml = new System.Security.Cryptography.Xml.EncryptedXml();

            // Decrypt the ed using the AES key.
            try {
                // DecryptData reads the IV from the front of the cipher value, so only the key
                // bytes have to match. A wrong key usually fails at padding removal or when
                // ReplaceData parses the output; both end in false.
                byte[] decryptedElement = exml.DecryptData(ed, alg);

                // Replace the encryptedElement with the result of the decryption.
                exml.ReplaceData(encryptedElement, decryptedElement);
            }
            catch (Exception) { return false; } //Password falsch -> Versuch mit anderem Key

            return true;
        }
        /// <summary>
        /// Creates an AES key object, set IV and key with PBKDF2
        /// </summary>
        /// <param name="password"> password for generation</param>
        /// <returns> an AES object with Key and IV</returns>
        private static Aes CreateKey(string password)
        {
            Aes key = Aes.Create();
            byte[] salt = "SaltSalt"u8.ToArray();
            // With the default 128-bit block and 256-bit key, this derives (128 + 256) / 8 = 48
            // bytes. The first 16 become the IV and the remaining 32 the key.
            byte[] rgb = Rfc2898DeriveBytes.Pbkdf2(password, salt, 100000, HashAlgorithmName.SHA256, (key.BlockSize + key.KeySize)/8);
            var ivLength = key.BlockSize / 8;
            key.IV = rgb[..ivLength];
            key.Key = rgb[ivLength..];
            return key;
        }

        /// <summary>
        /// Reads keys of older files. It uses the same salt, hash and byte layout (16 bytes of IV,
        /// then 32 of key, read in sequence from one stream) but 10000 iterations, so it yields
        /// different bytes than CreateKey.
        /// </summary>
        private static Aes CreateLegacyKey(string password)
        {
            Aes key = Aes.Create();
            byte[] salt = "SaltSalt"u8.ToArray();
            Rfc2898DeriveBytes kg = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256);
            key.IV = kg.GetBytes(key.BlockSize / 8);
            key.Key = kg.GetBytes(key.KeySize / 8);
            return key;
        }

        private static Aes CreateKey(AccessControlClass.LizenzMode mode)
        {
            // Each mode's name is its password; any mode not listed, the full version among them,
            // falls to the default.
            string password = mode switch
            {
                AccessControlClass.LizenzMode.Student => "Student",
                AccessControlClass.LizenzMode.Schule => "Schule",
                AccessControlClass.LizenzMode.Demo => "Demo",
                _ => ""
            };
            return CreateKey(password);
        }

        private static Aes CreateLegacyKey(AccessControlClass.LizenzMode mode)
        {
            // This mapping has to stay identical to the one in CreateKey(mode), or files written
            // under a mode can no longer be opened with either derivation.
            string password = mode switch
            {
                AccessControlClass.LizenzMode.Student => "Student",
                AccessControlClass.LizenzMode.Schule => "Schule",
                AccessControlClass.LizenzMode.Demo => "Demo",
                _ => ""
            };
            return CreateLegacyKey(password);
        }
        #endregion
    }
}
