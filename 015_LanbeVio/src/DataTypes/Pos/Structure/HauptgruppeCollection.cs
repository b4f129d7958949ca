/*
 * Holds Hauptgruppe items in the shared AvaCollection base, makes new items through the copy
 * constructor and finds a group by its number.
 */
namespace LanbeVio.DataTypes.Pos.Structure
{
    public class HauptgruppeCollection : AvaCollection<Hauptgruppe>
    {
        public HauptgruppeCollection() : base(true)
        {
        }

        protected override AvaCollection<Hauptgruppe> GetCollectionConstructor()
        {
            return new HauptgruppeCollection();
        }

        protected override Hauptgruppe Copy(Hauptgruppe item)
        {
            return new Hauptgruppe(item);
        }

        public Hauptgruppe GetHauptgruppeByNumber(string numberHg)
        {
            // A null, empty or unknown number yields null rather than reaching the indexer.
            if (string.IsNullOrEmpty(numberHg) || !Dictionary.ContainsKey(numberHg))
                return null;
            return this[numberHg];
        }
    }
}
