/*
 * Computes price summaries for a set of positions: one CalculatedZusammenstellung per active calc
 * group, plus a fallback under the key "" that covers the whole LV without any variant group.
 * CalculateLeistungsverzeichnis fills Cd first. InitCalculation then creates the summary
 * dictionaries, and Calculate filters the positions, adds each unit price to the summaries (per
 * Kostengruppe or directly) and totals them. The project class then runs a second pass in which
 * each position price gets its discounts added and feeds a separate set of discounted summaries.
 * The GetSum and GetCalculatedZusammenstellung readers only work after InitCalculation has created
 * the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Logics.Calculations;

public abstract class CalculatedLeistungsverzeichnis : CalculationCore
{
    /// <summary>
    /// Keyed by calc group Index, with "" holding the summary without variant group; it stays null
    /// until InitCalculation runs.
    /// </summary>
    public Dictionary<string, CalculatedZusammenstellung> CalcGroupZusammenstellungen;

    /// <summary>
    /// Throws InvalidCastException if Cd holds a calc data object that is not a CalcDataLv.
    /// </summary>
    protected CalcDataLv CdLv => (CalcDataLv)Cd;

    public void SetSecondCurrencyActive(bool active)
    {
        Cd.SecondCurrencyOn = active;
    }

    public bool ContainsPreis(string posIndex)
    {
        return Cd.ProjectPreise.Contains(posIndex);
    }

    public PositionCollection Positions => Cd.Positions;

    public SkontoAbre Skonto => Cd.GetSkonto(null);

    /// <summary>
    /// Returns the largest GetGesamtpreis(10, false) over all summaries, with 10000 as the floor:
    /// totals of 8000 and 12500 give 12500, and totals that all stay below 10000 give 10000.
    /// </summary>
    public decimal GetMaxPreisReportValue()
    {
        var maxReportValue = new decimal(10000);
        foreach (var csz in CalcGroupZusammenstellungen.Values)
        {
            var value = csz.TotalPreis.GetGesamtpreis(new decimal(10), false);
            if (value > maxReportValue) maxReportValue = value;
        }
        return maxReportValue;
    }

    /// <summary>
    /// A discounted price is returned only when discountedPos is set and the discount pass stored a
    /// price for this index; in every other case the base lookup is used.
    /// </summary>
    public override PositionPreis GetPreis(Position pos, bool discountedPos = false, bool currencyConversion = false)
    {
        if (discountedPos && CdLv.ProjectPreisePosDiscounted.Contains(pos.Index))
            return new PositionPreis(GetConvertedPreis(CdLv.ProjectPreisePosDiscounted[pos.Index], currencyConversion), pos);
        return base.GetPreis(pos, discountedPos, currencyConversion);
    }

    /// <summary>
    /// A position is calculated only if its unit is set and a project price exists for its
    /// PosIndex; with OnlyWesentlichePositions, only wesentliche LeistungsPositions remain.
    /// </summary>
    protected override void Calculate(MengenSelectParams msp, SettingsCalculation co)
    {
        var posToCalc = Cd.Positions.Where(pos =>
                            pos.Einheit.IsSet() &&
                            Cd.ProjectPreise.Contains(pos.PosIndex) &&
                            (!co.OnlyWesentlichePositions || (pos is LeistungsPosition && pos.IsWesentlichePosition))
                        ).ToList();

        CalcPositions(posToCalc, co);
        // Sums are built only after every position has been added, so each summary totals the
        // complete set.
        foreach (var csz in CalcGroupZusammenstellungen.Values) csz.CalculateSums(csz.CurrentCg, co);

        //Addiere alle Nachlasse aus den Raumprojekten auf einen Wert
        CdLv.DiscountsPos = new NachlassCollection();
        foreach (var nachlass in Cd.Discounts)
        {
            // The collection is rebuilt on each call, so repeated calculations don't stack
            // discounts. Each discount is reduced to one relative Nachlass against its parent's
            // sum without variant group; the project class's SetDiscount later reads these
            // entries.
            CdLv.DiscountsPos.Add(new Nachlass(nachlass.Parent, nachlass.SummarizeNachlassToOneRelativeNachlass(GetSum(nachlass.Parent, new List<ICalcGroup> { null }), 1)));
        }
    }

    /// <summary>
    /// Each position is added to every summary in the dictionary. With ByKostengruppen, positions
    /// that are not LeistungsPositions are skipped, and an unknown Kostengruppe falls into the
    /// NotAssignedToAnyKg bucket.
    /// </summary>
    protected virtual void CalcPositions(List<Position> posToCalc, SettingsCalculation co)
    {
        foreach (var pos in posToCalc)
        {
            if (co.ByKostengruppen)
            {
                if (pos is LeistungsPosition lp)
                {
                    var kg = KostengruppenManager.GetKostengruppe(lp.Kostengruppe) ?? Kostengruppe.NotAssignedToAnyKg();
                    InitZusammenstellungKg(co, pos, kg, GetEinheitsPreisZusammenstellung(pos, Cd.ProjectPreise), CalcGroupZusammenstellungen.Values.ToList());
                }
            }
            else
                AddPreisToZusammenstellungen(co, pos, GetEinheitsPreisZusammenstellung(pos, Cd.ProjectPreise), CalcGroupZusammenstellungen.Values.ToList());
        }
    }

    public ErgebnisPreis GetSum(Kostengruppe kg, Variantengruppe vg)
    {
        // A null kg returns the net offer price of the whole chosen summary.
        var csz = GetCalculatedZusammenstellung(vg);
        if (kg is null) return new ErgebnisPreis(csz.AngebotspreisNetto);
        return csz.GetSum(kg);
    }

    /// <summary>The sum of a position (or of the whole LV for null), without any variant group.</summary>
    public ErgebnisPreis GetSum(Position pos) => GetSum(pos, new List<ICalcGroup> { null });

    /// <summary>
    /// A null pos yields the whole net offer price. A position the summary doesn't know yields an
    /// empty result, which still carries the position as Parent.
    /// </summary>
    public ErgebnisPreis GetSum(Position pos, List<ICalcGroup> cgList)
    {
        var csz = GetCalculatedZusammenstellung(cgList);
        if (pos is null) return new ErgebnisPreis(csz.AngebotspreisNetto);

        var result = csz.GetSum(pos, pos.Typ, false);
        if (result is null) return new ErgebnisPreis { Parent = pos };

        result.Parent = pos;
        return result;
    }

    /// <summary>
    /// Works like GetSum but passes true to the summary; a null pos gives an empty result here, not
    /// the total.
    /// </summary>
    public ErgebnisPreis GetSumEh(Position pos, List<ICalcGroup> cgList)
    {
        var csz = GetCalculatedZusammenstellung(cgList);
        if (pos is null) return new ErgebnisPreis();
        var result = csz.GetSum(pos, pos.Typ, true);
        if (result is null) return new ErgebnisPreis { Parent = pos };
        result.Parent = pos;
        return result;
    }

    public CalculatedZusammenstellung GetCalculatedZusammenstellung(ICalcGroup cg) => GetCalculatedZusammenstellung(new List<ICalcGroup>{cg});
    /// <summary>The summary of the whole LV, without any variant group.</summary>
    public CalculatedZusammenstellung GetCalculatedZusammenstellung() => GetCalculatedZusammenstellung((ICalcGroup)null);
    /// <summary>
    /// Only the first list element counts. A null element, an empty list or an index with no entry
    /// all fall back to the "" summary. With SecondCurrencyOn, a new CalculatedZusammenstellung
    /// built from the found one and Cd is returned on each call.
    /// </summary>
    public virtual CalculatedZusammenstellung GetCalculatedZusammenstellung(List<ICalcGroup> cgList)
    {
        CalculatedZusammenstellung result;
        var varG = cgList.FirstOrDefault();
        if (varG != null && CalcGroupZusammenstellungen.TryGetValue(varG.Index, out var value)) result = value;
        else
            result = CalcGroupZusammenstellungen[""];

        return !Cd.SecondCurrencyOn ? result : new CalculatedZusammenstellung(result, this.Cd);
    }

    protected override void InitCalculation(SettingsCalculation co)
    {
        CalcGroupZusammenstellungen = IntVarZus();
    }


    /// <summary>
    /// Adds one "" entry and one entry per non-null active calc group. Dictionary.Add throws if two
    /// active groups share an Index or if one uses "".
    /// </summary>
    protected Dictionary<string, CalculatedZusammenstellung> IntVarZus()
    {
        var result = new Dictionary<string, CalculatedZusammenstellung>();
        var newCsz = new CalculatedZusammenstellung(Cd, null);
        result.Add("", newCsz);
        foreach (var varg in CdLv.CalcGroups.Values)
        {
            if (varg != null && varg.IsActive())
            {
                var csz = new CalculatedZusammenstellung(Cd, varg);
                result.Add(varg.Index, csz);
            }
        }
        return result;
    }
}

/// <summary>
/// Project calculation that, besides the normal summaries, builds summaries from prices into which
/// the discounts have been worked per position.
/// </summary>
public class CalculatedLeistungsverzeichnisProjekt : CalculatedLeistungsverzeichnis
{
    /// <summary>
    /// Uses the same keys as CalcGroupZusammenstellungen, but its totals come from
    /// ProjectPreisePosDiscounted.
    /// </summary>
    public Dictionary<string, CalculatedZusammenstellung> CalcGroupZusammenstellungenPosDiscounted;
    public BieterClass Bieter { get; private set; }

    public void CalculateLeistungsverzeichnis(ICalcGroup cg,
        Currency sourceCurrency,
        PositionCollection positions,
        PositionPreisCollection projectPreise,
        NachlassCollection discounts,
        Dictionary<string, ICalcGroup> varianten,
        BieterClass bieterCalc,
        SettingsCalculation co)
    {
        // Cd has to be in place before the values are calculated, because InitCalculation reads
        // CdLv.CalcGroups and Calculate reads the positions, prices and discounts from it.
        Cd = new CalcDataLv
        {
            Positions = positions,
            ProjectPreise = PositionPreisIndexed.InitIndexPositionPreise(projectPreise, null),
            ProjectPreisePosDiscounted = new PositionPreisCollection(),
            Discounts = (NachlassCollection)discounts.ItemCopy(),
            CalcGroups = varianten,
            SourceCurrency = sourceCurrency,
            DiscountCalcMode = co.DiscountCalcMode,
            FirstCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency),
            SecondCurrency = LocalizationManager.GetCurrencyById(co.TargetCurrency2)
        };

        CalculateLeistungsverzeichnisValues(cg, bieterCalc, co);
    }

    public CalculatedZusammenstellung GetCalculatedZusammenstellung(ICalcGroup cg, bool discounted)
    {
        CalculatedZusammenstellung result;
        // Without discounted this is the normal lookup; otherwise the same fallback to "" and the
        // same second-currency handling apply to the discounted dictionary.
        if (!discounted) return GetCalculatedZusammenstellung(cg);
        if (cg != null && CalcGroupZusammenstellungenPosDiscounted.TryGetValue(cg.Index, out var value)) result = value;
        else
            result = CalcGroupZusammenstellungenPosDiscounted[""];

        return !Cd.SecondCurrencyOn ? result : new CalculatedZusammenstellung(result, this.Cd);
    }

    private void CalculateLeistungsverzeichnisValues(ICalcGroup cg, BieterClass bieterCalc, SettingsCalculation co)
    {
        Bieter = bieterCalc;

        //Skonto umsetzen (das hier global an dieser Stelle)
        Cd.Skonto[""] = new SkontoAbre(bieterCalc.SkontoData);

        // The order matters: InitCalculation creates both dictionaries that Calculate fills, so
        // calling Calculate first would hit null dictionaries.
        InitCalculation(co);
        Calculate(new MengenSelectParams(cg), co);
    }

    public void CalculateLeistungsverzeichnis(DataControl dc, LvProjectData project, SettingsCalculation co)
    {
        var positions = new PositionCollection();
        // The positions go into a fresh collection, but co is the caller's object, and its Mro is
        // overwritten here.
        foreach (var pos in project.Positions) positions.Add(pos);

        co.Mro = dc.Config.Mro;
        CalculateLeistungsverzeichnis(project.CurrentVariantengruppe, LocalizationManager.GetCurrencyById(project.LocalBieter.Currency),
            positions, project.LocalBieter.ProjectPreise, project.LocalBieter.Discounts, project.Varianten.ToDictionary(), project.LocalBieter, co);
    }


    public ErgebnisPreis GetSum(Kostengruppe kg, Variantengruppe vg, bool discounted)
    {
        // With discounted false this is the plain GetSum; otherwise it reads the discounted
        // summary in the same way.
        if (!discounted) return GetSum(kg, vg);
        var csz = this.GetCalculatedZusammenstellung(vg, discounted);
        if (kg is null) return new ErgebnisPreis(csz.AngebotspreisNetto);
        return csz.GetSum(kg);
    }

    public ErgebnisPreis GetSum(Position lp, ICalcGroup vg, bool discounted)
    {
        // Mirrors the base GetSum(Position, list), switching to the discounted summary when
        // discounted is set.
        if (!discounted) return GetSum(lp, new List<ICalcGroup> { vg });
        var csz = this.GetCalculatedZusammenstellung(vg, discounted);
        if (lp is null) return new ErgebnisPreis(csz.AngebotspreisNetto);

        var result = csz.GetSum(lp, lp.Typ, false);
        if (result is null) return new ErgebnisPreis { Parent = lp };
        result.Parent = lp;
        return result;
    }

    private void CalculateVarZusPosDisc(SettingsCalculation co)
    {
        foreach (var csz in CalcGroupZusammenstellungenPosDiscounted)
        {
            csz.Value.CalculateSums(csz.Value.CurrentCg, co);
        }
    }

    /// <summary>
    /// For each position, the project price is copied, its discounts are added and the result is
    /// stored under PosIndex. The stored price then goes into the discounted summaries by the same
    /// Kostengruppe rule as CalcPositions.
    /// </summary>
    private void CalcPositionsDisc(MengenSelectParams msp, SettingsCalculation co, List<Position> posToCalc)
    {
        foreach (var pos in posToCalc)
        {
            CdLv.ProjectPreisePosDiscounted[pos.PosIndex] = (PositionPreis)this.SetPosDiscount(pos, new PositionPreisIndexed(Cd.ProjectPreise[pos.PosIndex]),
                this.GetCalculatedZusammenstellung(msp.CalcGroup, true), msp);
            if (co.ByKostengruppen)
            {
                if (pos is LeistungsPosition lp)
                {
                    var kg = KostengruppenManager.GetKostengruppe(lp.Kostengruppe) ?? Kostengruppe.NotAssignedToAnyKg();
                    InitZusammenstellungKg(co, pos, kg, GetEinheitsPreisZusammenstellung(pos, CdLv.ProjectPreisePosDiscounted),
                        CalcGroupZusammenstellungenPosDiscounted.Values.ToList());
                }
            }
            else
                AddPreisToZusammenstellungen(co, pos, GetEinheitsPreisZusammenstellung(pos, CdLv.ProjectPreisePosDiscounted), CalcGroupZusammenstellungenPosDiscounted.Values.ToList());
        }
    }

    protected override void Calculate(MengenSelectParams msp, SettingsCalculation co)
    {
        // The base pass runs first because it fills DiscountsPos, which SetDiscount copies for
        // every position.
        base.Calculate(msp, co);

        // The discount pass works on a copy of the settings, so the caller's co keeps its own
        // DiscountCalcMode.
        var coDisc = new SettingsCalculation(co)
        {
            DiscountCalcMode = NachlassCalcMode.SummarizedConvertAbsolute,
            //WICHTIG: Absolute Nachlässe dürfen vorher nicht mit dem Multiplikator verrechnet werden
            DiscountsInPosition = true
        };
        var posToCalc = Positions.Where(pos =>
            pos.Einheit.IsSet() &&
            Cd.ProjectPreise.Contains(pos.PosIndex) &&
            (!co.OnlyWesentlichePositions || (pos is LeistungsPosition && pos.IsWesentlichePosition))
        ).ToList();

        // Every position's discounted price must be stored before the discounted summaries are
        // totaled.
        CalcPositionsDisc(msp, coDisc, posToCalc);
        CalculateVarZusPosDisc(coDisc);
    }

    protected override void InitCalculation(SettingsCalculation co)
    {
        base.InitCalculation(co);
        CalcGroupZusammenstellungenPosDiscounted = IntVarZus();
    }
    /// <summary>
    /// Discounts are applied in a fixed order: Ulg, Lg, Og, Hg base position, then the whole-LV
    /// discount. Each step builds its ErgebnisPreis from epPreis as already changed by the steps
    /// before it.
    /// </summary>
    PositionPreisIndexed SetPosDiscount(Position key, PositionPreisIndexed epPreis, CalculatedZusammenstellung csz, MengenSelectParams msp)
    {
        var refPosUlg = key.GetBasePosition(PosTyp.Ulg);
        var refPosLg = key.GetBasePosition(PosTyp.Lg);
        var refPosOg = key.GetBasePosition(PosTyp.Og);
        var refPosHg = key.GetBasePosition(PosTyp.Hg);

        if (Cd.Discounts.Contains(refPosUlg.PosIndex))
        {
            var newNachlass = SetDiscount(key, csz, PosTyp.Ulg, msp);
            epPreis.AddPreis(newNachlass.GetErgebnisNachlass(new ErgebnisPreis(epPreis), Cd.DiscountCalcMode, Cd.CurrencyMultiplier), true);
        }
        if (Cd.Discounts.Contains(refPosLg.PosIndex))
        {
            var newNachlass = SetDiscount(key, csz, PosTyp.Lg, msp);
            epPreis.AddPreis(newNachlass.GetErgebnisNachlass(new ErgebnisPreis(epPreis), Cd.DiscountCalcMode, Cd.CurrencyMultiplier), true);
        }

        // Og and Hg levels with an empty PosIndex are skipped, so they cannot match the whole-LV
        // key "".
        if (!string.IsNullOrEmpty(refPosOg.PosIndex) && Cd.Discounts.Contains(refPosOg.PosIndex))
        {
            var newNachlass = SetDiscount(key, csz, PosTyp.Og, msp);
            epPreis.AddPreis(newNachlass.GetErgebnisNachlass(new ErgebnisPreis(epPreis), Cd.DiscountCalcMode, Cd.CurrencyMultiplier), true);
        }

        if (!string.IsNullOrEmpty(refPosHg.PosIndex) && Cd.Discounts.Contains(refPosHg.PosIndex))
        {
            var newNachlass = SetDiscount(key, csz, PosTyp.Hg, msp);
            epPreis.AddPreis(newNachlass.GetErgebnisNachlass(new ErgebnisPreis(epPreis), Cd.DiscountCalcMode, Cd.CurrencyMultiplier), true);
        }

        // The "" key holds the discount for the whole LV, which is applied last.
        if (Cd.Discounts.Contains(""))
        {
            var newNachlass = SetDiscount(key, csz, PosTyp.None, msp);
            epPreis.AddPreis(newNachlass.GetErgebnisNachlass(new ErgebnisPreis(epPreis), Cd.DiscountCalcMode, Cd.CurrencyMultiplier), true);
        }

        return epPreis;
    }

    /// <summary>
    /// Works on a copy of the summarized discount, so scaling its absolute entries leaves
    /// DiscountsPos untouched. PosTyp.None leaves refIndex null, which selects key "" and level 0.
    /// </summary>
    private Nachlass SetDiscount(Position pos, CalculatedZusammenstellung csz, PosTyp type, MengenSelectParams msp)
    {
        PositionsIndexClass refIndex = null;
        if (type != PosTyp.None) refIndex = pos.GetBasePosition(type);

        var result = new Nachlass(CdLv.DiscountsPos[refIndex?.PosIndex ?? ""]); //Kopie erzeugen
        foreach (var entry in result.Entries.Where(e => e.IsAbsolut))
        {
            var p = CdLv.Positions.Contains(pos.Index) ? this.Positions[pos.Index] : null;
            // Spreads an absolute amount onto one unit of the position as amount × share / 100 /
            // quantity. With 500, a share of 20 at the level and a quantity of 4, this gives 500 ×
            // 20 / 100 / 4 = 25. If the position has no analysis entry or a zero quantity, the
            // entry stays unscaled.
            if (csz.PosAnalysis.TryGetValue(pos.PosIndex, out var value) && this.GetMenge(p, msp) != 0)
                entry.Value = entry.Value * value.GetValue(refIndex?.GetLevel() ?? 0) / 100 / this.GetMenge(p, msp);
        }

        return result;
    }


}

/// <summary>
/// Per-position analysis data: a share value per calc level, plus a total that serves as the
/// fallback.
/// </summary>
public class CalculatedPosAnalysis
{
    public string AbcGroup;
    public decimal TotalValue;
    public SortedDictionary<int, decimal> Value;

    public CalculatedPosAnalysis()
    {
        AbcGroup = "";
        TotalValue = 0;
        Value = new SortedDictionary<int, decimal>();
    }

    /// <summary>
    /// Returns the value stored for calcLevel and TotalValue when that level has none; SetDiscount
    /// treats the result as a percentage.
    /// </summary>
    public decimal GetValue(int calcLevel)
    {
        if (Value.TryGetValue(calcLevel, out var value)) return value;
        return TotalValue;
    }
}
