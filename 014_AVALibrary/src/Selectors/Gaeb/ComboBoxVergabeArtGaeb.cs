/*
 * Combo box for the Vergabeart enum whose labels come from the project resources instead of
 * literals, so the shown text can be changed or localized in the resource file without touching
 * this code.
 */
using System.Collections.Generic;
using LanbeVio.UiControls;
using static LanbeVio.DataTypes.Project.Kenndaten.Gaeb.ProjektInfoGaeb;

namespace AVALibrary.Selectors.Gaeb;

public class ComboBoxVergabeArtGaeb : AvaComboBox<Vergabeart>
{
  /// <summary>
  /// The base constructor runs before this body, so VocMap is assigned only once the base combo box
  /// has been built.
  /// </summary>
  public ComboBoxVergabeArtGaeb()
  {
    // Eleven enum values get one entry each, and every label is a resource string. A new enum
    // value needs its own line here plus a matching resource string.
    VocMap = new Dictionary<Vergabeart, string>
    {
      { Vergabeart.None, Properties.Resources.ComboBoxVergabeArt_None},
      { Vergabeart.OffenesVerfahren, Properties.Resources.ComboBoxVergabeArt_OffenesVerfahren },
      { Vergabeart.NichtoffenesVerfahren, Properties.Resources.ComboBoxVergabeArt_NichtoffenesVerfahren },
      { Vergabeart.Verhandlungsverfahren, Properties.Resources.ComboBoxVergabeArt_Verhandlungsverfahren },
      { Vergabeart.OeffentlicheAusschreibung, Properties.Resources.ComboBoxVergabeArt_OeffentlicheAusschreibung },
      { Vergabeart.BeschraenkteAusschreibung, Properties.Resources.ComboBoxVergabeArt_ComboBoxVergabeArt },
      { Vergabeart.FreihaendigeVergabe, Properties.Resources.ComboBoxVergabeArt_FreihaendigeVergabe },
      { Vergabeart.InternationaleNatoAusschreibung, Properties.Resources.ComboBoxVergabeArt_InternationaleNatoAusschreibung},
      { Vergabeart.BeschraenkteAusschreibungNachOeffentlichenTeilnahmewettbewerb, Properties.Resources.ComboBoxVergabeArt_BeschraenkteAusschreibungNachOeffentlichenTeilnahmewettbewerb },
      { Vergabeart.VerhandlungsverfahrenMitVerbekanntmachung, Properties.Resources.ComboBoxVergabeArt_VerhandlungsverfahrenMitVerbekanntmachung },
      { Vergabeart.WettbewerblicherDialog, Properties.Resources.ComboBoxVergabeArt_WettbewerblicherDialog }
    };
  }
}
