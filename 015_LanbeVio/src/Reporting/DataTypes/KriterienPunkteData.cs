/*
 * Builds the per-bidder rows that a report prints for one award or suitability criterion, or for a
 * whole criterion type. The first constructor handles one criterion `k`: for an Eignungskriterium
 * it takes each active, non-virtual bidder that has an entry under `k.Index` and stores a
 * localized ok/not-ok text with its comment. For a ZuschlagsKriterium it only takes bidders that
 * also meet suitability, and stores weighted and unweighted points. The second constructor makes
 * one summary row per bidder for a `KriteriumType`.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.DataTypes;

public class KriterienPunkteData
{
    #region (Properties)
    public int PosId { get; set; }

    public List<KriterienPunkteItem> PunkteData { get; set; }
    #endregion

    #region Crt
    public KriterienPunkteData(int posId, Kriterium k, CalculatedSpiegel cs, ICalcGroup cg, DruckParamsPositionPunkteBewertung dp, AvaResource resource)
    {
        PunkteData = new List<KriterienPunkteItem>();
        // If `k` is neither kind of criterion, `PosId` stays 0 and `PunkteData` stays empty.
        if (k is Eignungskriterium)
        {
            PosId = posId;
            foreach (BieterSpiegel bieter in cs.GetListOfActiveBieter().Where(x => !x.IsVirtualBieter))
            {
                // Bidders with no entry for this index get no row, so there can be fewer rows than
                // bidders. The cast below throws `InvalidCastException` if the stored entry is not
                // a `KriteriumPunkteEignung`.
                if (bieter.Eignungskriterien.Contains(k.Index))
                {
                    KriterienPunkteItem kpt = new KriterienPunkteItem
                    {
                        Bieter = bieter.Name,
                        Bewertung = ((KriteriumPunkteEignung)bieter.Eignungskriterien[k.Index]).Value ? resource.GetString("Punktebewertung_Eignungskriterium_Ok") : resource.GetString("Punktebewertung_Eignungskriterium_NotOk"),
                        Kommentar = ((KriteriumPunkteEignung)bieter.Eignungskriterien[k.Index]).Kommentar
                    };
                    PunkteData.Add(kpt);
                }
            }
        }
        if (k is ZuschlagsKriterium)
        {
            PosId = posId;
            // Bidders that fail suitability get no award points, so these rows are a subset of the
            // suitability rows.
            foreach (BieterSpiegel bieter in cs.GetListOfActiveBieter().Where(bs => !bs.IsVirtualBieter && bs.MeetsEignung()))
            {
                if (bieter.Zuschlagskriterien.Contains(k.Index))
                {
                    // `Bewertung` gets the weighted points and `Bewertung2` the plain points. Both
                    // are formatted with `dp.NfpMengen`.
                    KriteriumPunkteZuschlag punkte = (KriteriumPunkteZuschlag)bieter.Zuschlagskriterien[k.Index];
                    KriterienPunkteItem kpt = new KriterienPunkteItem
                    {
                        Bieter = bieter.Name,
                        Bewertung = (punkte).GetWeightedPoints(cs, bieter, cg, dp.NfpMengen).DecimalToString(dp.NfpMengen),
                        Bewertung2 = (punkte).GetPoints(cs, bieter, cg, dp.NfpMengen).DecimalToString(dp.NfpMengen),
                        Kommentar = ((KriteriumPunkteZuschlag)bieter.Zuschlagskriterien[k.Index]).Kommentar
                    };
                    PunkteData.Add(kpt);
                }
            }
        }
    }

    /// <summary>
    /// Summary constructor with no comments: one row per bidder for the whole criterion type, using
    /// the same bidder filters as the per-criterion constructor.
    /// </summary>
    public KriterienPunkteData(int posId, CalculatedSpiegel cs, ICalcGroup cg, KriteriumType type, AvaResource resource, NumberFormatParams nfp)
    {
        PosId = posId;
        PunkteData = new List<KriterienPunkteItem>();
        // Any other `type` leaves the list empty, but `PosId` is still set.
        switch (type)
        {
            case KriteriumType.Eignung:
                foreach (BieterSpiegel bieter in cs.GetListOfActiveBieter().Where(x => !x.IsVirtualBieter))
                {
                    KriterienPunkteItem kpt = new KriterienPunkteItem
                    {
                        Bieter = bieter.Name,
                        Bewertung = bieter.MeetsEignung() ? resource.GetString("Punktebewertung_Eignungskriterium_Ok") : resource.GetString("Punktebewertung_Eignungskriterium_NotOk")
                    };
                    PunkteData.Add(kpt);
                }
                break;
            case KriteriumType.Zuschlag:
                // The row value is the sum of all award criteria for the bidder, taken from `cs`
                // and formatted through `nfp`.
                foreach (BieterSpiegel bieter in cs.GetListOfActiveBieter().Where(bs => !bs.IsVirtualBieter && bs.MeetsEignung()))
                {
                    KriterienPunkteItem kpt = new KriterienPunkteItem
                    {
                        Bieter = bieter.Name,
                        Bewertung = cs.GetZuschlagskriterienSum(bieter, cg).DecimalToString(nfp, 2)
                    };
                    PunkteData.Add(kpt);
                }
                break;
        }
    }
    #endregion Crt
}
