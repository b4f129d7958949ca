/*
 * Extends the Spiegel print settings with the settings of a special evaluation: a deviation
 * filter, relative sum flags per level, a unit filter, a price range and ABC values. Building a
 * default instance runs the Spiegel defaults first and then this type's own, which change several
 * inherited flags. FilterEinheitFits and FilterPreisbereichFits test a unit or a calculated
 * position against the stored filter values and return whether it passes.
 */
using System;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics.Calculations;

namespace LanbeVio.Config.Output;

/// <summary>
///     Class for Sonderauswertung details for Spiegel
/// </summary>
[Serializable]
public class DruckParamsPositionSpiegelSonderauswertung : DruckParamsPositionSpiegel
{
    /// <summary>
    /// Kind of special evaluation, None by default.
    /// </summary>
    public SpiegelSonderauswertungType SwType;
    /// <summary>
    /// Relative and absolute deviation thresholds can each be switched on; the defaults are
    /// relative on at 50 and absolute off at 0, with DeviationFilterAnd false.
    /// </summary>
    public bool DeviationFilterRelative;
    public decimal DeviationFilterRelativeValue;
    public bool DeviationFilterAbsolute;
    public decimal DeviationFilterAbsoluteValue;
    public bool DeviationFilterAnd;
    /// <summary>
    /// Reference and bieter number for the deviation filter, kept and compared as a pair like the
    /// inherited deviation reference.
    /// </summary>
    public CalculatedSpiegelPosition.PercentReference DeviationFilterReference;
    public int DeviationFilterReferenceBieterNumber;
    public bool PrintRelativeSummen;
    public bool PrintHgSumRel;
    public bool PrintOgSumRel;
    public bool PrintLgSumRel;
    public bool PrintUlgSumRel;
    public EinheitFilter EhFilter;
    /// <summary>
    /// A bound of zero means no bound in FilterPreisbereichFits; both start at zero.
    /// </summary>
    public decimal PreisbereichFilterMinPreis;
    public decimal PreisbereichFilterMaxPreis;
    public bool DoAbcAnalysis;
    public bool FilterAbcOnlyA;
    public bool PrintAbcWeight;
    /// <summary>
    /// The ABC values default to 80 for A and 15 for B.
    /// </summary>
    public decimal AbcAValue;
    public decimal AbcBValue;

    /// <summary>
    /// The base constructor first runs the Spiegel defaults, then this type's private
    /// InitializeDefaultParams changes some of them: PrintPositionDeviationAbsolut goes from false
    /// to true, and so does CalculatePosWise.
    /// </summary>
    public DruckParamsPositionSpiegelSonderauswertung ()
    {
        InitializeDefaultParams ();
    }

    public DruckParamsPositionSpiegelSonderauswertung (DruckParamsPositionSpiegelSonderauswertung source)
            : base (source)
    {
        SwType = source.SwType;
        DeviationFilterRelative = source.DeviationFilterRelative;
        DeviationFilterRelativeValue = source.DeviationFilterRelativeValue;
        DeviationFilterAbsolute = source.DeviationFilterAbsolute;
        DeviationFilterAbsoluteValue = source.DeviationFilterAbsoluteValue;
        DeviationFilterAnd = source.DeviationFilterAnd;
        DeviationFilterReference = source.DeviationFilterReference;
        DeviationFilterReferenceBieterNumber = source.DeviationFilterReferenceBieterNumber;
        PrintRelativeSummen = source.PrintRelativeSummen;
        PrintHgSumRel = source.PrintHgSumRel;
        PrintOgSumRel = source.PrintOgSumRel;
        PrintLgSumRel = source.PrintLgSumRel;
        PrintUlgSumRel = source.PrintUlgSumRel;
        EhFilter = source.EhFilter;
        PreisbereichFilterMinPreis = source.PreisbereichFilterMinPreis;
        PreisbereichFilterMaxPreis = source.PreisbereichFilterMaxPreis;

        DoAbcAnalysis = source.DoAbcAnalysis;
        FilterAbcOnlyA = source.FilterAbcOnlyA;
        PrintAbcWeight = source.PrintAbcWeight;
        AbcAValue = source.AbcAValue;
        AbcBValue = source.AbcBValue;
    }

    /// <summary>
    /// Override so that a copy made through a DruckParams variable keeps the filter fields.
    /// </summary>
    public override DruckParams Copy ()
    {
        return new DruckParamsPositionSpiegelSonderauswertung (this);
    }

    #region Init

    /// <summary>
    /// Sets inherited category and output flags as well as this type's own fields.
    /// </summary>
    private void InitializeDefaultParams ()
    {
        // Always printed
        CalculatePosWise = true;

        // SderauswertungType
        SwType = SpiegelSonderauswertungType.None;

        // Categories
        PrintHgInNumber = true;
        PrintOgInNumber = true;

        // Positionsstammdaten
        PrintEinheitspreis = true;
        PrintPositionDeviationRelative = true;
        PrintPositionDeviationAbsolut = true;
        CalculatePosWise = true;

        // Unused positions are left out by default.
        PrintUnusedPositions = false;

        DeviationFilterRelative = true;
        DeviationFilterRelativeValue = 50;
        DeviationFilterAbsolute = false;
        DeviationFilterAbsoluteValue = 0;

        DeviationFilterAnd = false;
        // Summenblatt
        PrintRelativeSummen = true;

        // LG / ULG
        EhFilter = EinheitFilter.Pa;
        PreisbereichFilterMinPreis = 0;
        PreisbereichFilterMaxPreis = 0;
        SortAfterPrices = false;
        DoAbcAnalysis = false;
        FilterAbcOnlyA = false;
        PrintAbcWeight = false;
        AbcAValue = 80;
        AbcBValue = 15;
    }

    #endregion

    #region Vergleich der Einstellungen

    /// <summary>
    /// Overload for this type; base.IsEqual resolves to the Spiegel comparison, and the chain then
    /// adds the filter fields.
    /// </summary>
    public bool IsEqual (DruckParamsPositionSpiegelSonderauswertung dp)
    {
        return base.IsEqual (dp)
               && DeviationFilterRelative == dp.DeviationFilterRelative
               && DeviationFilterRelativeValue == dp.DeviationFilterRelativeValue
               && DeviationFilterAbsolute == dp.DeviationFilterAbsolute
               && DeviationFilterAbsoluteValue == dp.DeviationFilterAbsoluteValue
               && DeviationFilterAnd == dp.DeviationFilterAnd
               && DeviationFilterReference == dp.DeviationFilterReference
               && DeviationFilterReferenceBieterNumber == dp.DeviationFilterReferenceBieterNumber
               && PrintRelativeSummen == dp.PrintRelativeSummen
               && PrintHgSumRel == dp.PrintHgSumRel
               && PrintOgSumRel == dp.PrintOgSumRel
               && PrintLgSumRel == dp.PrintLgSumRel
               && PrintUlgSumRel == dp.PrintUlgSumRel
               && EhFilter == dp.EhFilter
               && PreisbereichFilterMinPreis == dp.PreisbereichFilterMinPreis
               && PreisbereichFilterMaxPreis == dp.PreisbereichFilterMaxPreis
               && SortAfterPrices == dp.SortAfterPrices
               && DoAbcAnalysis == dp.DoAbcAnalysis
               && FilterAbcOnlyA == dp.FilterAbcOnlyA
               && PrintAbcWeight == dp.PrintAbcWeight
               && AbcAValue == dp.AbcAValue
               && AbcBValue == dp.AbcBValue;
    }

    #endregion

    /// <summary>
    ///     Tests EH filter
    /// </summary>
    /// <param name="eh"></param>
    /// <returns></returns>
    public bool FilterEinheitFits (EinheitClass eh)
    {
        // Pa and Stk pass only units whose EinheitClass.ToEinheitTyp result matches; any other
        // filter value lets every unit pass.
        switch (EhFilter)
        {
            case EinheitFilter.Pa:
                return EinheitClass.ToEinheitTyp (eh) == EinheitTyp.Pa;
            case EinheitFilter.Stk:
                return EinheitClass.ToEinheitTyp (eh) == EinheitTyp.Stk;
            default:
                return true;
        }
    }

    /// <summary>
    ///     Tests Preisberecih filter
    /// </summary>
    /// <param name="csp"></param>
    /// <returns></returns>
    public bool FilterPreisbereichFits (CalculatedSpiegelPosition csp)
    {
        // Compares the average Gesamtpreis with inclusive bounds, where a zero bound stands for no
        // limit. With minimum 0 and maximum 500, mnp becomes decimal.MinValue: an average of 320
        // passes, 600 fails and 500 passes. With both bounds zero every average passes.
        var avgPreis = csp.AveragePreis.Gesamtpreis;
        var mnp = PreisbereichFilterMinPreis != decimal.Zero ? PreisbereichFilterMinPreis : decimal.MinValue;
        var mxp = PreisbereichFilterMaxPreis != decimal.Zero ? PreisbereichFilterMaxPreis : decimal.MaxValue;

        return mnp <= avgPreis && avgPreis <= mxp;
    }
}
