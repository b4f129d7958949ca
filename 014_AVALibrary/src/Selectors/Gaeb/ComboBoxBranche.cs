/*
 * Combo box for the Branche enum, labelled in German through VocMap, with an empty string standing
 * for None.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxBranche : AvaComboBox<Branche>
{
  public ComboBoxBranche()
  {
    // Five named values plus None each get one entry here.
    VocMap = new Dictionary<Branche, string>
    {
      { Branche.None, ""},
      { Branche.Crafts, "Handwerk" },
      { Branche.Dealer, "Händler" },
      { Branche.Industry, "Industrie" },
      { Branche.UtilityComp, "Versorgung" },
      { Branche.Other, "Andere" }
    };
  }
}
