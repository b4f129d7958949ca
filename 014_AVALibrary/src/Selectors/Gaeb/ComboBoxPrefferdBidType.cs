/*
 * Combo box for BevorzugterBewerber that maps each listed value to a German label through VocMap;
 * with no access modifier, the class is internal to its assembly.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

class ComboBoxPrefferdBidType : AvaComboBox<BevorzugterBewerber>
{
  public ComboBoxPrefferdBidType()
  {
    // The None entry shows as empty text, while the six named kinds get literal labels.
    VocMap = new Dictionary<BevorzugterBewerber, string>
    {
      { BevorzugterBewerber.None, ""},
      { BevorzugterBewerber.DisplPers, "Vertriebener" },
      { BevorzugterBewerber.Refugee, "Flüchtling" },
      { BevorzugterBewerber.Persecutee, "Verfolgter" },
      { BevorzugterBewerber.WrkShopForDis, "Schwerbehindertenwerkstätte" },
      { BevorzugterBewerber.WrkShopForBli, "Blindenwerkstätte" },
      { BevorzugterBewerber.Other, "Sonstige" }
    };
  }
}
