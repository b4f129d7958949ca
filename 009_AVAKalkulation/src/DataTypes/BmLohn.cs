/*
 * Holds one labour resource (Betriebsmittel of type Lohn). It is built empty, copied from another
 * BmLohn, or filled from a Eurobau import row. A linked K3Data can later overwrite only the labour
 * cost through UpdateValuesFromRef. Default names and equality follow the same scheme as the other
 * Betriebsmittel types, keyed by BmType.Lohn.
 */
using LanbeVio.DataTypes;
using LanbeVio.External.Eurobau;
using AVAKalkulation.Properties;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Datenstruktur für ein Betriebsmittel vom Typ Lohn
    /// </summary>
    public class BmLohn : Bm
    {
        /// <summary>
        /// Referenz auf K3.
        /// </summary>
        public K3Data K3Ref;

        [IgnoreProperty] public override BmType Typ => BmType.Lohn;
   
        public BmLohn(int id = 0)
            : base(id)
        {
            K3Ref = null;
        }

        public BmLohn(BmLohn bm)
            : base(bm)
        {
            // Copies the K3Ref reference, so both objects point at the same K3Data.
            Update(bm);
        }

        public BmLohn(EbwsImportLohn eil)
            : base(0)
        {
            Name = eil.BmNr;
            Bezeichnung = eil.Bezeichnung;
            KostenLohn = eil.BMPL;
            // A labour resource carries no other costs, so KostenSonstiges is zeroed.
            KostenSonstiges = 0;
            Einheit = eil.Eht;
            // The note asks to replace the imported rate with a K3 link where possible.
            Anmerkung = "eurobau.com/Standardkalkulation, nach Möglichkeit mit K3 ersetzen";
        }

        public void Update(BmLohn bm)
        {
            K3Ref = bm.K3Ref;
        }

        public override void UpdateValuesFromRef()
        {
            if (K3Ref == null) return;
            // Only the labour cost follows the K3 link; KostenSonstiges keeps whatever value it
            // had.
            KostenLohn = K3Ref.L19AbPersonalkostenGesamt;
        }

        /// <summary>
        /// Erstellen eines Standardnamens.
        /// </summary>
        /// <returns>Name des nächsten verfügbaren Standardnamens</returns>
        public static string GetDefaultName(BmCol bmCol)
        {
            for (int idx = 1; idx < 10000; idx++)
            {
                string name = GetIndex(BmType.Lohn, Resources.BmLohnDefaultName + idx.ToString("00000"));
                // The free check runs on the GetIndex key, while the caller receives the
                // unprefixed name. Index 12 gives prefix plus "00012".
                if (!bmCol.Contains(name))
                {
                    return Resources.BmLohnDefaultName + idx.ToString("00000");
                }
            }
            // Reached only when indices 1 to 9999 are all in use.
            return null;
        }

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if(item is not BmLohn bml) return false;
            // The K3 link must be the very same instance, not just equal in content.
            return base.IsEqual(bml) && ReferenceEquals(K3Ref, bml.K3Ref);
        }
    }
}
