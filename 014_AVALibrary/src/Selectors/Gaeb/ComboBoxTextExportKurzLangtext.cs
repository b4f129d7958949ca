/*
 * Combo box for TextExportMode from the config settings, offering short text, long text or both.
 */
using System.Collections.Generic;
using LanbeVio.Config.Settings;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxTextExportKurzLangtext : AvaComboBox<TextExportMode>
{
  public ComboBoxTextExportKurzLangtext()
  {
    // Unlike the GAEB enum selectors, this map has no None entry, only three modes.
    VocMap = new Dictionary<TextExportMode, string>
    {
      { TextExportMode.KurzundLangtext, "Kurz- und Langtext"},
      { TextExportMode.Kurztext, "nur Kurztext" },
      { TextExportMode.Langtext, "nur Langtext" }
    };
  }
}
