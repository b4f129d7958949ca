/*
 * Selects a billing type. The constructor offers all six types plus an entry for None.
 * InitRechnung narrows that list to the given type plus Nur Mengenermittlung, then initializes the
 * combo box with that type selected and showNone set to false.
 */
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
    // None is labelled with an empty string.
    VocMap = new Dictionary<ReType, string>
    {
      { ReType.None, "" },
      { ReType.Abschlagsrechnung, "Abschlagsrechnung" },
      { ReType.Schlussrechnung, "Schlussrechnung" },
      { ReType.Teilschlussrechnung, "Teilschlussrechnung" },
      { ReType.Einzelrechnung, "Einzelrechnung" },
      { ReType.Regierechnung, "Regierechnung" },
      { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
    };
  }

  public void InitRechnung(ReType reType)
  {
    switch (reType)
    {
      case ReType.Abschlagsrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Abschlagsrechnung, "Abschlagsrechnung" },
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Einzelrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Einzelrechnung, "Einzelrechnung" },
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Regierechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Regierechnung, "Regierechnung" },
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Schlussrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Schlussrechnung, "Schlussrechnung" },
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      case ReType.Teilschlussrechnung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.Teilschlussrechnung, "Teilschlussrechnung" },
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;

      // Nur Mengenermittlung offers only itself.
      case ReType.NurMengenermittlung:
        VocMap = new Dictionary<ReType, string>
        {
          { ReType.NurMengenermittlung, "Nur Mengenermittlung" },
        };
        break;
      // Any other type, such as None, keeps the current map, which may already have been narrowed
      // by an earlier call. For example, InitRechnung(Abschlagsrechnung) followed by
      // InitRechnung(None) leaves two entries, not the seven from the constructor.
      default:
        VocMap = VocMap;
        break;
    }

    // This runs after every branch, the default one included, and passes reType as the value to
    // select.
    InitializeComboBox(reType, false);
  }
}
