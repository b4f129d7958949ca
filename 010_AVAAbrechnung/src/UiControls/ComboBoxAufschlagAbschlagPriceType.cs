/*
 * A combo box offering the PriceType values Netto and Brutto, with Null shown as an empty entry.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Abre;
using LanbeVio.UiControls;

namespace AVAAbrechnung.UiControls
{
    public class ComboBoxAufschlagAbschlagPriceType : AvaComboBox<PriceType>
    {
        public ComboBoxAufschlagAbschlagPriceType()
        {
            VocMap = new Dictionary<PriceType, string>() { {PriceType.Null, "" }, { PriceType.Netto, "Netto" }, { PriceType.Brutto, "Brutto" } };
        }
    }
}
