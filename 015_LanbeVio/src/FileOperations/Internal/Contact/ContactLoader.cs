/*
 * Reads contact data from XML elements into the contact model objects, using the element names
 * that ContactSaver writes. Each public reader walks the child elements of the node it is given
 * and assigns recognised names by switch. It reports anything else to the AvaError collector
 * together with the file path, so unknown content does not stop the read. The GAEB readers first
 * offer each child to ReadGaebContact for the fields shared by all GAEB parties, and fall through
 * to their own switch only when it returns false. List readers build items one at a time and keep
 * only those for which IsEmpty is false.
 */
using System.Xml.Linq;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Internal.Contact;

public static class ContactLoader
{
    /// <summary>
    /// Unknown children of a company element are reported as a warning through
    /// XmlLoader.SendWarning with the element name. The person reader files an unknown-node error
    /// instead.
    /// </summary>
    public static void ReadFirma(XElement el, ContactInfoFirma cpy, string filePath, AvaError ae)
    {
        foreach (var child in el.Elements())
        {
            if (!ReadFirmaNodes(child, cpy, filePath, ae))
            {
                XmlLoader.SendWarning(ae, filePath, "Kontakt Reader - Unbekannter Knoten {0}", child.Name);
            }
        }
    }

    /// <summary>
    /// Returns true when the child set a company field and false for any other name; ReadFirma
    /// tests that result to decide whether to warn.
    /// </summary>
    public static bool ReadFirmaNodes(XElement childEl, ContactInfoFirma cpy, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "companyName":
                cpy.FirmenName = childEl.Value;
                break;
            case "AddressData":
                ReadAddress(childEl, cpy.Adressdaten, filePath, ae);
                break;
            default:
                return false;
        }
        return true;
    }

    public static void ReadPerson(XElement el, ContactInfoPerson pers, string filePath, AvaError ae)
    {
        foreach (var child in el.Elements())
        {
            if (!ReadPersonNodes(child, pers, filePath, ae))
            {
                ae.AddUnknownNodeError(child, filePath);
            }

        }
    }

    /// <summary>
    /// Same contract as ReadFirmaNodes: true when the child set a person field, false when the name
    /// is not one of Surname, Prename or AddressData.
    /// </summary>
    public static bool ReadPersonNodes(XElement childEl, ContactInfoPerson pers, string filePath, AvaError ae)
    {
        switch (childEl.Name.ToString())
        {
            case "Surname":
                pers.Nachname = childEl.Value;
                break;
            case "Prename":
                pers.Vorname = childEl.Value;
                break;
            case "AddressData":
                ReadAddress(childEl, pers.Adressdaten, filePath, ae);
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Builds a fresh client object from the element. Shared contact fields are handled first, so a
    /// child such as AddressData never reaches the VergabeNumber switch.
    /// </summary>
    public static AuftraggeberGaeb ReadGaebAuftraggeber(XElement el, string filePath, AvaError ae)
    {
        var ag = new AuftraggeberGaeb();
        foreach (var child in el.Elements())
        {
            if (ReadGaebContact(child, ag, filePath, ae))
                continue;

            switch (child.Name.ToString())
            {
                case "VergabeNumber": ag.VergabeNumber = child.Value; break;
                case "DvNumber": ag.DvNumber = child.Value; break;
                case "DebitorenNumber": ag.DebitorenNumber = child.Value; break;
                default: ae.AddUnknownNodeError(child, filePath); break;
            }
        }
        return ag;
    }

    /// <summary>
    /// Each Bedarfstraeger child becomes one entry; children with other names are reported and
    /// skipped, and an entry is dropped when its IsEmpty is true. For example, three Bedarfstraeger
    /// children, one of them empty, give a collection of two.
    /// </summary>
    public static BedarfstraegerGaebCollection ReadGaebBedarfstraeger(XElement el, string filePath, AvaError ae)
    {
        var bsCol = new BedarfstraegerGaebCollection();
        foreach (var child in el.Elements())
        {
            if (child.Name != "Bedarfstraeger")
            {
                ae.AddUnknownNodeError(child, filePath);
                continue;
            }

            var bs = new BedarfstraegerGaeb();
            foreach (var bsChild in child.Elements())
            {
                if (ReadGaebContact(bsChild, bs, filePath, ae))
                    continue;

                switch (bsChild.Name.ToString())
                {
                    case "BedarfstraegerId": bs.BedarfstraegerId = bsChild.Value; break;
                    case "BedarfstraegerName": bs.BedarfstraegerName = bsChild.Value; break;
                    default: ae.AddUnknownNodeError(bsChild, filePath); break;
                }
            }

            if (!bs.IsEmpty())
                bsCol.Add(bs);
        }
        return bsCol;
    }

    /// <summary>
    /// Besides the shared contact fields, reads the bidder numbers and a single
    /// Berufsgenossenschaft. It also reads three enum values through XmlLoader.ReadEnum, which
    /// writes straight into the fields by out.
    /// </summary>
    public static BieterGaeb ReadGaebBieter(XElement el, string filePath, AvaError ae)
    {
        var b = new BieterGaeb();
        foreach (var child in el.Elements())
        {
            if (ReadGaebContact(child, b, filePath, ae))
                continue;

            switch (child.Name.ToString())
            {
                case "VergabeNumber": b.VergabeNumber = child.Value; break;
                case "DvNumber": b.DvNumber = child.Value; break;
                case "KreditorenNumber": b.KreditorenNumber = child.Value; break;
                case "BieterNumber": b.BieterNumber = child.Value; break;
                case "Branche": XmlLoader.ReadEnum(child, out b.Branche, filePath, ae); break;
                case "BevorzugterBewerber": XmlLoader.ReadEnum(child, out b.BevorzugterBewerber, filePath, ae); break;
                case "ArtDerLeistung": XmlLoader.ReadEnum(child, out b.ArtDerLeistung, filePath, ae); break;
                case "Berufsgenossenschaften": b.Berufsgenossenschaft = ReadBerufsgenossenschaften(child, filePath, ae); break;
                default: ae.AddUnknownNodeError(child, filePath); break;
            }
        }
        return b;
    }

    /// <summary>
    /// Site reader: shared contact fields plus SiteId and SiteName, all read by name, so child
    /// order does not matter.
    /// </summary>
    public static SiteGaeb ReadSiteGaeb(XElement el, string filePath, AvaError ae)
    {
        var s = new SiteGaeb();
        foreach (var child in el.Elements())
        {
            if (ReadGaebContact(child, s, filePath, ae))
                continue;

            switch (child.Name.ToString())
            {
                case "SiteId": s.SiteId = child.Value; break;
                case "SiteName": s.SiteName = child.Value; break;
                default: ae.AddUnknownNodeError(child, filePath); break;
            }
        }
        return s;
    }

    /// <summary>
    /// Shared dispatcher for the fields every GAEB party inherits from ContactInfoGaeb; returns
    /// true when it consumed the element. companyName is read through ReadMultilineString rather
    /// than Value, in line with WriteMultilineString on the saving side.
    /// </summary>
    private static bool ReadGaebContact(XElement el, ContactInfoGaeb gaebContact, string filePath, AvaError ae)
    {
        switch (el.Name.ToString())
        {
            case "AddressData": ReadAddress(el, gaebContact.Adressdaten, filePath, ae); break;
            case "Surname": gaebContact.Nachname = el.Value; break;
            case "Prename": gaebContact.Vorname = el.Value; break;
            case "companyName": gaebContact.FirmenName = XmlLoader.ReadMultilineString(el); break;
            case "Gln": gaebContact.IlnNummer = el.Value; break;
            case "VatId": gaebContact.VatId = el.Value; break;
            // Bank accounts and catalogue assignments replace the existing collections instead of
            // appending, so a later BankAccounts element overrides an earlier one.
            case "BankAccounts": gaebContact.BankAccounts = ReadBankAccounts(el, filePath, ae); break;
            case "GaebCatalogue": gaebContact.GaebCatalogueAssign = ReadGaebCatalogue(el, filePath, ae); break;
            default: return false;
        }
        return true;
    }

    /// <summary>
    /// Fills the passed Address in place and returns nothing. Unknown address fields are filed as
    /// errors, not warnings.
    /// </summary>
    private static void ReadAddress(XElement el, Address addressType, string filePath, AvaError ae)
    {
        foreach (var child in el.Elements())
        {
            switch (child.Name.ToString())
            {
                case "emailAddress": addressType.EmailAdresse = child.Value; break;
                case "faxNumber": addressType.FaxNummer = child.Value; break;
                case "countryCode": addressType.Land = child.Value; break;
                case "Place": addressType.Ort = child.Value; break;
                case "zipCode": addressType.Postleitzahl = child.Value; break;
                case "Street": addressType.Strasse = child.Value; break;
                case "phoneNumber": addressType.TelefonNummer = child.Value; break;
                case "websiteAddress": addressType.WebsiteAdresse = child.Value; break;
                case "additionalInfo": addressType.Zusatzinfo = child.Value; break;
                default: ae.AddUnknownNodeError(child, filePath); break;
            }
        }
    }

    private static BankAccountCollection ReadBankAccounts(XElement el, string filePath, AvaError ae)
    {
        var baCol = new BankAccountCollection();
        foreach (var child in el.Elements())
        {
            // Only BankAccount children are accepted; anything else is reported and skipped before
            // an object is created.
            if (child.Name != "BankAccount")
            {
                ae.AddUnknownNodeError(child, filePath);
                continue;
            }

            var ba = new BankAccount();
            foreach (var bsChild in child.Elements())
            {
                switch (bsChild.Name.ToString())
                {
                    case "BankName": ba.Bankname = bsChild.Value; break;
                    case "Blz": ba.Blz = bsChild.Value; break;
                    case "KontoNr": ba.KontoNr = bsChild.Value; break;
                    case "Bic": ba.Bic = bsChild.Value; break;
                    case "Iban": ba.Iban = bsChild.Value; break;
                    default: ae.AddUnknownNodeError(bsChild, filePath); break;
                }
            }

            // Accounts for which IsEmpty is true are not added to the result.
            if (!ba.IsEmpty())
                baCol.Add(ba);
        }
        return baCol;
    }

    private static GaebCatalogueAssignCollection ReadGaebCatalogue(XElement el, string filePath, AvaError ae)
    {
        var catCol = new GaebCatalogueAssignCollection();
        foreach (var child in el.Elements())
        {
            if (child.Name != "GaebCatalogueItem")
            {
                ae.AddUnknownNodeError(child, filePath);
                continue;
            }

            var cat = new GaebCatalogueAssign();
            foreach (var itemChild in child.Elements())
            {
                switch (itemChild.Name.ToString())
                {
                    case "Id": cat.Id = itemChild.Value; break;
                    case "Key": cat.Key = itemChild.Value; break;
                    default: ae.AddUnknownNodeError(itemChild, filePath); break;
                }
            }

            // Items for which IsEmpty holds are dropped. WriteGaebCatalogue writes every item,
            // empty ones included, so such items are not present after a reload.
            if (!cat.IsEmpty())
                catCol.Add(cat);
        }
        return catCol;
    }

    /// <summary>
    /// Collects every non-empty Berufsgenossenschaft child but returns only the first one, or a new
    /// empty instance when none remain, so the result is never null. Example: children A (empty)
    /// and B (filled) return B, and no children at all return a fresh object.
    /// </summary>
    private static Berufsgenossenschaft ReadBerufsgenossenschaften(XElement el, string filePath, AvaError ae)
    {
        var bgCol = new BerufsgenossenschaftCollection();
        foreach (var child in el.Elements())
        {
            if (child.Name != "Berufsgenossenschaft")
            {
                ae.AddUnknownNodeError(child, filePath);
                continue;
            }

            var bg = new Berufsgenossenschaft();
            foreach (var bsChild in child.Elements())
            {
                switch (bsChild.Name.ToString())
                {
                    case "Bezeichnung": bg.Bezeichnung = bsChild.Value; break;
                    case "MitgliedSince": bg.MitgliedSince = XmlLoader.ReadAvaDateTime(bsChild, filePath, ae)!; break;
                    case "Mitgliedsnummer": bg.Mitgliedsnummer = bsChild.Value; break;
                    default: ae.AddUnknownNodeError(bsChild, filePath); break;
                }
            }

            if (!bg.IsEmpty())
                bgCol.Add(bg);
        }
        return bgCol.FirstOrDefault() ?? new Berufsgenossenschaft();
    }
}
