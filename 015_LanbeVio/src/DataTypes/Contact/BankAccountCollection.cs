/*
 * Concrete collection of bank accounts; copying it duplicates each account through the BankAccount
 * copy constructor.
 */
namespace LanbeVio.DataTypes.Contact;

[Serializable]
public class BankAccountCollection : AvaCollection<BankAccount>
{
    protected override AvaCollection<BankAccount> GetCollectionConstructor() => new BankAccountCollection();
    protected override BankAccount Copy(BankAccount item) => new(item);
    public BankAccountCollection() : base(true) { }
}
