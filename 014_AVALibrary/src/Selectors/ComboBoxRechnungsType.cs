using System.Collections.Generic;

using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.UiControls;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting ReType (billing type).
/// Vocabulary dynamically changes via InitRechnung(reType) based on the given billing type.
/// <br/>
/// Examples:
/// - Abschlagsrechnung: restricts to Abschlagsrechnung + Mengenermittlung only
/// - Regierechnung: restricts to Regierechnung + Mengenermittlung only
/// - Default: current vocabulary is kept (initially Abschlag, Schluss, Teilschluss, Einzel, Regie, Mengenermittlung)
/// </summary>
public class ComboBoxRechnungsType : AvaComboBox<ReType>
{
  public ComboBoxRechnungsType()
  {
    // Nothing maps to an empty string, so the initial list has a blank entry.
    VocMap = new Dictionary<ReType, string>
    {
      { ReType.Nothing, "" },
      { ReType.Abs, "Abschlagsrechnung" },
      { ReType.Slussrechnung, "Schlussrechnung" },
      { ReType.Tslussrechnung, "Teilschlussrechnung" },
      { ReType.Einzelrechnung, "Einzelrechnung" },
      { ReType.Regie, "Regierechnung" },
      { ReType.Mengenermittlung, "Nur Mengenermittlung" },
    };
  }

  public void InitRechnung(ReType reType)
  {
    // Each billing type narrows the list to itself plus Mengenermittlung. Nothing here restores
    // the full list, so later calls with another type only see the narrowed entries.
    switch (reType)
    {
      case ReType.Abs:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Abs, "Abschlagsrechnung" },
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Einzelrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Einzelrechnung, "Einzelrechnung" },
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Regie:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Regie, "Regierechnung" },
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Slussrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Slussrechnung, "Schlussrechnung" },
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Tslussrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Tslussrechnung, "Teilschlussrechnung" },
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      // Mengenermittlung alone offers no invoice type to switch to.
      case ReType.Mengenermittlung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Mengenermittlung, "Nur Mengenermittlung" },
        };
        break;
      // Other types, including Nothing, keep the current vocabulary, which may already be narrowed
      // by an earlier call.
      default:
        VocMap = VocMap;
        break;
    }

    // showNone is false, so reType is selected without an empty entry being added.
    InitializeComboBox(reType, false);
  }
}
