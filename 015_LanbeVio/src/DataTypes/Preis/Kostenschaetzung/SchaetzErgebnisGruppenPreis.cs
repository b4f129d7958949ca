/*
 * Sums position prices into a group total through the base AddPreis, and also keeps one running
 * subtotal per tax id of each added price's position, so that GetTotalTax can turn every subtotal
 * into a tax amount or return it unchanged.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis.Tax;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    public class SchaetzErgebnisGruppenPreis : SchaetzErgebnisPreis
    {
        public Kostengruppe.Kostengruppe? Kg;
        public SortedList<int, SchaetzErgebnisPreis> TaxPreisanteile = new();


        public SchaetzErgebnisGruppenPreis(Position parentPos) : base(parentPos)
        {
        }

        public override void AddPreis(SchaetzErgebnisPreis sep, decimal menge)
        {
            base.AddPreis(sep, menge);
            if (!TaxPreisanteile.ContainsKey(sep.ParentPos!.TaxId))
                TaxPreisanteile.Add(sep.ParentPos.TaxId, new SchaetzErgebnisPreis(sep.ParentPos));
            TaxPreisanteile[sep.ParentPos.TaxId].AddPreis(sep, menge);
        }

        public SortedDictionary<int, SchaetzErgebnisPreis> GetTotalTax(TaxCollection taxCol, bool taxValue)
        {
            var totalTax = new SortedDictionary<int, SchaetzErgebnisPreis>();
            foreach (var tax in TaxPreisanteile)
            {
                var factor = default(decimal);
                // A tax id missing from taxCol leaves factor at zero and gives a zero amount; with
                // Value 19 and a subtotal of 1000, factor/100 is 0.19 and the result is 190.
                if (taxCol.Contains(tax.Key.ToString("0")))
                    factor = taxCol[tax.Key].Value;
                if (taxValue == false)
                    factor = new decimal(100); //+100%
                totalTax.Add(tax.Key, tax.Value.MultiplyPreis(factor / new decimal(100)));
            }
            return totalTax;
        }
    }
}
