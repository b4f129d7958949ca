/*
 * A company-level contact that can be refreshed from a database record and rendered as a
 * multi-line header block for a Rechnung. UpdateFromDb resets everything when it is given null.
 * Otherwise it copies the company name, address, identifiers and bank accounts, and leaves the
 * person name fields as they are.
 */
using System.Text;
namespace LanbeVio.DataTypes.Contact;
[Serializable]
public class ContactInfoFirma : ContactInfo
{
    public ContactInfoFirma()
    {
    }

    public ContactInfoFirma(ContactInfoFirma kf) : base(kf)
    {

    }

    public void UpdateFromDb(ContactInfoDb? cid)
    {
        if (cid == null)
        {
            ResetContent();
            return;
        }
        FirmenName = cid.FirmenName;
        Adressdaten = new Address(cid.Adressdaten);
        IlnNummer = cid.IlnNummer;
        VatId = cid.VatId;
        BankAccounts = (BankAccountCollection)cid.BankAccounts.ItemCopy();
    }

    /// <summary>
    /// Hides rather than overrides ContactInfo.IsEmpty, so a call through a ContactInfo reference
    /// uses the base check. This version looks only at the company name and the address.
    /// </summary>
    public bool IsEmpty()
    {
        return !string.IsNullOrEmpty(FirmenName) || (Adressdaten != null && !Adressdaten.IsEmpty()) ? false : true;
    }

    public string ToRechnungHeaderTextblock(bool contact = true, bool email = false, bool phone = false, bool street = true, bool place = true, bool vat = true)
    {
        var sb = new StringBuilder();
        // The company name line is always written, so an empty name yields a blank first line.
        sb.AppendLine(FirmenName);
        // Each optional line needs both its flag set and non-empty data; the non-short-circuit &
        // gives the same result for these bools. With the default flags the block holds company,
        // person name, street, postal line and VAT ID, each ending in a newline.
        if (!string.IsNullOrEmpty(PersonName) & contact)
        {
            sb.AppendLine(PersonName);
        }

        if (!string.IsNullOrEmpty(Adressdaten.EmailAdresse) & email)
        {
            sb.AppendLine(Adressdaten.EmailAdresse);
        }

        if (!string.IsNullOrEmpty(Adressdaten.TelefonNummer) & phone)
        {
            sb.AppendLine(Adressdaten.TelefonNummer);
        }

        if (!string.IsNullOrEmpty(Adressdaten.Strasse) & street)
        {
            sb.AppendLine(Adressdaten.Strasse);
        }

        if (!string.IsNullOrEmpty(Adressdaten.OrtPlzLand) & place)
        {
            sb.AppendLine(Adressdaten.OrtPlzLand);
        }

        if (!string.IsNullOrEmpty(VatId) & vat)
        {
            sb.AppendLine(VatId);
        }
        return sb.ToString();
    }
}
