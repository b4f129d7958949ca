/*
 * Holds one postal and contact address as plain public strings, with field-by-field copying,
 * comparison, an emptiness test and two one-line display forms. The constructors never leave a
 * field null, so the string checks and concatenations below work on a fresh instance. OrtPlzLand
 * and ToString build different lines from the same fields.
 */
using System.Text;
namespace LanbeVio.DataTypes.Contact;

[Serializable]
public class Address
{
    public string Strasse;
    public string Land;
    public string Postleitzahl;
    public string Ort;
    public string TelefonNummer;
    public string FaxNummer;
    public string EmailAdresse;
    public string WebsiteAdresse;
    public string Zusatzinfo;

    public string OrtPlzLand
    {
        get
        {
            // Starts with the postal code, and the space after it is added only when a code is
            // present. Example: Postleitzahl "10115", Ort "Berlin", Land "DE" gives "10115 Berlin,
            // DE".
            StringBuilder ret = new(Postleitzahl);
            if (ret.Length > 0)
                ret.Append(' ');

            ret.Append(Ort);
            // The country is appended only when something comes before it, so an address that has
            // just a country yields an empty string rather than ", DE".
            if (ret.Length > 0 && !string.IsNullOrEmpty(Land))
                ret.Append($", {Land}");
            return ret.ToString();
        }
    }

    public Address()
    {
        Strasse = "";
        Land = "";
        Postleitzahl = "";
        Ort = "";
        TelefonNummer = "";
        FaxNummer = "";
        EmailAdresse = "";
        WebsiteAdresse = "";
        Zusatzinfo = "";
    }
    public Address(Address k)
    {
        Strasse = k.Strasse;
        Land = k.Land;
        Postleitzahl = k.Postleitzahl;
        Ort = k.Ort;
        TelefonNummer = k.TelefonNummer;
        FaxNummer = k.FaxNummer;
        EmailAdresse = k.EmailAdresse;
        WebsiteAdresse = k.WebsiteAdresse;
        Zusatzinfo = k.Zusatzinfo;
    }

    /// <summary>
    /// Uses ordinal, case-sensitive string equality on every field; k must not be null.
    /// </summary>
    public bool IsEqual(Address k) =>
        (Strasse == k.Strasse)
        && (Land == k.Land)
        && (Postleitzahl == k.Postleitzahl)
        && (Ort == k.Ort)
        && (TelefonNummer == k.TelefonNummer)
        && (FaxNummer == k.FaxNummer)
        && (EmailAdresse == k.EmailAdresse)
        && (WebsiteAdresse == k.WebsiteAdresse)
        && (Zusatzinfo == k.Zusatzinfo);

    public bool IsEmpty()
    {
        // Returns false as soon as one of the listed fields holds text; null and empty both count
        // as blank.
        if (!string.IsNullOrEmpty(Strasse)
            || !string.IsNullOrEmpty(Strasse)
            || !string.IsNullOrEmpty(Postleitzahl)
            || !string.IsNullOrEmpty(Ort)
            || !string.IsNullOrEmpty(TelefonNummer)
            || !string.IsNullOrEmpty(FaxNummer)
            || !string.IsNullOrEmpty(EmailAdresse)
            || !string.IsNullOrEmpty(WebsiteAdresse)
            || !string.IsNullOrEmpty(Zusatzinfo)
           )
        {
            return false;
        }
        return true;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Produces the street, then the postal code and place, e.g. "Hauptstr. 1, 10115 Berlin".
        // Country, phone, e-mail and the other fields are left out, and each separator is written
        // only when text precedes it.
        StringBuilder ret = new();
        if (!string.IsNullOrEmpty(Strasse))
            ret.Append(Strasse);

        if (!string.IsNullOrEmpty(Postleitzahl))
        {
            if (ret.Length > 0)
                ret.Append(", ");
            ret.Append(Postleitzahl);
        }

        if (!string.IsNullOrEmpty(Ort))
        {
            if (ret.Length > 0)
                ret.Append(' ');
            ret.Append(Ort);
        }

        return ret.ToString();
    }
}
