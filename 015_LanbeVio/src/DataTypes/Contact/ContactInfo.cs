/*
 * Describes a contact with an address, a person name, a company name, identifiers and bank
 * accounts, and keys it in collections by a normalized company name. Every write to FirmenName
 * goes through its setter, including writes through ManagerUiKeyCol, ManagerUiDataCol and Name.
 * That setter keeps the cached normalized name, and so Index, current. Update deep-copies the
 * address and the bank accounts. ContentIsEmpty and ResetContent are virtual hooks for subclasses.
 */
using System.Text;
using LanbeVio.Logics;
namespace LanbeVio.DataTypes.Contact;

[Serializable]
public class ContactInfo : IManageableAvaCollectionItem
{
    public Address Adressdaten;
    public string Vorname;
    public string Nachname;
    /// <summary>
    /// Must only be written through FirmenName; assigning it directly would leave
    /// _normalizedFirmenName and Index stale.
    /// </summary>
    private string _firmenName;
    private string _normalizedFirmenName;
    public string IlnNummer;
    public string VatId;
    public BankAccountCollection BankAccounts;
    public string FirmenName
    {
        get => _firmenName;
        set
        {
            _firmenName = value;
            _normalizedFirmenName = _firmenName.NormalizeString();
        }
    }

    public string PersonName
    {
        get
        {
            // Joins first and last name with one space only when both are present: "Anna" and
            // "Weber" give "Anna Weber", while an empty Vorname gives just "Weber".
            var ret = new StringBuilder();
            ret.Append(Vorname);
            if (ret.Length > 0 && !string.IsNullOrEmpty(Nachname))
                ret.Append(' ');
            ret.Append(Nachname);
            return ret.ToString();
        }
    }

    public ContactInfo()
    {
        Adressdaten = new Address();
        Vorname = "";
        Nachname = "";
        FirmenName = "";
        IlnNummer = "";
        VatId = "";
        BankAccounts = [];
    }

    public ContactInfo(ContactInfo k)
    {
        // Delegates to Update so that copying and later refreshes share one path; k must not be
        // null.
        Update(k);
    }

    public void Update(ContactInfo k)
    {
        // The address and bank accounts are copied rather than shared, so later edits to this
        // contact do not reach k.
        Adressdaten = new Address(k.Adressdaten);
        Vorname = k.Vorname;
        Nachname = k.Nachname;
        FirmenName = k.FirmenName;
        IlnNummer = k.IlnNummer;
        VatId = k.VatId;
        BankAccounts = (BankAccountCollection)k.BankAccounts.ItemCopy();
    }

    public virtual bool ContentIsEmpty()
    {
        // Leaves FirmenName out so callers can tell when a contact has nothing but a name. An
        // empty bank account list counts as empty because All returns true when there are no
        // items.
        return (Adressdaten.IsEmpty()
                && string.IsNullOrEmpty(Vorname)
                && string.IsNullOrEmpty(Nachname)
                && string.IsNullOrEmpty(IlnNummer)
                && string.IsNullOrEmpty(VatId)
                && BankAccounts.All(ba => ba.IsEmpty()));
    }

    public bool IsEmpty()
    {
        return ContentIsEmpty() && string.IsNullOrEmpty(FirmenName);
    }

    public virtual void ResetContent()
    {
        Adressdaten = new Address();
        Vorname = "";
        Nachname = "";
        FirmenName = "";
        IlnNummer = "";
        VatId = "";
        BankAccounts = [];
    }

    #region IAvaCollectionItem Members
    /// <summary>
    /// Returns the normalized form computed in the FirmenName setter, not the raw name.
    /// </summary>
    public virtual string Index => _normalizedFirmenName;

    public bool IsEqual(IAvaCollectionItem item) =>
        item is ContactInfo ci
        && Adressdaten.IsEqual(ci.Adressdaten)
        && Vorname == ci.Vorname
        && Nachname == ci.Nachname
        && FirmenName == ci.FirmenName
        && IlnNummer == ci.IlnNummer
        && VatId == ci.VatId
        && BankAccounts.IsEqual(ci.BankAccounts);
    #endregion

    #region IManageableAvaCollectionItem Members
    public string ManagerUiKeyCol { get => FirmenName; set => FirmenName = value; }
    public string ManagerUiDataCol { get => FirmenName; set => FirmenName = value; }
    #endregion

    #region ContactInformationOwner Members
    public string Name { get => FirmenName; set => FirmenName = value; }
    #endregion

    public override string ToString()
    {
        // Displays the normalized key rather than the name as entered.
        return Index;
    }
}
