/*
 * Runs a cost estimate over all positions of a project. Each position with a unit gets a price,
 * taken from local prices first and from the price table otherwise. That price is added to one
 * main summary and to one summary per variant group, each with its own quantity and in-sum flag.
 * Summing follows either cost groups or the position hierarchy, depending on the calculation
 * settings. After all positions, the net totals are turned into tax and gross values. The Get
 * methods then read prices and sums back, falling back to the main summary when no matching
 * variant exists and to an empty price when nothing was recorded.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Logics.Calculations;

public class CalculatedKostenschaetzung
{
    #region Class members

    public PositionCollection Positions;
    private VariantengruppeCollection _varianten;
    private CalculatedKosZusammenstellung _zusammenstellung;

    /// <summary>
    /// Keyed by variant group number and rebuilt on each calculation run.
    /// </summary>
    public Dictionary<string, CalculatedKosZusammenstellung> VariantenZusammenstellungen;
    /// <summary>
    /// Settings of the last run; they also decide how GetPreis looks up prices, so GetPreis depends
    /// on a prior calculation.
    /// </summary>
    private SettingsCalculation _co;

    #endregion

    #region Calculations

    public void CalculateKostenschaetzung(LvProjectData project, PositionCollection projectPositions, SchaetzDatenPreisCollection localPreise,
        PreistabelleEst preisTable, PreisIndex targetIndex, VariantengruppeCollection varianten, TaxCollection taxes, SettingsCalculation co)
    {
        // A null position list returns before initialization, leaving any earlier results in
        // place.
        if (projectPositions == null) return;
        _co = co;

        // Must run before the loop, because it replaces all summaries so that sums from a previous
        // run are not carried over.
        InitializeData(projectPositions, varianten);

        foreach (var pos in projectPositions)
        {
            // Positions without a unit get no price and appear in no sum.
            if (EinheitClass.IsSet(pos.Einheit) == false) continue;

            Kostengruppe kg = null;
            if (_co.ByKostengruppen && pos is LeistungsPosition positionLg)
            {
                // Service positions whose cost group is unknown are collected under a not-assigned
                // group instead of being dropped.
                kg = KostengruppenManager.GetKostengruppe(positionLg.Kostengruppe) ?? Kostengruppe.NotAssignedToAnyKg();
            }

            var datenPreis = GetDatenPreis(pos, localPreise, preisTable);
            if (datenPreis == null) continue;

            // One price object per position is shared by the main summary and all variant
            // summaries; only the quantity and the in-sum flag differ between them.
            var preis = new SchaetzErgebnisPreis(pos, datenPreis, targetIndex);

            if (_co.ByKostengruppen)
                AddPreisToKosZusammenstellung(preis, project.GetLvMenge(pos, null, _co.OgUnited, _co.Mro), kg, _zusammenstellung, pos.IsPosInCalcGroup((ICalcGroup)null));
            else
                AddPreisToZusammenstellung(preis, project.GetLvMenge(pos, null, _co.OgUnited, _co.Mro), _zusammenstellung, pos.IsPosInCalcGroup((ICalcGroup)null));

            // Each variant summary gets the quantity and calc-group membership for its own variant
            // group, looked up by the summary's key.
            foreach (var czZus in VariantenZusammenstellungen)
            {
                var vg = _varianten[czZus.Key];
                if (_co.ByKostengruppen)
                    AddPreisToKosZusammenstellung(preis, project.GetLvMenge(pos, vg, _co.OgUnited, _co.Mro), kg, czZus.Value, pos.IsPosInCalcGroup(vg));
                else
                    AddPreisToZusammenstellung(preis, project.GetLvMenge(pos, vg, _co.OgUnited, _co.Mro), czZus.Value, pos.IsPosInCalcGroup(vg));
            }
        }

        // Nettopreis zu Ende gerechnet, zum Bruttopreis
        _zusammenstellung.TotalTaxParts = _zusammenstellung.NettoPreis.GetTotalTax(taxes, false);
        // TotalTax must be set before BruttoPreis, because TotalTaxSum is derived from it; the
        // gross price is a copy of the net price plus that sum.
        _zusammenstellung.TotalTax = _zusammenstellung.NettoPreis.GetTotalTax(taxes, true);
        _zusammenstellung.BruttoPreis = new SchaetzErgebnisPreis(_zusammenstellung.NettoPreis);
        _zusammenstellung.BruttoPreis.AddPreis(_zusammenstellung.TotalTaxSum, 1.0m);

        // Variant summaries only get the combined tax per rate; TotalTaxParts stays empty for
        // them.
        foreach (var kvp in VariantenZusammenstellungen)
        {
            kvp.Value.TotalTax = kvp.Value.NettoPreis.GetTotalTax(taxes, true);
            kvp.Value.BruttoPreis = new SchaetzErgebnisPreis(kvp.Value.NettoPreis);
            kvp.Value.BruttoPreis.AddPreis(kvp.Value.TotalTaxSum, 1.0m);
        }
    }

    private static SchaetzDatenPreis GetDatenPreis(PositionsIndexClass pi, SchaetzDatenPreisCollection localPreise, PreistabelleEst preisTable)
    {
        // Local prices keyed by position index win over the price table, which is keyed by text
        // index; the result is null when neither has the position.
        if (localPreise.Contains(pi.PosIndex))
            return localPreise[pi.PosIndex];
        if (preisTable != null && preisTable.PreisDictionary.Contains(pi.TextIndex))
            return preisTable.PreisDictionary[pi.TextIndex];
        return null;
    }

    #endregion

    #region Get Methods

    public decimal GetMaxPreisReportValue()
    {
        decimal lowerBound = 100000;
        // The result is at least 100000, which also covers a missing main total. The main net
        // total counts as is and variant totals count ten-fold, so a main total of 250000 and a
        // variant of 30000 give 300000.
        decimal maxPreis = Math.Max(lowerBound, _zusammenstellung.NettoPreis?.MittelPreis?.Gesamtpreis ?? 10);
        foreach (var kvp in VariantenZusammenstellungen)
        {
            decimal variantMaxPreis = kvp.Value.NettoPreis.MittelPreis.Gesamtpreis * 10;
            if (variantMaxPreis > maxPreis) maxPreis = variantMaxPreis;
        }

        return maxPreis;
    }

    public SchaetzErgebnisPreis GetPreis(Position pos, Variantengruppe vg, bool einheitspreis = false)
    {
        var czZus = GetCalculatedZusammenstellung(vg);
        // Without a summary, an empty price for the position is returned; with a null position,
        // the whole net total is returned.
        if (czZus == null) return new SchaetzErgebnisPreis(pos);

        if (pos == null) return czZus.NettoPreis;

        SchaetzErgebnisPreis preis;
        // Cost-group mode applies only to positions without a Leistungsgruppe. Service positions
        // take the sum of their cost group, types up to Ulg take their level sum, and all others
        // take their own price.
        if (_co.ByKostengruppen && string.IsNullOrEmpty(pos.Leistungsgruppe))
        {
            if (pos is LeistungsPosition positionLg)
            {
                Kostengruppe kg = KostengruppenManager.GetKostengruppe(positionLg.Kostengruppe);
                preis = czZus.GetSum(kg);
            }
            else
            {
                preis = pos.Typ <= PosTyp.Ulg ? czZus.GetSum(pos, pos.Typ) : czZus.GetPreis(pos, einheitspreis);
            }
        }
        else
        {
            preis = pos.Typ <= PosTyp.Ulg ? czZus.GetSum(pos, pos.Typ) : czZus.GetPreis(pos, einheitspreis);
        }

        // Never returns null, because a missing entry becomes an empty price for the position.
        return preis ?? new SchaetzErgebnisPreis(pos);
    }

    public static SchaetzErgebnisPreis GetSum(CalculatedKosZusammenstellung czs, Position pos)
    {
        return czs.GetSum(pos, pos.Typ);
    }

    public CalculatedKosZusammenstellung GetCalculatedZusammenstellung(Variantengruppe vg)
    {
        var czZus = _zusammenstellung;
        // Falls back to the main summary for a null variant, a blank number or an unknown number.
        if (vg != null && !string.IsNullOrEmpty(vg.Nummer) && VariantenZusammenstellungen != null &&
            VariantenZusammenstellungen.ContainsKey(vg.Nummer))
            czZus = VariantenZusammenstellungen.FirstOrDefault(vgz => vgz.Key == vg.Nummer).Value;
        return czZus;
    }

    #endregion

    #region private Methods

    private void InitializeData(PositionCollection projectPositions, VariantengruppeCollection varianten)
    {
        Positions = projectPositions;
        _varianten = varianten;

        _zusammenstellung = new CalculatedKosZusammenstellung(Positions);
        // Spiegelung
        VariantenZusammenstellungen = new Dictionary<string, CalculatedKosZusammenstellung>();
        foreach (var vg in _varianten)
        {
            var zsVar = new CalculatedKosZusammenstellung(Positions);
            // Dictionary.Add throws if two variant groups share a number.
            VariantenZusammenstellungen.Add(vg.Nummer, zsVar);
        }
    }

    private static void AddPreisToKosZusammenstellung(SchaetzErgebnisPreis sep, decimal menge, Kostengruppe kg, CalculatedKosZusammenstellung ckZus, bool addToSum)
    {
        if (addToSum)
        {
            // A price is added once per filled level. For a group with all three levels set, the
            // original goes to the level-3 sums, a copy with Level3 cleared goes to level 2, and a
            // copy with Level2 and Level3 cleared goes to level 1, since SumColFromKg routes by
            // the most specific filled level.
            if (string.IsNullOrEmpty(kg.Level3) == false)
            {
                ckZus.AddPreisToPosCol(sep, menge, kg);
            }

            if (string.IsNullOrEmpty(kg.Level2) == false)
            {
                var kgl2 = new Kostengruppe(kg) { Level3 = string.Empty };
                ckZus.AddPreisToPosCol(sep, menge, kgl2);
            }

            if (string.IsNullOrEmpty(kg.Level1) == false)
            {
                var kgl1 = new Kostengruppe(kg) { Level3 = string.Empty, Level2 = string.Empty };
                ckZus.AddPreisToPosCol(sep, menge, kgl1);
            }
        }

        // Runs whether or not the position is in the sum, so unit prices exist for every priced
        // position.
        ckZus.AddPreisToPrices(sep, menge, addToSum);
    }

    private static void AddPreisToZusammenstellung(SchaetzErgebnisPreis sep, decimal menge, CalculatedKosZusammenstellung ckZus, bool addToSum)
    {
        if (addToSum)
        {
            // Each hierarchy level present on the position gets the price in the matching level
            // sum; Hg and Og are checked for null, while Lg and Ulg are compared with the empty
            // string.
            if (sep.ParentPos.Hauptgruppe != null)
                ckZus.AddPreisToPosCol(sep, menge, PosTyp.Hg);
            if (sep.ParentPos.Obergruppe != null)
                ckZus.AddPreisToPosCol(sep, menge, PosTyp.Og);
            if (sep.ParentPos.Leistungsgruppe != "")
                ckZus.AddPreisToPosCol(sep, menge, PosTyp.Lg);
            if (sep.ParentPos.Unterleistungsgruppe != "")
                ckZus.AddPreisToPosCol(sep, menge, PosTyp.Ulg);
        }

        ckZus.AddPreisToPrices(sep, menge, addToSum);
    }

    #endregion
}
