/*
 * Persists one WebLizenz per program family as an encrypted XML file under the user's roaming
 * application data folder. ReadLicenseFile and WriteLicenseFile map the program type to a file
 * name. SaveToFile then builds plain XML, encrypts its root with a key derived from the license's
 * customer number and saves it. LoadFromFile decrypts with a key from the customer number it is
 * given and rebuilds the object. Reads must therefore pass the same customer number that was in
 * the license when it was written.
 */
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace ZentaRel;

public static class WeblizenzFileHandler
{
    public static WebLizenz? ReadLicenseFile(ZentaRel.SydanixProgTyp prog, int kundenNr)
    {
        // For SydanixProgTyp.None the path is empty, so File.Exists fails and null is returned.
        var filePath = ItemToFile(prog);
        if (!File.Exists(filePath))
        {
            return null;
        }

        // A file that exists but cannot be decrypted or parsed still yields a non-null WebLizenz
        // with default or partly filled values, so GetLicense takes its local-file branch.
        return LoadFromFile(filePath, kundenNr);
    }

    public static void WriteLicenseFile(ZentaRel.SydanixProgTyp prog, WebLizenz wl)
    {
        SaveToFile(ItemToFile(prog), wl);
    }

    private static string ItemToFile(ZentaRel.SydanixProgTyp prog)
    {
        // Use the system local storage folder for application data.
        var appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Sydanix-Software");
        var file = prog switch
        {
            ZentaRel.SydanixProgTyp.SydanixCad => Path.Combine(appDataFolder, "cwl.lic"),
            ZentaRel.SydanixProgTyp.SydanixAva => Path.Combine(appDataFolder, "awl.lic"),
            ZentaRel.SydanixProgTyp.SydanixStatik => Path.Combine(appDataFolder, "swl.lic"),
            _ => ""
        };
        return file;
    }

    private static void SaveToFile(string filePath, WebLizenz wl)
    {
        using (StringWriter stringWriter = new StringWriter())
        {
            using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, new XmlWriterSettings { Indent = true }))
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("WebLizenz");

                xmlWriter.WriteElementString("LicenseId", wl.LicenseId.ToString());
                xmlWriter.WriteElementString("KundenId", wl.KundenId.ToString());
                xmlWriter.WriteElementString("DeviceId", wl.DeviceId);
                xmlWriter.WriteElementString("LicenseType", wl.LicenseType.ToString());
                if (wl.ExpirationDate.HasValue)
                {
                    // Dates are written with DateTime.ToString in the current culture and read
                    // back with DateTime.Parse, which also uses the current culture.
                    xmlWriter.WriteElementString("ExpirationDate", wl.ExpirationDate.ToString());
                }

                xmlWriter.WriteStartElement("LicenseInfo");
                foreach (var info in wl.Entries)
                {
                    xmlWriter.WriteStartElement("Entry");
                    xmlWriter.WriteElementString("ModulNr", info.ModulNr.ToString());
                    xmlWriter.WriteElementString("LicenseCount", info.LicenseCount.ToString());
                    if (info.ExpirationDate.HasValue)
                    {
                        xmlWriter.WriteElementString("ExpirationDate", info.ExpirationDate.ToString());
                    }
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndElement(); // End LicenseInfo.
                xmlWriter.WriteEndElement(); // End WebLizenz.
                xmlWriter.WriteEndDocument();

                xmlWriter.Flush();
            }

            var xmlString = stringWriter.ToString();
            var doc = new XmlDocument();
            doc.LoadXml(xmlString);

            // The key is derived from the license's own KundenId, so LoadFromFile must later
            // receive that same number.
            WeblizenzEncryption.EncryptLicFile(doc, "WebLizenz", WeblizenzEncryption.CreateKey(wl.KundenId.ToString()));

            var directory = Path.GetDirectoryName(filePath) ?? "";
            // The application data subfolder may not exist on first use, and doc.Save does not
            // create folders.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            doc.Save(filePath);
        }
    }

    private static WebLizenz LoadFromFile(string filePath, int kundenNummer)
    {
        var wl = new WebLizenz();
        var doc = new XmlDocument();
        try
        {
            doc.Load(filePath);
        
            // On decryption failure the empty WebLizenz is returned (LicenseId 0, empty DeviceId,
            // no entries) instead of null.
            if (!WeblizenzEncryption.DecryptFile(doc, WeblizenzEncryption.CreateKey(kundenNummer.ToString())))
            {
                return wl;
            }
        
            if (doc.DocumentElement is not XmlElement root)
                return wl;
        
            // Missing elements fall back to 0 or empty. Non-numeric text makes int.Parse throw,
            // which the catch below turns into a partly filled result.
            wl.LicenseId = int.Parse(root["LicenseId"]?.InnerText ?? "0");
            wl.KundenId = int.Parse(root["KundenId"]?.InnerText ?? "0");
            wl.DeviceId = root["DeviceId"]?.InnerText ?? "";
            wl.LicenseType = int.Parse(root["LicenseType"]?.InnerText ?? "0");
        
            // The license-wide expiry is only read for non-zero types, so a type 0 license comes
            // back with a null ExpirationDate, which IsLicenseDataExpired treats as expired.
            if (wl.LicenseType != 0)
            {
                string? expDateText = root["ExpirationDate"]?.InnerText;
                wl.ExpirationDate = expDateText == null ? null : DateTime.Parse(expDateText);
            }
        
            var licenseEntries = root.SelectNodes("LicenseInfo/Entry");
            if (licenseEntries != null)
            {
                foreach (XmlNode licNode in licenseEntries)
                {
                    // Entries lacking ModulNr or LicenseCount are skipped. Unparsable numbers
                    // become 0, and a count outside the short range also becomes 0.
                    if (licNode["ModulNr"] != null && licNode["LicenseCount"] != null)
                    {
                        int modulNr = int.TryParse(licNode["ModulNr"]?.InnerText, out var modul) ? modul : 0;
                        short licCount = short.TryParse(licNode["LicenseCount"]?.InnerText, out var count) ? count : (short)0;
                        var expText = licNode["ExpirationDate"]?.InnerText;
                        var expDate = expText == null ? (DateTime?)null : DateTime.Parse(expText);
        
                        wl.Entries.Add(new WebLizenz.LicenseEntry
                        {
                            ModulNr = modulNr,
                            LicenseCount = licCount,
                            ExpirationDate = expDate
                        });
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are only written to the console; the object built so far is still
            // returned.
            Console.WriteLine(ex);
        }

        return wl;
    }

    public static void DeleteLicenseFile(ZentaRel.SydanixProgTyp prog)
    {
        string filePath = ItemToFile(prog);
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }
}
