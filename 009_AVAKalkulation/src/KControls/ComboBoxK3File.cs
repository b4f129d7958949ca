/*
 * Combo box over K3 sheets whose Value getter returns null both when nothing is selected and when
 * the selected item's ManagerUiKeyCol is empty.
 */
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.UiControls;

namespace AVAKalkulation.KControls;

public class ComboBoxK3File : AvaComboBoxManageable<K3Data>
{
    public override K3Data? Value
    {
        get
        {
            K3Data value = base.Value;
            if (value == null || value.ManagerUiKeyCol == "")
            {
                return null;
            }
            return value;
        }
        set => base.Value = value;
    }
}
