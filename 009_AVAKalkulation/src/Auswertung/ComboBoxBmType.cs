/*
 * Combo box for choosing a Bm type, showing German labels for each type, with None offered as the
 * "Alle" option.
 */
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;
using DevExpress.XtraEditors;
using System.Collections.Generic;


namespace AVAKalkulation.Auswertung
{
    public class ComboBoxBmType : AvaComboBox<BmType>
    {
        public ComboBoxBmType()
        {
            VocMap = new Dictionary<BmType, string>() { { BmType.None, "Alle" }, { BmType.Lohn, "Lohn" }, { BmType.Material, "Material" }, { BmType.Geraet, "Gerät" }, { BmType.Nachunternehmer, "Nachunternehmer" } };
        }
    }
}
