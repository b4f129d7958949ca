/*
 * A combo box for choosing how RuecklassCalculation is applied: none, from the net or gross
 * invoice total, or from the gross main order.
 */
using System.Collections.Generic;
using LanbeVio.Logics.Calculations;
using LanbeVio.UiControls;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace AVAAbrechnung.UiControls
{
    public class ComboBoxRuecklass : AvaComboBox<RuecklassCalculation>
    {
        public ComboBoxRuecklass()
        {
            // Only the four keys in VocMap have display texts.
            VocMap = new Dictionary<RuecklassCalculation, string>()
            {
                {RuecklassCalculation.None, "Keine"},
                {RuecklassCalculation.VonNetto, "Rechnungssumme Netto"},
                {RuecklassCalculation.VonBrutto, "Rechnungssumme Brutto"},
                {RuecklassCalculation.VonHauptauftragBrutto, "Hauptauftrag Brutto"}
            };
        }
    }
}
