/*
 * Writes contact records as XML elements for the AVA files, using the element names that
 * ContactLoader reads back. Each public method opens an element for a company, person or GAEB
 * party, writes its fields through the XmlSaver helpers and closes the element again. The GAEB
 * methods share WriteGaebContact for the common fields, then add their own. Empty sub-objects such
 * as addresses, bank accounts and catalogue lists are mostly left out, so a reader must treat
 * those children as optional. Start and end calls stay paired, and each method closes exactly what
 * it opened.
 */
using System.Xml;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;

namespace LanbeVio.FileOperations.Internal.Contact;

/// <summary>
/// Stellt die Methoden zum Erzeugen der AVA-Dateien bereit.
/// </summary>
public class ContactSaver : XmlSaver
{
    public ContactSaver(string filePath, XmlWriter? writer)
        : base(filePath, writer)
    {
    }

    /// <summary>
    /// Writes nothing for an empty company, so no empty wrapper appears. firmaName sets the element
    /// name, which is how ContactDatabaseSaver gets DatenbankFirma.
    /// </summary>
    public void WriteFirma(ContactInfoFirma firmType, string firmaName)
    {
        if (firmType.IsEmpty()) return;

        WriteStartElement(firmaName);
        {
            this.WriteString("companyName", firmType.FirmenName, false);

            if (!firmType.Adressdaten.IsEmpty())
            {
                WriteStartElement("AddressData");
                {
                    WriteAddress(GetWriter(), firmType.Adressdaten);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }

    /// <summary>
    /// Same pattern as WriteFirma: skipped when empty, surname and first name first, then the
    /// address block only when it has content.
    /// </summary>
    public void WritePerson(ContactInfoPerson personType, string personName)
    {
        if (personType.IsEmpty())
            return;

        WriteStartElement(personName);
        {
            this.WriteString("Surname", personType.Nachname, false);
            this.WriteString("Prename", personType.Vorname, false);

            if (!personType.Adressdaten.IsEmpty())
            {
                WriteStartElement("AddressData");
                {
                    WriteAddress(GetWriter(), personType.Adressdaten);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }

    /// <summary>
    /// Unlike company and person, the client element is always written, even when all of its fields
    /// are empty.
    /// </summary>
    public void WriteGaebAuftraggeber(AuftraggeberGaeb auftraggeber)
    {
        WriteStartElement("Auftraggeber");
        {
            WriteGaebContact(GetWriter(), auftraggeber);
            this.WriteString("VergabeNumber", auftraggeber.VergabeNumber, false);
            this.WriteString("DvNumber", auftraggeber.DvNumber, false);
            this.WriteString("DebitorenNumber", auftraggeber.DebitorenNumber, false);
        }
        WriteEndElement();
    }

    /// <summary>
    /// The wrapper is written even for an empty collection, but empty entries inside it are
    /// skipped; the loader drops empty entries as well.
    /// </summary>
    public void WriteGaebBedarfstraeger(BedarfstraegerGaebCollection bedarfstraeger)
    {
        WriteStartElement("BedarfstraegerList");
        {
            foreach (var bs in bedarfstraeger)
            {
                if (bs.IsEmpty())
                    continue;

                WriteStartElement("Bedarfstraeger");
                {
                    WriteGaebContact(GetWriter(), bs);
                    this.WriteString("BedarfstraegerId", bs.BedarfstraegerId, false);
                    this.WriteString("BedarfstraegerName", bs.BedarfstraegerName, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }

    /// <summary>
    /// The enums and the Berufsgenossenschaften wrapper follow the plain numbers. ContactLoader
    /// reads children by name, so this order is not needed for reading.
    /// </summary>
    public void WriteGaebBieter(BieterGaeb bieter)
    {
        WriteStartElement("Bieter");
        {
            WriteGaebContact(GetWriter(), bieter);
            this.WriteString("VergabeNumber", bieter.VergabeNumber, false);
            this.WriteString("DvNumber", bieter.DvNumber, false);
            this.WriteString("KreditorenNumber", bieter.KreditorenNumber, false);
            this.WriteString("BieterNumber", bieter.BieterNumber, false);

            this.WriteEnum("Branche", bieter.Branche, false);
            this.WriteEnum("BevorzugterBewerber", bieter.BevorzugterBewerber, false);
            this.WriteEnum("ArtDerLeistung", bieter.ArtDerLeistung, false);
            WriteBerufsgenossenschaften(GetWriter(), bieter.Berufsgenossenschaft);
        }
        WriteEndElement();
    }

    /// <summary>
    /// The caller chooses the element name, so the same site layout can be written under different
    /// names.
    /// </summary>
    public void WriteSiteGaeb(string name, SiteGaeb site)
    {
        WriteStartElement(name);
        {
            WriteGaebContact(GetWriter(), site);
            this.WriteString("SiteId", site.SiteId, false);
            this.WriteString("SiteName", site.SiteName, false);
        }
        WriteEndElement();
    }

    /// <summary>
    /// Writes the fields inherited from ContactInfoGaeb into the element already open. Most calls
    /// go through the passed writer, but companyName, bank accounts and catalogue go through
    /// instance helpers, so the method cannot be static.
    /// </summary>
    private void WriteGaebContact(XmlWriter writer, ContactInfoGaeb gaebContact)
    {
        if (!gaebContact.Adressdaten.IsEmpty())
        {
            writer.WriteStartElement("AddressData");
            WriteAddress(writer, gaebContact.Adressdaten);
            writer.WriteEndElement();
        }
        WriteString(writer, "Surname", gaebContact.Nachname, false);
        WriteString(writer, "Prename", gaebContact.Vorname, false);
        this.WriteMultilineString("companyName", gaebContact.FirmenName);
        WriteString(writer, "Gln", gaebContact.IlnNummer, false);
        WriteString(writer, "VatId", gaebContact.VatId, false);
        WriteBankAccounts(gaebContact.BankAccounts);
        WriteGaebCatalogue(gaebContact.GaebCatalogueAssign);
    }

    /// <summary>
    /// Static, so it works with any XmlWriter; the caller must already have opened AddressData.
    /// </summary>
    private static void WriteAddress(XmlWriter writer, Address adressdaten)
    {
        WriteString(writer, "emailAddress", adressdaten.EmailAdresse, false);
        WriteString(writer, "faxNumber", adressdaten.FaxNummer, false);
        WriteString(writer, "countryCode", adressdaten.Land, false);
        WriteString(writer, "Place", adressdaten.Ort, false);
        WriteString(writer, "zipCode", adressdaten.Postleitzahl, false);
        WriteString(writer, "Street", adressdaten.Strasse, false);
        WriteString(writer, "phoneNumber", adressdaten.TelefonNummer, false);
        WriteString(writer, "websiteAddress", adressdaten.WebsiteAdresse, false);
        WriteString(writer, "additionalInfo", adressdaten.Zusatzinfo, false);
    }

    private void WriteBankAccounts(BankAccountCollection bankAccounts)
    {
        // All is also true for an empty collection, so no BankAccounts element appears when there
        // are no accounts or only empty ones. Example: two accounts, one of them empty, give one
        // BankAccount child.
        if (bankAccounts.All(ba => ba.IsEmpty()))
            return;

        WriteStartElement("BankAccounts");
        {
            foreach (var ba in bankAccounts)
            {
                if (ba.IsEmpty())
                    continue;

                WriteStartElement("BankAccount");
                {
                    this.WriteString("BankName", ba.Bankname, false);
                    this.WriteString("Blz", ba.Blz, false);
                    this.WriteString("KontoNr", ba.KontoNr, false);
                    this.WriteString("Bic", ba.Bic, false);
                    this.WriteString("Iban", ba.Iban, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }
    
    private void WriteGaebCatalogue(GaebCatalogueAssignCollection gaebCatalogueAssign)
    {
        // The block is skipped only when every item is empty. Once the block is written, each item
        // is emitted, empty ones included, and ContactLoader does not keep those.
        if (gaebCatalogueAssign.All(gc => gc.IsEmpty()))
            return;


        WriteStartElement("GaebCatalogue");
        {
            foreach (var gc in gaebCatalogueAssign)
            {
                WriteStartElement("GaebCatalogueItem");
                {
                    this.WriteString("Id", gc.Id, false);
                    this.WriteString("Key", gc.Key, false);
                }
                WriteEndElement();
            }
        }
        WriteEndElement();
    }

    private static void WriteBerufsgenossenschaften(XmlWriter writer, Berufsgenossenschaft bg)
    {
        // The Berufsgenossenschaften wrapper is always written and holds at most one entry,
        // because the model keeps a single Berufsgenossenschaft. An empty one leaves the wrapper
        // empty, which the loader turns back into a new empty instance.
        writer.WriteStartElement("Berufsgenossenschaften");
        {
            if (!bg.IsEmpty())
            {
                writer.WriteStartElement("Berufsgenossenschaft");
                {
                    WriteString(writer, "Bezeichnung", bg.Bezeichnung, false);
                    WriteAvaDateTime(writer, "MitgliedSince", bg.MitgliedSince, false);
                    WriteString(writer, "Mitgliedsnummer", bg.Mitgliedsnummer, false);
                }
                writer.WriteEndElement();
            }
        }
        writer.WriteEndElement();
    }
}
