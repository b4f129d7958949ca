using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Print;

/// <summary>
///     Combobox für die Protokolltypen
/// </summary>
public class ComboBoxProtocolType : AvaComboBox<PrintProtokoll>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxProtocolType()
    {
        // Fehler is the first entry, and RemoveFehlerprotokoll takes it out of this map where the
        // error log should not be offered.
        VocMap = new Dictionary<PrintProtokoll, string>
        {
            { PrintProtokoll.Fehlerprotokoll, "Fehlerprotokoll" },
            { PrintProtokoll.Lueckenprotokoll, "Lückenprotokoll" },
            { PrintProtokoll.Variantenvergleich, "Variantenvergleich" },
            { PrintProtokoll.WesentlichePositionen, "Wesentliche Positionen" },
            { PrintProtokoll.GarntiemengenPositionen, "Garantiemengen-Positionen" },
            { PrintProtokoll.Regiepositionen, "Regiepositionen" }
        };
    }

    /// <summary>
    /// Removes the fehler protokoll.
    /// </summary>
    public void RemoveFehlerprotokoll()
    {
        // Remove returns false if the entry is already gone, so repeated calls do nothing. The
        // result is discarded.
        _ = VocMap.Remove(PrintProtokoll.Fehlerprotokoll);
    }
}
