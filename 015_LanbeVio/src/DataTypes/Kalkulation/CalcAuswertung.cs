/*
 * Builds three summaries from a calculation: costs, prices, surcharges and hours per
 * Leistungsgruppe; surcharge totals and shares per K2 line; and quantities and totals per wage
 * entry. InitData fills all three by walking kData.K7Col, replacing each public collection with a
 * new one, so they hold results only after it has run. Only the Leistungsgruppe pass goes through
 * FitsFilter, which reads the range and eventual-position settings InitData stores in _resPos and
 * _includeEventual. ToString prints the first two summaries.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System.Text;
using LanbeVio.DataTypes.Kalkulation.Auswertung;
using LanbeVio.DataTypes.Kalkulation.K7Calc;

namespace LanbeVio.DataTypes.Kalkulation;



public class CalcAuswertung
{
    /// <summary>
    /// Keyed by Leistungsgruppe index, with one entry created the first time a position of that
    /// group passes the filters in InitData.
    /// </summary>
    public KostenZusammenstellungCol KostenByLg = new();
    public ZuschlagZusammenstellungCol ZuschlagZusammenstellung = new();
    public LohnKostenCol LohnkostenZusammenstellung = new();

    /// <summary>
    /// Filter state written by InitData and read by FitsFilter; a null range means every position
    /// index is accepted.
    /// </summary>
    private PositionsIndexClass _resPos;
    private bool _includeEventual;

    /// <summary>
    /// Initializes the data for the calculation based on the provided parameters.
    /// </summary>
    /// <param name="dc">The DataControl instance used for configuration purposes.</param>
    /// <param name="lvData">The LvProjectData instance containing the positions data.</param>
    /// <param name="kData">The KalkulationData instance containing the calculation data.</param>
    /// <param name="resPos">The PositionsIndexClass instance used to status whether the position belongs in the selected range.</param>
    /// <param name="includeEventual">A boolean indicating whether to include eventual positions.</param>
    /// <param name="ae">The error handling context.</param>
    public void InitData(DataControl dc, LvProjectData lvData, KalkulationData kData, PositionsIndexClass resPos, bool includeEventual, AvaError ae)
    {
        KostenByLg = new KostenZusammenstellungCol();
        _resPos = resPos;
        _includeEventual = includeEventual;
        foreach (var k7 in kData.K7Col)
        {
            // K7 entries whose position index is not in the project are skipped, so the indexer
            // below can look the position up.
            if (!lvData.Positions.Contains(k7.PosIndex))
            {
                continue;
            }

            var pos = lvData.Positions[k7.PosIndex];
            // Positions without a set unit are skipped, since the quantity sum below is computed
            // per unit.
            if (!Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
            {
                continue;
            }


            if (!FitsFilter(pos))
            {
                continue;
            }


            // The quantity depends on the unit, the configured Mro and the current variant group,
            // so the same position can give different totals per variant.
            var menge = pos.Menge.GetSum(pos.Einheit, dc.Config.Mro, lvData.CurrentVariantengruppe);

            // The group label comes from the Leistungsgruppe's own text, looked up only once per
            // group.
            if (!KostenByLg.Contains(pos.Leistungsgruppe))
            {
                var txt = dc.Ptm.GetPositionstext(lvData, new()
                {
                    Leistungsbuch = pos.Leistungsbuch,
                    Leistungsgruppe = pos.Leistungsgruppe,
                }, ae, false);

                KostenByLg.Add(new()
                {
                    LgIndex = pos.Leistungsgruppe,
                    Bezeichnung = txt.GetKurztext(0, "")
                });
            }

            var kz = KostenByLg[pos.Leistungsgruppe];

            // Each amount is the per-unit value times the quantity, rounded per position before it
            // is summed, so group totals are sums of rounded values; e.g. 12.345 × 3 is rounded
            // before it is added. LohnStunden is added as it stands, without the quantity.
            kz.LgKosten += KalkGlobals.ApplyRounding(k7.GetPreis(true) * menge, KalkGlobals.DigitsK7Preis);
            kz.LgPreis += KalkGlobals.ApplyRounding(k7.GetPreis(false) * menge, KalkGlobals.DigitsK7Preis);
            kz.Zuschlag += KalkGlobals.ApplyRounding(k7.ZuschlagGesamt * menge, KalkGlobals.DigitsK7Preis);
            kz.LgStunden += k7.LohnStunden;
        }


        var gesKost = KostenByLg.SumLgKosten;
        foreach (var lg in KostenByLg)
        {
            // Example: LgKosten 1000 and LgPreis 1150 give ZuschlagPercent (1150/1000 − 1) × 100 =
            // 15; with total costs of 4000 the group's LgKostenPercent is 25. A zero cost yields 0
            // rather than dividing by zero.
            lg.ZuschlagPercent = lg.LgKosten != 0 ? ((lg.LgPreis / lg.LgKosten) - 1) * 100 : 0;
            lg.LgKostenPercent = gesKost != 0 ? (lg.LgKosten / gesKost) * 100 : 0;
        }

        //Zuschlagzusammenstellung
        ZuschlagZusammenstellung = new ZuschlagZusammenstellungCol();
        // One entry per K2 line, with Id as ANr padded to three digits (7 becomes "007").
        // AddZuschlagAuswertung looks entries up by K2 index, so they must exist before the next
        // loop runs.
        foreach (var k2Line in kData.K2.Lines)
        {
            var ank = new ZuschlagZusammenstellung
            {
                Id = k2Line.ANr.ToString("000"),
                K2Index = k2Line.Index,
                ZuschlagPercent = k2Line.RGesamtzuschlag
            };
            ZuschlagZusammenstellung.Add(ank);
        }

        // Every K7 entry is counted here, without the unit check or position filter used for the
        // group totals.
        foreach (var k7 in kData.K7Col)
        {
            AddZuschlagAuswertung(ZuschlagZusammenstellung, k7);
        }

        //Anteile
        var gesZuschlag = ZuschlagZusammenstellung.SumZuschlag;
        // The entry with the largest surcharge is remembered so that the rounding residue of the
        // shares can be put on it; on ties the first one found is kept.
        ZuschlagZusammenstellung maxZusammenstellung = null;
        foreach (var zl in ZuschlagZusammenstellung)
        {
            if (maxZusammenstellung == null || zl.Zuschlag > maxZusammenstellung.Zuschlag)
            {
                maxZusammenstellung = zl;
            }
            if (gesZuschlag != 0)
            {
                zl.Anteil = KalkGlobals.ApplyRounding((zl.Zuschlag / gesZuschlag) * 100, 2);
            }
        }

        if (maxZusammenstellung != null)
        {
            decimal helper = 0;
            foreach (var zl in ZuschlagZusammenstellung)
            {
                if (zl != maxZusammenstellung)
                {
                    helper += zl.Anteil;
                }
            }

            // Example: three equal surcharges round to 33.33 each; the others sum to 66.66, so the
            // largest gets 33.34 and the shares add up to exactly 100. This runs whenever at least
            // one entry exists, regardless of gesZuschlag.
            maxZusammenstellung.Anteil = KalkGlobals.ApplyRounding((100 - helper), 2);
        }

        //Lohnkostenzusammenstellung
        LohnkostenZusammenstellung = new LohnKostenCol();
        // Wage components are collected from every K7 entry; keys missing from the Bm wage list
        // are skipped, and the first occurrence of a key creates an entry with Menge 0 and Id
        // padded to four digits.
        foreach (var k7 in kData.K7Col)
        {
            foreach (var ast in k7.LohnComponents)
            {
                if (!LohnkostenZusammenstellung.Contains(ast.Key))
                {
                    if (!kData.Bm.LohnList.Contains(ast.Key))
                    {
                        continue;
                    }

                    var lohn = (BmLohn)kData.Bm.LohnList[ast.Key];
                    var lc = new LohnKosten
                    {
                        Id = lohn.Id.ToString("0000"),
                        Nr = lohn.Name,
                        Index = lohn.Index,
                        Bezeichnung = lohn.Bezeichnung,
                        PreisEinheit = lohn.PreisGesamt,
                        KostenEinheit = lohn.KostenGesamt,
                        Menge = 0
                    };
                    LohnkostenZusammenstellung.Add(lc);
                }

                // Menge accumulates the component value over all K7 entries that use this wage
                // key.
                LohnkostenZusammenstellung[ast.Key].Menge += ast.Value;
            }
        }

        foreach (var kz in LohnkostenZusammenstellung)
        {
            // Example: KostenEinheit 45 and Menge 10 give Gesamtkosten 450; both totals are
            // rounded to the K7 price digits.
            kz.Gesamtkosten = KalkGlobals.ApplyRounding(kz.KostenEinheit * kz.Menge, KalkGlobals.DigitsK7Preis);
            kz.Gesamtpreis = KalkGlobals.ApplyRounding(kz.PreisEinheit * kz.Menge, KalkGlobals.DigitsK7Preis);
        }
    }

    /// <summary>
    /// Eventual positions pass only when _includeEventual is set. With a range, the position index
    /// must start with the range index as a plain string prefix, and a position of lower Typ than
    /// the range is rejected unless it is the range position itself.
    /// </summary>
    private bool FitsFilter(Pos.Position pos)
    {
        if (pos.Art == PosArt.Eventualposition && _includeEventual == false)
        {
            return false;
        }
        if (_resPos != null)
        {
            if (!pos.PosIndexWithoutLb.StartsWith(_resPos.PosIndexWithoutLb) ||
                (pos.Typ < _resPos.Typ && pos.PosIndexWithoutLb != _resPos.PosIndexWithoutLb))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Only formula lines with a BmRef contribute: the wage part goes to the K2 entry referenced
    /// for wages and the other part to the one referenced for other costs, both scaled by k7.Menge.
    /// Those K2 entries must already be in data.
    /// </summary>
    public static void AddZuschlagAuswertung(ZuschlagZusammenstellungCol data, K7Data k7)
    {
        foreach (var cl in k7.Calc)
        {
            if (cl is CalcLineRechenzeile clr)
            {
                if (clr.BmRef?.K2RefLohn != null)
                {
                    data[clr.BmRef.K2RefLohn.Index].Zuschlag += clr.ZuschlagLohn * k7.Menge;
                    data[clr.BmRef.K2RefLohn.Index].Kostenbasis += clr.KostenLohn * k7.Menge;
                }

                if (clr.BmRef?.K2RefSonstiges != null)
                {
                    data[clr.BmRef.K2RefSonstiges.Index].Zuschlag += clr.ZuschlagSonstiges * k7.Menge;
                    data[clr.BmRef.K2RefSonstiges.Index].Kostenbasis += clr.KostenSonstiges * k7.Menge;
                }
            }
        }
    }

    /// <summary>
    /// The wage summary is not printed. N2 formatting follows the current culture, and a null or
    /// empty collection prints "(keine Daten)".
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.AppendLine("Kosten nach Leistungsgruppe:");
        if (KostenByLg != null && KostenByLg.Count > 0)
        {
            foreach (var lg in KostenByLg)
            {
                sb.AppendLine(
                    $"  LG: {lg.LgIndex} - {lg.Bezeichnung}, " +
                    $"Kosten: {lg.LgKosten:N2}, Preis: {lg.LgPreis:N2}, Zuschlag: {lg.Zuschlag:N2}, " +
                    $"Kosten%: {lg.LgKostenPercent:N2}, Zuschlag%: {lg.ZuschlagPercent:N2}, Stunden: {lg.LgStunden:N2}");
            }
        }
        else
        {
            sb.AppendLine("  (keine Daten)");
        }

        sb.AppendLine();
        sb.AppendLine("Zuschlag-Zusammenstellung:");
        if (ZuschlagZusammenstellung != null && ZuschlagZusammenstellung.Count > 0)
        {
            foreach (var zz in ZuschlagZusammenstellung)
            {
                sb.AppendLine(
                    $"  K2: {zz.Id} - {zz.K2Index}, " +
                    $"Kostenbasis: {zz.Kostenbasis:N2}, Zuschlag: {zz.Zuschlag:N2}, " +
                    $"Anteil: {zz.Anteil:N2}%, Zuschlag%: {zz.ZuschlagPercent:N2}");
            }
        }
        else
        {
            sb.AppendLine("  (keine Daten)");
        }
        return sb.ToString();
    }
}
