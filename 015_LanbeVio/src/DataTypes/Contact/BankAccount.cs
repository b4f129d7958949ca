/*
 * Holds one bank connection as five strings and lets it sit in the collection type through an
 * IBAN-based key, a type-checked field comparison and two UI column properties.
 */
namespace LanbeVio.DataTypes.Contact;
[Serializable]
public class BankAccount : IManageableAvaCollectionItem
{
    public string Bankname;
    public string Blz;
    public string KontoNr;
    public string Bic;
    public string Iban;

    public BankAccount()
    {
        Bankname = "";
        Blz = "";
        KontoNr = "";
        Bic = "";
        Iban = "";
    }

    public BankAccount(BankAccount ba)
    {
        Bankname = ba.Bankname;
        Blz = ba.Blz;
        KontoNr = ba.KontoNr;
        Bic = ba.Bic;
        Iban = ba.Iban;
    }

    public bool IsEmpty()
    {
        // True only when all five fields are null or empty.
        return string.IsNullOrEmpty(Bankname) 
               && string.IsNullOrEmpty(Blz) 
               && string.IsNullOrEmpty(KontoNr) 
               && string.IsNullOrEmpty(Bic) 
               && string.IsNullOrEmpty(Iban);
    }
    #region IAvaCollectionItem Members
    /// <summary>
    /// The IBAN serves as the collection key, so two accounts with the same IBAN share one Index.
    /// </summary>
    public string Index => Iban;

    public bool IsEqual(IAvaCollectionItem item)
        => item is BankAccount ba 
           && Bankname == ba.Bankname 
           && Blz == ba.Blz 
           && KontoNr == ba.KontoNr 
           && Bic == ba.Bic 
           && Iban == ba.Iban;
    #endregion

    #region IManageableAvaCollectionItem Members
    /// <summary>
    /// No constructor here sets these UI column properties, and the copy constructor does not copy
    /// them.
    /// </summary>
    public string ManagerUiKeyCol { get; set; }
    public string ManagerUiDataCol { get; set; }
    #endregion
}
