/*
 * Holds one position, its variant group, its computed price and an optional control price as a row
 * for a control-sum form. InitDataList builds these rows keyed by position index and attaches the
 * current variant's existing control price to each. CommitKontrollpreise later swaps that
 * variant's group-sum control prices in the collection for the nonzero ones the rows hold. It adds
 * the rows' own Kp objects, so changes made to them between the two calls carry over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;

namespace AVAUI.Spiegel;

public class FormKontrollsummenData
{
    public Position Pos;
    public Variantengruppe Vg;
    public Kontrollpreis Kp;
    public PositionPreis Pp;

    public FormKontrollsummenData(Position pos, Variantengruppe vg, PositionPreis pp,
        Kontrollpreis kp)
    {
        Pos = pos;
        Vg = vg;
        Kp = kp;
        Pp = pp;
    }

    public string PosIndex => Pos.PosIndex;

    public string PosIndexWithoutLb => Pos.PosIndexWithoutLb;

    public string Position => Pos.PrintPosNumber(false, "Z", false);
    public string Stichwort => Pos.Stichwort;

    public PosTyp Typ => Pos.Typ;

    public bool IsEqual(FormKontrollsummenData data)
    {
        // Position and variant are compared by reference, and control prices by IsEqual, with two
        // nulls counting as equal; Pp plays no part.
        return
            ReferenceEquals(Pos, data.Pos) &&
            ReferenceEquals(Vg, data.Vg) &&
            (Kp == null ? data.Kp == null : data.Kp != null && Kp.IsEqual(data.Kp));
    }


    public static SortedDictionary<string, FormKontrollsummenData> InitDataList(
        CalculatedLeistungsverzeichnisProjekt clv, PositionCollection positions, BieterClass bieter,
        Variantengruppe currentVg)
    {
        var data = new SortedDictionary<string, FormKontrollsummenData>();
        foreach (var pos in LogicProject.GetEinheitLpGroupPositions(positions))
        {
            // Skips every type ordered after Ulg in PosTyp.
            if (pos.Typ > PosTyp.Ulg) continue;
            var posData = new FormKontrollsummenData(pos, currentVg, clv.GetSum(pos, [currentVg]),
                bieter.Kontrollsummen.FirstOrDefault(kp =>
                    kp.ParentPos != null
                    && kp.ParentPos.PosIndex == pos.PosIndex
                    && ReferenceEquals(kp.Variante, currentVg)));
            // Add throws if two positions share a PosIndex.
            data.Add(pos.PosIndex, posData);
        }

        return data;
    }

    public static void CommitKontrollpreise(
        SortedDictionary<string, FormKontrollsummenData> currentDataSet, KontrollpreisCollection kontrollpreise,
        Variantengruppe vg)
    {
        //first remove the manual kps of this variant
        foreach (var kontrollpreis in kontrollpreise.ToList())
        {
            // Looping over a ToList copy lets Remove run during the loop; only GroupSum entries of
            // this variant are removed.
            if (kontrollpreis.Type != Kontrollpreis.SumType.GroupSum) continue;
            if (!ReferenceEquals(kontrollpreis.Variante, vg)) continue;
            kontrollpreise.Remove(kontrollpreis);
        }

        foreach (var kvp in currentDataSet)
        {
            // Rows with no control price, or a value of zero, are not re-added, so setting a value
            // to zero deletes it.
            if (kvp.Value.Kp is not { Value: not 0 }) continue;
            kontrollpreise.Add(kvp.Value.Kp);
        }
    }
}
