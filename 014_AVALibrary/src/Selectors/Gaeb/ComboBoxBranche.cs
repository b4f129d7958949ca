using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxBranche : AvaComboBox<Branche>
{
  public ComboBoxBranche()
  {
    // Undefined shows as blank, while the other labels are fixed German text rather than resource
    // strings.
    VocMap = new Dictionary<Branche, string>
    {
      { Branche.Undefined, ""},
      { Branche.Handwerk, "Handwerk" },
      { Branche.Händler, "Händler" },
      { Branche.Industrie, "Industrie" },
      { Branche.Versorgung, "Versorgung" },
      { Branche.Andere, "Andere" }
    };
  }
}
