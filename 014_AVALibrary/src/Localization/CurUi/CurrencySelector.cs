/*
 * Currency combo box that reports an entry with an empty key as no selection, selects EUR when
 * given null, and ignores assignments while no items are loaded.
 */
using LanbeVio.DataTypes.Localization;
using LanbeVio.UiControls;

namespace AVALibrary.Localization.CurUi;

public partial class CurrencySelector : AvaComboBoxManageable<Currency>
{
    public override Currency? Value
    {
        get
        {
            var l = base.Value;
            return l?.ManagerUiKeyCol == "" ? null : l;
        }
        set
        {
            if (CurrentItems == null!)
                return;

            base.Value = value ?? CurrentItems["EUR"];
        }
    }
}
