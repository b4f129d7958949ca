using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Print;

/// <summary>
///     Combobox für die Spiegel Sonderauswertungstypen
/// </summary>
public class ComboBoxSpiegelSonderauswertungType : AvaComboBox<SpiegelSonderauswertungType>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxSpiegelSonderauswertungType()
    {
        // Maps each special evaluation type to its German label. Values not listed here have no
        // label in this combo box.
        VocMap = new Dictionary<SpiegelSonderauswertungType, string>
        {
            { SpiegelSonderauswertungType.Abweichungsanalyse, "Abweichungsanalyse" },
            { SpiegelSonderauswertungType.Summenanteile, "Summenanteile" },
            { SpiegelSonderauswertungType.Preisbereich, "Preisbereichsanalyse" },
            { SpiegelSonderauswertungType.EinheitFilter, "Pauschalpositionen" },
            { SpiegelSonderauswertungType.AbcAnalyse, "ABC-Analyse" }
        };
    }
}
