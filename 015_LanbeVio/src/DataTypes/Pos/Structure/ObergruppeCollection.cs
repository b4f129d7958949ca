/*
 * Holds Obergruppe items in the AvaCollection base, makes new items through the copy constructor
 * and finds one by parent and own number.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Pos.Structure
{
    public class ObergruppeCollection : AvaCollection<Obergruppe>
    {
        public ObergruppeCollection() : base(true)
        {
        }

        public ObergruppeCollection(List<Obergruppe> ogCol) : base(ogCol, true)
        {
        }

        protected override AvaCollection<Obergruppe> GetCollectionConstructor()
        {
            return new ObergruppeCollection();
        }

        protected override Obergruppe Copy(Obergruppe item)
        {
            return new Obergruppe(item);
        }

        public Obergruppe GetObergruppeByNumber(string numberOg, Hauptgruppe hg)
        {
            // Builds the same composite key as Obergruppe.Index, so the lookup needs the parent
            // Hauptgruppe. A null hg uses numberOg alone, and an empty key or missing entry
            // returns null.
            string ogIndex = Obergruppe.GetIndex(hg, numberOg);
            if (string.IsNullOrEmpty(ogIndex) || !Dictionary.ContainsKey(ogIndex))
                return null;
            return this[ogIndex];
        }
    }
}
