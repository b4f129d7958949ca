/*
 * Extends the company contact with a list of persons, a Gewerke collection and a note, and adds a
 * matching collection type. Index and ToString fall back to the first person when no company name
 * is set. Equality combines the inherited field comparison with an order-sensitive comparison of
 * the non-empty persons and a comparison of the Gewerke. UpdateData refreshes only company-level
 * data and leaves persons, Gewerke and the note untouched.
 */
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Contact;

[Serializable()]
public class ContactInfoDbCollection : AvaCollection<ContactInfoDb>
{
    public ContactInfoDbCollection() : base(true) { }
    public ContactInfoDbCollection(AvaCollection<ContactInfoDb> contactCol) : base(contactCol) { }

    protected override AvaCollection<ContactInfoDb> GetCollectionConstructor() => new ContactInfoDbCollection();
    protected override ContactInfoDb Copy(ContactInfoDb item) => new(item);
}

[Serializable()]
public class ContactInfoDb : ContactInfoFirma, IAvaCollectionItem
{
    public List<ContactInfoPersonDb> Personen;
    public GewerkeCollection Gewerke;
    public LargeString Notiz;

    #region IAvaCollectionItem Members

    /// <summary>
    /// When the normalized company name is empty, the first person's Nachname is normalized and
    /// used instead; with no persons, the empty string is normalized.
    /// </summary>
    public override string Index => string.IsNullOrEmpty(base.Index) ? (Personen.Count > 0 ? Personen[0]!.Nachname : "").NormalizeString() : base.Index;
    #endregion

    #region ContactInformationOwner Members

    public override string ToString()
    {
        if (!string.IsNullOrEmpty(FirmenName))
        {
            return FirmenName;
        }
        // Shows the company name when there is one, otherwise the first person's full name,
        // otherwise an empty string.
        return Personen.Count > 0 ? Personen[0]!.FullName : "";
    }

    #endregion

    #region IAvaCollectionItem Members

    public bool IsEqual(IAvaCollectionItem item)
    {
        // base.IsEqual is the ContactInfo comparison, so the address, names, identifiers and bank
        // accounts must match as well; the note is not compared.
        return item is ContactInfoDb cid && (base.IsEqual(item) && PersonsEqual(cid.Personen) && cid.Gewerke.IsEqual(Gewerke));
    }

    private bool PersonsEqual(List<ContactInfoPersonDb> cip)
    {
        // Blank persons are dropped on both sides before comparing, so [A, blank, B] equals [A,
        // B], while [B, A] does not.
        List<ContactInfoPersonDb> ourPersons = [.. Personen.Where(p => !p.IsEmpty())];
        List<ContactInfoPersonDb> otherPersons = [.. cip.Where(p => !p.IsEmpty())];
        if (ourPersons.Count != otherPersons.Count)
        {
            return false;
        }
        for (int i = 0; i < ourPersons.Count; i++)
        {
            if (otherPersons.Count <= i)
            {
                return false;
            }
            if (!ourPersons[i].IsEqual(otherPersons[i]))
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    public bool IsEmpty()
    {
        // base.IsEmpty here is the ContactInfoFirma version. Only the first person is checked, so
        // non-empty persons further down the list do not make the record non-empty.
        return base.IsEmpty() && (Personen.Count == 0 || Personen[0]!.IsEmpty());
    }

    public ContactInfoDb()
    {
        Personen = [];
        Gewerke = new GewerkeCollection(false);
        Notiz = new LargeString("");
    }

    public ContactInfoDb(ContactInfoDb k) : base(k)
    {
        // Each person is copied through its copy constructor, while the Gewerk items are added to
        // a new collection as the same objects.
        Personen = [];
        foreach (ContactInfoPersonDb cip in k.Personen)
        {
            Personen.Add(new ContactInfoPersonDb(cip));
        }
        GewerkeCollection gc = new(true);
        foreach (Gewerk g in k.Gewerke)
        {
            gc.Add(g);
        }
        Gewerke = gc;
        Notiz = new LargeString(k.Notiz);
    }

    public ContactInfoDb(ContactInfoPersonDb person)
    {
        // The given person is stored as it is, not copied.
        Personen = [person];
        Gewerke = new GewerkeCollection(false);
        Notiz = new LargeString("");
    }

    public void UpdateData(ContactInfoFirma k)
    {
        // Vorname and Nachname are not touched; only the company fields, the address and the bank
        // accounts come from k.
        Adressdaten = new Address(k.Adressdaten);
        FirmenName = k.FirmenName;
        IlnNummer = k.IlnNummer;
        VatId = k.VatId;
        BankAccounts = (BankAccountCollection)k.BankAccounts.ItemCopy();
    }
}
