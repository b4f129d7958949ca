/*
 * Holds one equipment resource (Betriebsmittel of type Geraet), whose costs come from three
 * sources. One source is a linked K6Line, read when UpdateValuesFromRef runs. Another is a Eurobau
 * import row, and the third is copying another BmGeraet. GetDefaultName picks the first free
 * numbered name against a BmCol. IsEqual adds identity of the K6 reference to the base comparison.
 */
using LanbeVio.DataTypes;
using LanbeVio.External.Eurobau;
using AVAKalkulation.Properties;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Datenstruktur für ein Betriebsmittel vom Typ Geraet
    /// </summary>
    public class BmGeraet : Bm
    {
        /// <summary>
        /// Referenz auf K6.
        /// </summary>
        public K6Line K6Ref;

        [IgnoreProperty]
        public override BmType Typ => BmType.Geraet;

        public BmGeraet(int id = 0)
            : base(id)
        {
            K6Ref = null;
        }

        public BmGeraet(BmGeraet bm)
            : base(bm)
        {
            // Only K6Ref is subclass-specific, so Update copies it. The reference itself is
            // shared, not the K6Line object.
            Update(bm);
        }

        public BmGeraet(EbwsImportGeraet eig)
            : base(0)
        {
            Name = eig.BmNr;
            Bezeichnung = eig.Bezeichnung;
            KostenLohn = eig.Lohn;
            // The import's equipment and material parts are merged into one figure. For example,
            // Geraet 12.50 plus Material 3.00 gives KostenSonstiges 15.50.
            KostenSonstiges = eig.Geraet + eig.Material;
            Anmerkung = "eurobau.com/Standardkalkulation";
        }

        public void Update(BmGeraet bm)
        {
            K6Ref = bm.K6Ref;
        }

        public override void UpdateValuesFromRef()
        {
            // Without a K6 link the current costs stay as they are, for example the values set by
            // the import constructor.
            if (K6Ref == null) return;
            KostenSonstiges = K6Ref.ZlGeraeteKostenSonstiges;
            KostenLohn = K6Ref.ZlGeraeteKostenLohn;
        }

        /// <summary>
        /// Erstellen eines Standardnamens.
        /// </summary>
        /// <returns>Name des nächsten verfügbaren Standardnamens</returns>
        public static string GetDefaultName(BmCol bmCol)
        {
            for (int idx = 1; idx < 10000; idx++)
            {
                // The check uses the GetIndex key for the Geraet type, but the bare name is
                // returned. Index 7 yields the resource prefix plus "00007".
                string name = GetIndex(BmType.Geraet, Resources.BmGeraetDefaultName + idx.ToString("00000"));
                if (!bmCol.Contains(name))
                {
                    return Resources.BmGeraetDefaultName + idx.ToString("00000");
                }
            }
            // Indices 1 to 9999 are all taken.
            return null;
        }

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if(item is not BmGeraet bmg) return false;
            // ReferenceEquals means a separate K6Line with identical values still counts as
            // different.
            return base.IsEqual(bmg) && ReferenceEquals(K6Ref, bmg.K6Ref);
        }
    }
}
