/*
 * Language combo box that reports an entry with an empty key as null and swaps a null assignment
 * for a new empty Language. LangId gives "" when nothing is selected.
 */
using LanbeVio.DataTypes.Localization;
using LanbeVio.UiControls;

namespace AVALibrary.Localization.LangUi;

public class ComboBoxLanguage : AvaComboBoxManageable<Language>
{
    public override Language Value
    {
        get
        {
            var l = base.Value;
            return l?.ManagerUiKeyCol == "" ? null : l;
        }
        set
        {
            if (value == null!)
            {
                base.Value = new Language();
                return;
            }

            base.Value = value;
        }
    }

    public string LangId => Value == null ? "" : Value.Id;
}
