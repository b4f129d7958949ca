/*
 * Combo box for VergabeArtSpezial, with every label read from the project resources.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxVergabeArtSpezial : AvaComboBox<VergabeArtSpezial>
{
  public ComboBoxVergabeArtSpezial()
  {
    // Four entries: None plus three further kinds. A new enum value needs its own line here and a
    // resource string to go with it.
    VocMap = new Dictionary<VergabeArtSpezial, string>
    {
      { VergabeArtSpezial.None, Properties.Resources.ComboBoxVergabeArtSpezial_None},
      { VergabeArtSpezial.Instandhaltung, Properties.Resources.ComboBoxVergabeArtSpezial_Instandhaltung},
      { VergabeArtSpezial.RahmenvertragfuerInstandhaltung, Properties.Resources.ComboBoxVergabeArtSpezial_RahmenvertragfuerInstandhaltung },
      { VergabeArtSpezial.Rahmenvertrag, Properties.Resources.ComboBoxVergabeArtSpezial_Rahmenvertrag }

    };
  }
}
