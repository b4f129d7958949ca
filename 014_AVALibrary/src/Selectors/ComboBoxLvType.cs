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
    // Stays empty until InitControl is called with one of the handled formats.
    VocMap = new Dictionary<LvType, string>();
  }

  /// <summary>
  /// Initializes the control with vocabulary based on export format.
  /// </summary>
  public void InitControl(DataExchangeFileFormat n, bool allowVertragsanpassung = false)
  {
    // Formats without a case, such as General, leave VocMap as it was, so the previous format's
    // entries remain.
    switch (n)
    {
      case DataExchangeFileFormat.B2063:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Tender, "Ausschreibung" },
          { LvType.Offer, "Angebot" },
          { LvType.Contract, "Vertrag" },
        };
        break;

      // A2063 is the only format offering Bill and the optional Adjustment.
      case DataExchangeFileFormat.A2063:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Tender, "Ausschreibung" },
          { LvType.Draft, "Entwurf" },
          { LvType.CostEstimate, "Kostenschätzung" },
          { LvType.Offer, "Angebot" },
          { LvType.Contract, "Vertrag" },
          { LvType.AdditionalOffer, "Zusatzangebot" },
        };
        // Adjustment is only offered when allowVertragsanpassung is true; Bill is added after it
        // in either case.
        if (allowVertragsanpassung)
          VocMap.Add(LvType.Adjustment, "Vertragsanpassung");
        VocMap.Add(LvType.Bill, "Abrechnung");
        break;

      case DataExchangeFileFormat.Abisx:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Tender, "Ausschreibung" },
          { LvType.Offer, "Angebot" },
        };
        break;

      // The GAEB labels follow the phase numbers, not the member names: Tender shows the X83 text,
      // Draft the X81 and CostEstimate the X82 text.
      case DataExchangeFileFormat.Gaeb_X80:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.LvC, Translation.Gaeb_X80LvKatalog },
          { LvType.Draft, Translation.Gaeb_X81Leistungsbeschreibung },
          { LvType.CostEstimate, Translation.Gaeb_X82Kostenanschlag },
          { LvType.Tender, Translation.Gaeb_X83Angebotsaufforderung },
          { LvType.Offer, Translation.Gaeb_X84Angebotsabgabe },
          { LvType.Contract, Translation.Gaeb_X86Auftragserteilung }
        };
        break;

      case DataExchangeFileFormat.Gaeb_P80:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.LvC, Translation.Gaeb_P80LvKatalog },
          { LvType.Draft, Translation.Gaeb_P81Leistungsbeschreibung },
          { LvType.CostEstimate, Translation.Gaeb_P82Kostenansatz },
          { LvType.Tender, Translation.Gaeb_P83Angebotsaufforderung },
          { LvType.Offer, Translation.Gaeb_P84Angebotsabgabe },
          { LvType.Contract, Translation.Gaeb_P86Auftragserteilung }
        };
        break;

      // Unlike X80 and P80, D81 has no LvC entry.
      case DataExchangeFileFormat.Gaeb_D81:
        VocMap = new Dictionary<LvType, string>
        {
          { LvType.Draft, Translation.Gaeb_D81Leistungsbeschreibung },
          { LvType.CostEstimate, Translation.Gaeb_D82Kostenansatz },
          { LvType.Tender, Translation.Gaeb_D83Angebotsaufforderung },
          { LvType.Offer, Translation.Gaeb_D84Angebotsabgabe },
          { LvType.Contract, Translation.Gaeb_D86Auftragserteilung }
        };
        break;
    }
  }
}
