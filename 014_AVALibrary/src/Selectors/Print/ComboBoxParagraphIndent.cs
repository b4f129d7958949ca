using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Print;

/// <summary>
///     Combobox für die Paragraphen-Einrückung
/// </summary>
public class ComboBoxParagraphIndent : AvaComboBox<PrintParagraphIndent>
{
    /// <summary>
    ///     Dieser Controll enthält alle Einträge zur Initialiserung einer Combobox
    /// </summary>
    public ComboBoxParagraphIndent()
    {
        // Labels state the indent in lines, from none up to two. The entries are listed in
        // ascending order of indent.
        VocMap = new Dictionary<PrintParagraphIndent, string>
        {
            { PrintParagraphIndent.None, "Keiner" },
            { PrintParagraphIndent.Half, "Halbe Zeile" },
            { PrintParagraphIndent.One, "Eine Zeile" },
            { PrintParagraphIndent.OnePointFive, "Eineinhalb Zeilen" },
            { PrintParagraphIndent.Two, "Zwei Zeilen" }
        };
    }
}
