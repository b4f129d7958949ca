/*
 * Managed combo box over rule files whose Value getter never returns null. A missing selection, or
 * an entry with an empty ManagerUiKeyCol, comes back as a newly constructed AvaRuleFile.
 */
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Ifc;

/// <summary>
///     Combobox für Benutzerdefinierter-Ifc-Profil-Liste inklusive dem Standard-Profil des Programms
/// </summary>
public class ComboBoxUserIfcAvaRulProfile : AvaComboBoxManageable<AvaRuleFile>
{
    public override AvaRuleFile Value
    {
        get
        {
            AvaRuleFile value = base.Value;
            // Both cases create a fresh instance on every read rather than returning the stored
            // entry.
            if (value == null || value.ManagerUiKeyCol == "")
            {
                return new AvaRuleFile();
            }

            return value;
        }
        set
        {
            base.Value = value;
        }
    }
}
