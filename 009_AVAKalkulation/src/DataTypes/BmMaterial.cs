/*
 * Holds one material resource (Betriebsmittel of type Material). It is built empty, copied, or
 * taken from a Eurobau import row. On import, the per-unit cost is derived from list price, price
 * unit and discount. A linked K4Line can replace KostenSonstiges through UpdateValuesFromRef.
 * Equality also requires the same unit and the same K4Line instance.
 */
using LanbeVio.DataTypes;
using LanbeVio.External.Eurobau;
using AVAKalkulation.Properties;

namespace AVAKalkulation.DataTypes
{
    /// <summary>
    /// Datenstruktur für ein Betriebsmittel vom Typ Material
    /// </summary>
    public class BmMaterial : Bm
    {
        /// <summary>
        /// Referenz auf K4.
        /// </summary>
        public K4Line K4Ref;

        /// <summary>
        /// EurobauNr.
        /// </summary>
        public string EurobauNr;

        [IgnoreProperty] public override BmType Typ => BmType.Material;

        /// <summary>
        /// K4Ref and EurobauNr stay at their defaults (null) here.
        /// </summary>
        public BmMaterial(int id = 0)
            : base(id)
        {
        }

        public BmMaterial(BmMaterial bm)
            : base(bm)
        {
            Update(bm);
        }
        
        public BmMaterial(EbwsImportMaterial eim)
            : base(0)
        {
            Name = eim.BmNr;
            Bezeichnung = eim.Bezeichnung;
            Einheit = eim.Eht;
            EurobauNr = eim.EurobauNr;
            // Price per unit after discount. For example, Listenpreis 250 with PEH 10 and Rabatt
            // 20 gives 250 / 10 * 80 / 100 = 20. A PEH of 0 yields 0 instead of a division by
            // zero.
            KostenSonstiges = 
                eim.PEH != 0 
                    ? eim.Listenpreis / eim.PEH
                      * (100 - eim.Rabatt) / 100 
                    : 0;
            // Keeps the list price and discount visible, since only the derived net cost is
            // stored.
            Anmerkung = $"eurobau.com/Standardkalkulation, Liste: {eim.Listenpreis}, Rabatt: {eim.Rabatt}%";
        }

        public void Update(BmMaterial bm)
        {
            // K4Ref is shared by reference; EurobauNr is copied along because the base copy does
            // not cover it.
            K4Ref = bm.K4Ref;
            EurobauNr = bm.EurobauNr;
        }

        public override void UpdateValuesFromRef()
        {
            if (K4Ref == null) return;
            // Only the material cost follows the K4 link; KostenLohn is left untouched.
            KostenSonstiges = K4Ref.ZoMaterialkosten;
        }

        /// <summary>
        /// Erstellen eines Standardnamens.
        /// </summary>
        /// <returns>Name des nächsten verfügbaren Standardnamens</returns>
        public static string GetDefaultName(BmCol bmCol)
        {
            for (int idx = 1; idx < 10000; idx++)
            {
                string name = GetIndex(BmType.Material, Resources.BmMaterialDefaultName + idx.ToString("00000"));
                if (!bmCol.Contains(name))
                {
                    // Returns the bare name; the availability check above used its GetIndex key.
                    return Resources.BmMaterialDefaultName + idx.ToString("00000");
                }
            }
            return null;
        }

        public override bool IsEqual(IAvaCollectionItem item)
        {
            if(item is not BmMaterial bmm) return false;
            // Unlike the Geraet and Lohn types, the unit must match as well.
            return base.IsEqual(bmm) && Einheit == bmm.Einheit && ReferenceEquals(K4Ref, bmm.K4Ref);
        }
    }
}
