/*
 * Combo box subclass listing the ArtDerLeistung enum values, each paired with a German display
 * label in VocMap.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxArtDerLeistung : AvaComboBox<ArtDerLeistung>
{
  public ComboBoxArtDerLeistung()
    : base()
  {
    // None maps to an empty label, so the unset choice shows as blank text.
    VocMap = new Dictionary<ArtDerLeistung, string>
    {
      { ArtDerLeistung.None, ""},
      { ArtDerLeistung.InHouseWrk, "Leistung im eigenen Betrieb" },
      { ArtDerLeistung.DespInHouseCap, "Leistung an Nachunternehmer obwohl dafür eingerichtet" },
      { ArtDerLeistung.LackOfInHouseCap, "Leistung an Nachunternehmer, da nicht dafür eingerichtet" }
    };
  }
}
