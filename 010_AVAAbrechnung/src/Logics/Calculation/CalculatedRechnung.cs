/*
 * Computes the sums of an invoice in a billing project. It first sets actual quantities on the
 * positions and then builds a CalcDataRechnung holding positions, prices, discounts, currencies
 * and per-invoice retention, security, skonto and surcharge data. Each position's unit price and
 * quantity then go into one or two summaries, and invoice sums are derived from those.
 * CalculatePreparedRechnung covers the invoice's own period, CalculateRechnungSingleAz restricts
 * to one given period on copies of positions and prices, and CreateSummaryVariant reuses a
 * finished calculation with other settings. Order matters: InitBaseData sets Cd before the
 * Init*Data methods fill it, and InitCalculation creates the summaries before Calculate fills
 * them.
 */
using System.Collections.Generic;
using System.Linq;

using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Config.Datatypes;

using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using static LanbeVio.Config.Datatypes.PrintEnums;


namespace AVAAbrechnung.Logics.Calculation
{
  public class CalculatedRechnung : CalculationCore
  {
    /// <summary>
    /// Set only while SetPreparedIstMengen runs, so that SetIstMengen can pass it on; it is null at
    /// all other times.
    /// </summary>
    private OriginalMeasurementPreparation? _originalMeasurements;
    /// <summary>
    /// When false, ZusammenstellungPosition and SummenPosition are still created but are never
    /// filled or summed.
    /// </summary>
    private bool _calculatePositionValues = true;
    public CalculatedZusammenstellungRechnungOeNorm Zusammenstellung;
    public CalculatedZusammenstellungRechnung ZusammenstellungPosition;
    public CalculatedRechnungSummen Summen;
    public CalculatedRechnungSummen SummenPosition;
    protected Rechnung CurrentRechnung;
    public SettingsCalculationRechnung Co;

    /// <summary>
    /// True only for a non-temporary Teilschlussrechnung when no Kt invoice is being calculated; in
    /// that case the previous amounts allocated for Summen are reused elsewhere instead of being
    /// recomputed.
    /// </summary>
    private bool CanReuseTsrAllocation =>
      CurrentRechnung is Teilschlussrechnung tsr && !tsr.Temporary && string.IsNullOrEmpty(Co.CalculateKtRechnung);

    /// <summary>
    /// When the allocation can be reused, this returns a copy of the previous amounts held by
    /// Summen, so it expects a finished calculation; otherwise it recomputes them from CdRe for the
    /// current invoice and settings.
    /// </summary>
    public Dictionary<string, Rechnungsbetrag> GetPreviousRechnungsbetraegeForDisplay() =>
      CanReuseTsrAllocation
        ? CalculatedRechnungSummen.CopyPreviousRechnungsbetraege(Summen.PreviousRechnungsbetraege)
        : CdRe.GetPreviousRechnungsbetraege(CurrentRechnung, Co);

    /// <summary>
    /// Valid once InitBaseData has stored a CalcDataRechnung in Cd.
    /// </summary>
    public CalcDataRechnung CdRe => (CalcDataRechnung)Cd;

    /// <summary>
    /// Relies on co.TsrAzMap and co.Rr already being set by the caller, and passes along the
    /// original measurements stashed in the field.
    /// </summary>
    protected virtual void SetIstMengen(Rechnung rechnung, PositionCollection positions, AbreAmBlCollection abreAmBlCollection, AbreProjectData abreData, SettingsCalculationRechnung co)
    {
      LogicAbreProject.SetIstMenge(positions, abreAmBlCollection, abreData.AkzCol, abreData.LzCol, co.IgnoreUpdatedMengen, co.Rr, co.TsrAzMap, rechnung, _originalMeasurements);
    }

    private void SetPreparedIstMengen(
      Rechnung rechnung,
      PositionCollection positions,
      AbreAmBlCollection sheets,
      AbreProjectData data,
      SettingsCalculationRechnung co,
      OriginalMeasurementPreparation? originalMeasurements)
    {
      _originalMeasurements = originalMeasurements;
      try
      {
        // The field is set first because the virtual hook takes no parameter for the original
        // measurements.
        SetIstMengen(rechnung, positions, sheets, data, co);
      }
      finally
      {
        // Cleared even when SetIstMengen throws, so a later call never sees a stale preparation.
        _originalMeasurements = null;
      }
    }
    public void CalculateRechnung(AbreProjectData abreData, AbreAmBlCollection abreAmBlCollection, Rechnung rechnung, PositionCollection positions, PositionPreisCollection preise, NachlassCollection discounts, SettingsCalculationRechnung co)
    {
      // Public entry: price periods are built here from the project data, and position values are
      // calculated.
      CalculatePreparedRechnung(abreData, abreAmBlCollection, rechnung, positions, preise, discounts, co, null, true);
    }

    internal void CalculatePreparedRechnung(
      AbreProjectData abreData,
      AbreAmBlCollection abreAmBlCollection,
      Rechnung rechnung,
      PositionCollection positions,
      PositionPreisCollection preise,
      NachlassCollection discounts,
      SettingsCalculationRechnung co,
      PreisperiodeCollection? preisperioden,
      bool calculatePositionValues)
    {
      // These fields are read by Calculate, CalculateSummaries and CanReuseTsrAllocation later in
      // the run.
      _calculatePositionValues = calculatePositionValues;
      CurrentRechnung = rechnung;
      Co = co;
      // Built before SetPreparedIstMengen, because SetIstMengen reads co.TsrAzMap.
      co.TsrAzMap = InitTsrMap(abreData.AzCol);
      // The preparation exists only when updated quantities are ignored, and the same object is
      // passed to CalculateWithOriginalMeasurements, so the quantity step and the calculation
      // share it.
      var originalMeasurements = co.IgnoreUpdatedMengen ? new OriginalMeasurementPreparation() : null;
      SetPreparedIstMengen(rechnung, positions, abreAmBlCollection, abreData, co, originalMeasurements);

      var az = rechnung.Parent;

      // When the caller supplies periods, the conversion percentages are not applied to the prices
      // here.
      if (preisperioden is null)
      {
        var lzList_all = abreData.GetUsedLzList(null);
        LogicAbreProject.ApplyUmrechnungsprozenteToPreis(preise, lzList_all, abreData.Umrechnungsprozente);
        // In AzSums mode the periods receive an empty percentage collection, so no percentages are
        // used at period level.
        preisperioden = new PreisperiodeCollection(co.UrCl == UmrechnungsprozentCalcMode.AzSums ? new UmrechnungsprozenteCollection() : abreData.Umrechnungsprozente, lzList_all, abreData.Kenndaten.PreisbasisDate);
      }

      InitBaseData(abreData, az, positions, preise, discounts, co, preisperioden);

      // An Einzelrechnung or a Kt invoice registers only its own data; any other invoice registers
      // the data of every period's Abschlagsrechnung and additional invoices.
      if (rechnung is Einzelrechnung || !string.IsNullOrEmpty(co.CalculateKtRechnung))
        InitEinzelrechnungData(rechnung);
      else
        InitAbschlagsrechnungData(abreData, co.IgnoreDeductions);

      InitCalculation(co);
      CalculateWithOriginalMeasurements(az, co, originalMeasurements);

      // Writes the computed sums back onto the invoice passed in.
      CalculatedRechnungSummen.SetSumsToRechnung(Summen, rechnung);
    }


    public void CalculateRechnungSingleAz(AbreProjectData abreData, AuswertungsZeitraum az, Rechnung rechnung, PositionCollection positions, PositionPreisCollection preise, NachlassCollection discounts, SettingsCalculationRechnung co)
    {
      CalculateRechnungSingleAz(abreData, az, rechnung, positions, preise, discounts, co, null);
    }

    public void CalculateRechnungSingleAz(AbreProjectData abreData, AuswertungsZeitraum az, Rechnung rechnung, PositionCollection positions, PositionPreisCollection preise, NachlassCollection discounts, SettingsCalculationRechnung co, RechnungRestriction? restriction)
    {
      CalculateRechnungSingleAz(abreData, az, rechnung, positions, preise, discounts, co, restriction, null);
    }

    internal void CalculateRechnungSingleAz(
      AbreProjectData abreData,
      AuswertungsZeitraum az,
      Rechnung rechnung,
      PositionCollection positions,
      PositionPreisCollection preise,
      NachlassCollection discounts,
      SettingsCalculationRechnung co,
      RechnungRestriction? restriction,
      OriginalMeasurementPreparation? originalMeasurements)
    {
      // Works on copies so that re-parenting and filtering leave the caller's collections
      // unchanged.
      positions = (PositionCollection)positions.ItemCopy();
      preise = (PositionPreisCollection)preise.ItemCopy();

      //Assign New Parent to Preise, needed to get correct Wahrung
      foreach (var preis in preise)
      {
        // A price whose index matches no position keeps its old parent.
        if (positions.Contains(preis.Index))
        {
          var pos = positions[preis.Index];
          if (preis is PositionPreisIndexed preisIndexed)
          {
            preisIndexed.SetParent(pos);
          }
          else
          {
            preis.Parent = pos;
          }
        }
      }

      CurrentRechnung = rechnung;
      Co = co;
      co.TsrAzMap = InitTsrMap(abreData.AzCol);

      // The restriction is copied because AllowedAz is then overwritten, leaving only this
      // period's index.
      co.Rr = restriction is null ? new RechnungRestriction() : new RechnungRestriction(restriction);
      co.Rr.AllowedAz = new List<string> { az.Index };

      // A preparation passed by the caller is reused; a new one is created only if none was given;
      // none is used when updated quantities are not ignored, even if one was passed.
      var preparedOriginalMeasurements = co.IgnoreUpdatedMengen ? originalMeasurements ?? new OriginalMeasurementPreparation() : null;
      // Only the sheets belonging to this period supply the actual quantities.
      SetPreparedIstMengen(rechnung, positions, abreData.AmBlCol.GetAmBlColFromAz(az, true), abreData, co, preparedOriginalMeasurements);

      // Drops the groups that have no actual quantities for this period before the base data is
      // built.
      var posFiltered = LogicAbreProject.RemoveNoIstMengenGroupsFromPosCollection(positions, new List<ICalcGroup> { az });

      var lzList = abreData.GetUsedLzList();
      LogicAbreProject.ApplyUmrechnungsprozenteToPreis(preise, lzList, abreData.Umrechnungsprozente);

      var preisperioden = new PreisperiodeCollection(co.UrCl == UmrechnungsprozentCalcMode.AzSums ? new UmrechnungsprozenteCollection() : abreData.Umrechnungsprozente, lzList, abreData.Kenndaten.PreisbasisDate);

      InitBaseData(abreData, az, posFiltered, preise, discounts, co, preisperioden);
      // In single-period mode the invoice is always treated like an Einzelrechnung, whatever its
      // type.
      InitEinzelrechnungData(rechnung);

      InitCalculation(co);
      CalculateWithOriginalMeasurements(az, co, preparedOriginalMeasurements);

      CalculatedRechnungSummen.SetSumsToRechnung(Summen, rechnung);
    }

    private void CalculateWithOriginalMeasurements(AuswertungsZeitraum az, SettingsCalculationRechnung co, OriginalMeasurementPreparation? preparation)
    {
      // Makes the preparation visible to the calculation data only for the duration of Calculate;
      // the finally block resets it to null.
      CdRe.OriginalMeasurements = preparation;
      try
      {
        Calculate(new MengenSelectParams(az) { Mro = SettingsMengenRounding.DefaultCalcRoundingMb }, co);
      }
      finally
      {
        CdRe.OriginalMeasurements = null;
      }
    }

    /// <summary>
    /// Replaces Cd on every call. Prices and discounts are copied again, so later changes do not
    /// reach the caller's collections, while positions are used as passed. The currencies are
    /// looked up by the ids in the settings.
    /// </summary>
    private void InitBaseData(AbreProjectData abreData, AuswertungsZeitraum az, PositionCollection positions, PositionPreisCollection preise, NachlassCollection discounts, SettingsCalculationRechnung co, PreisperiodeCollection? preisperioden = null)
    {
      Cd = new CalcDataRechnung(abreData, az, co, preisperioden)
      {
        Positions = positions,
        ProjectPreise = (PositionPreisCollection)preise.ItemCopy(),
        Discounts = (NachlassCollection)discounts.ItemCopy(),
        DiscountCalcMode = NachlassCalcMode.Calculated,
        SourceCurrency = LocalizationManager.GetCurrencyById(co.SourceCurrency),
        FirstCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency),
        SecondCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency2)
      };
    }

    /// <summary>
    /// Entries are keyed by the invoice index. The retention percentage becomes 0 when Ruecklass is
    /// None and the security value 0 when Sicherstellung is off; an inactive or missing skonto
    /// becomes a fresh SkontoAbre.
    /// </summary>
    private void InitEinzelrechnungData(Rechnung rechnung)
    {
      CdRe.RuecklassCalc.Add(rechnung.Index, rechnung.Settings.Ruecklass);
      CdRe.RuecklassPercentage.Add(rechnung.Index, rechnung.Settings.Ruecklass == RuecklassCalculation.None ? 0 : rechnung.Settings.RuecklassValue);
      CdRe.Haftbrief.Add(rechnung.Index, rechnung.Settings.UseSicherstellung ? rechnung.Settings.SicherstellungValue : 0);
      // A null SkontoData compares unequal to true and is therefore treated as inactive.
      Cd.Skonto.Add(rechnung.Index, rechnung.Settings.SkontoData?.SkontoActive == true ? rechnung.Settings.SkontoData : new SkontoAbre());
      CdRe.DeductionSurchargeNetto.Add(rechnung.Index, rechnung.AufschlaegeAbschlaegeCol.GetNettoList());
      CdRe.DeductionSurchargeBrutto.Add(rechnung.Index, rechnung.AufschlaegeAbschlaegeCol.GetBruttoList());
    }
    internal CalculatedRechnung CreateKostentraegerVariant(AbreProjectData data, Rechnung invoice, SettingsCalculationRechnung settings)
    {
      return CreateSummaryVariant(data, invoice, settings);
    }

    /// <summary>
    /// Builds a calculation with other settings without recalculating the positions. It takes this
    /// instance's positions, prices, discounts and periods, and the same summary objects, and
    /// recomputes only the invoice sums, so this instance must have been calculated first.
    /// </summary>
    internal CalculatedRechnung CreateSummaryVariant(AbreProjectData data, Rechnung invoice, SettingsCalculationRechnung settings)
    {
      var variantCalculation = new CalculatedRechnung { CurrentRechnung = invoice, Co = settings };
      // The settings get their own copy of the map, so later changes to one map do not affect the
      // other.
      settings.TsrAzMap = new Dictionary<int, int>(Co.TsrAzMap);
      variantCalculation.InitBaseData(data, invoice.Parent, CdRe.Positions, CdRe.ProjectPreise, CdRe.Discounts, settings, CdRe.Preisperioden);
      if (invoice is Einzelrechnung || !string.IsNullOrEmpty(settings.CalculateKtRechnung))
        variantCalculation.InitEinzelrechnungData(invoice);
      else
        variantCalculation.InitAbschlagsrechnungData(data, settings.IgnoreDeductions);

      // The summaries are shared references, not copies.
      variantCalculation.Zusammenstellung = Zusammenstellung;
      variantCalculation.ZusammenstellungPosition = ZusammenstellungPosition;

      variantCalculation.Summen = new CalculatedRechnungSummen(variantCalculation.CdRe);
      variantCalculation.SummenPosition = new CalculatedRechnungSummen(variantCalculation.CdRe);

      variantCalculation.Summen.CalculateRechnungsItems(new ErgebnisPreis(Zusammenstellung.AngebotspreisNettoAfterEndDiscount), invoice, settings);
      variantCalculation.SummenPosition.CalculateRechnungsItems(new ErgebnisPreis(ZusammenstellungPosition.AngebotspreisNettoAfterEndDiscount), invoice, settings);
      CalculatedRechnungSummen.SetSumsToRechnung(variantCalculation.Summen, invoice);

      return variantCalculation;
    }
    /// <summary>
    /// For each period, its Abschlagsrechnung gets retention, security and skonto entries. Each
    /// additional invoice gets skonto, and retention and security only when it is a
    /// Teilschlussrechnung. Deduction and surcharge lists are added only when ignoreDeductions is
    /// false.
    /// </summary>
    private void InitAbschlagsrechnungData(AbreProjectData abreData, bool ignoreDeductions)
    {
      foreach (var az in abreData.AzCol)
      {
        if (az.Abschlagsrechnung is not null)
        {
          CdRe.RuecklassCalc.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.Settings.Ruecklass);
          CdRe.RuecklassPercentage.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.Settings.Ruecklass == RuecklassCalculation.None ? 0 : az.Abschlagsrechnung.Settings.RuecklassValue);
          CdRe.Haftbrief.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.Settings.UseSicherstellung ? az.Abschlagsrechnung.Settings.SicherstellungValue : 0);
          Cd.Skonto.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.Settings.SkontoData.SkontoActive ? az.Abschlagsrechnung.Settings.SkontoData : new SkontoAbre());
          if (!ignoreDeductions)
          {
            CdRe.DeductionSurchargeNetto.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.AufschlaegeAbschlaegeCol.GetNettoList());
            CdRe.DeductionSurchargeBrutto.Add(az.Abschlagsrechnung.Index, az.Abschlagsrechnung.AufschlaegeAbschlaegeCol.GetBruttoList());
          }
        }
        foreach (var additionalRechnung in az.AdditionalRechnungen)
        {
          if (additionalRechnung is Teilschlussrechnung)
          {
            CdRe.RuecklassCalc.Add(additionalRechnung.Index, additionalRechnung.Settings.Ruecklass);
            CdRe.RuecklassPercentage.Add(additionalRechnung.Index, additionalRechnung.Settings.Ruecklass == RuecklassCalculation.None ? 0 : additionalRechnung.Settings.RuecklassValue);
            CdRe.Haftbrief.Add(additionalRechnung.Index, additionalRechnung.Settings.UseSicherstellung ? additionalRechnung.Settings.SicherstellungValue : 0);
          }
          Cd.Skonto.Add(additionalRechnung.Index, additionalRechnung.Settings.SkontoData.SkontoActive ? additionalRechnung.Settings.SkontoData : new SkontoAbre());
          if (!ignoreDeductions)
          {
            CdRe.DeductionSurchargeNetto.Add(additionalRechnung.Index, additionalRechnung.AufschlaegeAbschlaegeCol.GetNettoList());
            CdRe.DeductionSurchargeBrutto.Add(additionalRechnung.Index, additionalRechnung.AufschlaegeAbschlaegeCol.GetBruttoList());
          }
        }
      }
    }

    /// <summary>
    /// Maps each Teilschlussrechnung number to the Id of the period that holds it. For example, a
    /// period with Id 3 holding TSR numbers 1 and 2 yields {1: 3, 2: 3}. Dictionary.Add throws when
    /// a number repeats, so numbers must be unique across all periods.
    /// </summary>
    private static Dictionary<int, int> InitTsrMap(AuswertungsZeitraumCollection azCol)
    {
      var returnVal = new Dictionary<int, int>();
      foreach (var az in azCol)
      {
        var azId = az.Id;
        foreach (var tsrAsBase in az.AdditionalRechnungen)
        {
          if (tsrAsBase is Teilschlussrechnung tsr)
          {
            returnVal.Add(tsr.TsrNumber, azId);
          }
        }
      }
      return returnVal;
    }
    /// <summary>
    /// Returns 0 for a position that is not an AbrePosition or has no actual quantity. Otherwise it
    /// sums over the active period groups after clearing the price group and the filter on the
    /// passed msp, which is therefore changed.
    /// </summary>
    protected override decimal GetMenge(Position position, MengenSelectParams msp)
    {
      if (position is not AbrePosition abrePos || abrePos.IstMenge is null)
        return 0;

      msp.CalcGroups = CdRe.ActiveAzGroups;
      msp.PriceGroup = null;
      msp.CalcFilter = null;
      return abrePos.IstMenge.GetSum(abrePos.Einheit, msp);
    }

    protected override void Calculate(MengenSelectParams msp, SettingsCalculation co)
    {
      // Fills the summaries position by position, then sums them, then derives the invoice amounts
      // from the sums.
      CalcPositions(CdRe.Positions.ToList(), co);

      Zusammenstellung.CalculateSums(null, co);
      if (_calculatePositionValues)
      {
        ZusammenstellungPosition.CalculateSums(null, co);

        // With AdaptSumToOeNorm the per-position sums are brought into line with the OeNorm
        // summary.
        if (co is SettingsCalculationRechnung { AdaptSumToOeNorm: true })
          ZusammenstellungPosition.ApplyCorrectSumsToPosCalculation(Zusammenstellung);
      }
      // Gets null when the settings are not invoice settings.
      CalculateSummaries(co as SettingsCalculationRechnung);
    }

    protected void CalculateSummaries(SettingsCalculationRechnung? co)
    {
      // Summen goes first, because SummenPosition may reuse its previous amounts.
      Summen.CalculateRechnungsItems(Zusammenstellung.AngebotspreisNettoAfterEndDiscount, CurrentRechnung, co);

      if (_calculatePositionValues)
      {
        // When reuse applies, both summaries share one allocation of the previous invoice amounts.
        SummenPosition.CalculateRechnungsItems(ZusammenstellungPosition.AngebotspreisNettoAfterEndDiscount, CurrentRechnung, co, CanReuseTsrAllocation ? Summen.PreviousRechnungsbetraege : null);
      }
    }
    public ErgebnisPreis GetSum(CalculatedZusammenstellung zus, Position? pos)
    {
      // Without a position this returns the net offer price of the whole summary.
      if (pos is null) return new ErgebnisPreis(zus.AngebotspreisNetto);

      var ep = zus.GetSum(pos, pos.Typ);

      if (ep is null)
        return new ErgebnisPreis { Parent = pos };

      ep.Parent = pos;
      if (!Cd.SecondCurrencyOn)
        return ep;
      // With a second currency on, a new result holding the converted price is returned, and its
      // Parent is not set.
      return new ErgebnisPreis(new PositionPreis(GetConvertedPreis(ep, true), null));
    }

    protected override void InitCalculation(SettingsCalculation co)
    {
      // New objects on every run, so the results of an earlier calculation are dropped.
      Zusammenstellung = new CalculatedZusammenstellungRechnungOeNorm(CdRe);
      ZusammenstellungPosition = new CalculatedZusammenstellungRechnung(CdRe, co is SettingsCalculationRechnung { PosUmrechnungNoRounding: true });
      Summen = new CalculatedRechnungSummen(CdRe);
      SummenPosition = new CalculatedRechnungSummen(CdRe);
    }
    /// <summary>
    /// Each position is added once to Zusammenstellung and, when enabled, once to
    /// ZusammenstellungPosition, with the unit price looked up separately for each.
    /// </summary>
    protected void CalcPositions(List<Position> posToCalc, SettingsCalculation co)
    {
      foreach (var pos in posToCalc)
      {
        AddPreisToZusammenstellungen(co, pos, GetEinheitsPreisZusammenstellung(pos, Cd.ProjectPreise), [Zusammenstellung]);
        if (_calculatePositionValues)
          AddPreisToZusammenstellungen(co, pos, GetEinheitsPreisZusammenstellung(pos, Cd.ProjectPreise), [ZusammenstellungPosition]);
      }
    }

    protected override void AddPreisToZusammenstellungen(SettingsCalculation co, Position pos, PositionPreis ehPreis, List<CalculatedZusammenstellung> zusammenstellungCol)
    {
      // Only the first summary in the list receives the price; the callers here pass
      // single-element lists. Positions with a zero quantity contribute nothing.
      var msp = new MengenSelectParams { Mro = SettingsMengenRounding.DefaultCalcRoundingMb };
      var ist = GetMenge(pos, msp);
      if (ist == 0) return;
      zusammenstellungCol.First().AddPreisToZusammenstellung(pos, ehPreis, ist);
    }

    protected override PositionPreis GetEinheitsPreisZusammenstellung(Position pos, PositionPreisCollection ppr)
    {
      // A position without a project price gets a new PositionPreis built from an empty one.
      return !ppr.Contains(pos.Index) ? new PositionPreis(new PositionPreis()) : ppr[pos.PosIndex];
    }

    /// <summary>
    /// Returns an empty collection when the display mode is None. Pos mode reads the per-position
    /// summary; other modes read the OeNorm summary.
    /// </summary>
    public PreisPrintCollection GetUmrechnungsprozenteGroupPrint(Position pos, UmrechnungDisplayMode displayMode, DruckParamsPositionAbrechnung dp, AvaResource resource)
    {
      var returnVal = new PreisPrintCollection();
      if (displayMode == UmrechnungDisplayMode.None) return returnVal;

      CalculatedZusammenstellungRechnung zus = dp.UrCalcMode == UmrechnungsprozentCalcMode.Pos ? ZusammenstellungPosition : Zusammenstellung;

      var posIndex = pos?.Index ?? "";
      // The print lines are built once per summary and then reused; a null position looks up the
      // empty-string key.
      zus.UmrechnungsprozentePrintLines ??= zus.GetUmrechnungsprozentePrintLines(dp, resource);

      if (!zus.UmrechnungsprozentePrintLines.TryGetValue(posIndex, out var urArr))
        return returnVal;

      // Returns the cached collection itself, not a copy.
      returnVal = urArr;

      var _ = returnVal.Count;

      return returnVal;
    }
  }
}
