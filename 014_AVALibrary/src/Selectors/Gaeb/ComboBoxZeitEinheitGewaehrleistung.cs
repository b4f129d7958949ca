/*
 * Combo box for ZeitEinheitGewaehrleistung that offers None, Monate and Jahre, with labels taken
 * from the project resources.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxZeitEinheitGewaehrleistung : AvaComboBox<ZeitEinheitGewaehrleistung>
{
  /// <summary>
  /// The explicit base() call does the same as the implicit call that the other selectors rely on,
  /// and VocMap is assigned after it returns.
  /// </summary>
  public ComboBoxZeitEinheitGewaehrleistung()
    : base()
  {
    VocMap = new Dictionary<ZeitEinheitGewaehrleistung, string>
    {
      {ZeitEinheitGewaehrleistung.None, Properties.Resources.ComboBoxZeitEinheitGewaehrleistung_None},
      {ZeitEinheitGewaehrleistung.Monate, Properties.Resources.ComboBoxZeitEinheitGewaehrleistung_Monate },
      {ZeitEinheitGewaehrleistung.Jahre, Properties.Resources.ComboBoxZeitEinheitGewaehrleistung_Jahre }
    };
  }
}
