using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Print;

/// <summary>
///     Combobox für den EinheitenFilter
/// </summary>
public class ComboBoxEinheitFilter : AvaComboBox<EinheitFilter>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxEinheitFilter()
    {
        // Only these two filter values get a label. Other EinheitFilter members have no entry in
        // this map.
        VocMap = new Dictionary<EinheitFilter, string>
        {
            { EinheitFilter.Pa, "Pauschalpositionen" },
            { EinheitFilter.Stk, "Stückzahl" }
        };
    }
}
