/*
 * Offers LvType choices whose set and labels depend on the export file format. InitControl
 * replaces VocMap with a new dictionary for each format, so nothing from an earlier call carries
 * over. The ÖNORM and Excel formats use fixed German labels, and the three GAEB formats take
 * theirs from resource strings. The constructor leaves VocMap empty until InitControl runs, and
 * InitControl only swaps the map without calling any combo box initialization.
 */
using System.Collections.Generic;

using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.UiControls;

using Translation = AVALibrary.Properties.Resources;

namespace AVALibrary.Selectors;

/// <summary>
/// ComboBox for selecting LvType (Leistungsverzeichnis type) with export format specific options.
/// Vocabulary depends on DataExchangeFileFormat:
/// - ÖNORM A2063: Ausschreibung, Entwurf, Kostenschätzung, Angebot, Vertrag, Zusatzangebot, [Vertragsanpassung], Abrechnung
/// - ÖNORM B2063: Ausschreibung, Angebot, Vertrag
/// - Abisx: Ausschreibung, Angebot
/// - GAEB formats: phase-specific entries
///
/// Other formats leave the vocabulary unchanged.
/// </summary>
public class ComboBoxLvType : AvaComboBox<LvType>
{
  public ComboBoxLvType()
  {
    VocMap = new Dictionary<LvType, string>();
  }

  /// <summary>
  /// Initializes the control with vocabulary based on export format.
  /// </summary>
  public void InitControl(DataExchangeFileFormat n, bool allowVertragsanpassung = false)
  {
    // There is no default branch, so a format not matched below keeps whatever VocMap already
    // holds, which on a first call is the empty map from the constructor.
    switch (n)
    {
      case DataExchangeFileFormat.B2063:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Ausschreibung, "Ausschreibung" },
          { LvType.Angebot, "Angebot" },
          { LvType.Vertrag, "Vertrag" },
        };
        break;

      case DataExchangeFileFormat.A2063:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Ausschreibung, "Ausschreibung" },
          { LvType.Entwurf, "Entwurf" },
          { LvType.Kostenschaetzung, "Kostenschätzung" },
          { LvType.Angebot, "Angebot" },
          { LvType.Vertrag, "Vertrag" },
          { LvType.Zusatzangebot, "Zusatzangebot" },
        };
        // Vertragsanpassung is offered only on request and is added after Zusatzangebot and before
        // Abrechnung, so A2063 yields eight entries with the flag set and seven without it.
        if (allowVertragsanpassung)
          VocMap.Add(LvType.Vertragsanpassung, "Vertragsanpassung");
        VocMap.Add(LvType.Abrechnung, "Abrechnung");
        break;

      // the general Excel file is written by the same exporter
      case DataExchangeFileFormat.AbisExcel:
      // Both Excel formats share one two-entry vocabulary.
      case DataExchangeFileFormat.Excel:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Ausschreibung, "Ausschreibung" },
          { LvType.Angebot, "Angebot" },
        };
        break;

      // Of the three GAEB variants only GaebXml and Gaeb2000 include LvDaten, so each of them
      // offers six types.
      case DataExchangeFileFormat.GaebXml:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.LvDaten, Translation.Gaeb_X80LvKatalog },
          { LvType.Entwurf, Translation.Gaeb_X81Leistungsbeschreibung },
          { LvType.Kostenschaetzung, Translation.Gaeb_X82Kostenanschlag },
          { LvType.Ausschreibung, Translation.Gaeb_X83Angebotsaufforderung },
          { LvType.Angebot, Translation.Gaeb_X84Angebotsabgabe },
          { LvType.Vertrag, Translation.Gaeb_X86Auftragserteilung }
        };
        break;

      case DataExchangeFileFormat.Gaeb2000:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.LvDaten, Translation.Gaeb_P80LvKatalog },
          { LvType.Entwurf, Translation.Gaeb_P81Leistungsbeschreibung },
          { LvType.Kostenschaetzung, Translation.Gaeb_P82Kostenansatz },
          { LvType.Ausschreibung, Translation.Gaeb_P83Angebotsaufforderung },
          { LvType.Angebot, Translation.Gaeb_P84Angebotsabgabe },
          { LvType.Vertrag, Translation.Gaeb_P86Auftragserteilung }
        };
        break;

      // Gaeb90 has no LvDaten entry, so that type cannot be chosen here and only five types are
      // offered.
      case DataExchangeFileFormat.Gaeb90:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Entwurf, Translation.Gaeb_D81Leistungsbeschreibung },
          { LvType.Kostenschaetzung, Translation.Gaeb_D82Kostenansatz },
          { LvType.Ausschreibung, Translation.Gaeb_D83Angebotsaufforderung },
          { LvType.Angebot, Translation.Gaeb_D84Angebotsabgabe },
          { LvType.Vertrag, Translation.Gaeb_D86Auftragserteilung }
        };
        break;
    }
  }
}
