/*
 * Turns one cost-and-quantity item into a printable report row, using the state that
 * PosDataInitPositionsKma.SetPos prepared. When the item refers to a position, text, index,
 * keyword and unit come from that position; otherwise only the item's own Stichwort is used.
 */
using AVAAbrechnung.KostenMengen;
using AVAAbrechnung.Reporting.InitData;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using System;

namespace AVAAbrechnung.Reporting.DataTypes;

public class PositionDataKma : PositionData
{
    public string Az { get; set; }

    public string Lz { get; set; }

    public string Akz { get; set; }

    public string Preis { get; set; }

    public bool IsSumLine { get; set; }

    public PositionDataKma(PosDataInitPositionsKma pdiKma) : base(pdiKma)
    {
        Level = KmData.GetLevel();
        IsParentNotExisting = Level != 1;
        // When Menge is null, neither Menge nor MengeValue is set here, so MengeValue keeps
        // whatever the base constructor left.
        if (pdiKma.Km.Menge != null)
        {
            MengeValue = (decimal)pdiKma.Km.Menge;
            Menge = ConvertUtils.DecimalToString(pdiKma.Km.Menge.Value, pdiKma.Dp.NfpMengen);
        }
        Az = pdiKma.Km.Az?.Index;
        Lz = pdiKma.Km.Lz;
        Akz = pdiKma.Km.Akz?.Index;
        if (pdiKma.Pos != null)
        {
            SetTextIndexPart(pdiKma.Pos, null);
            SetPosIndexPart(pdiKma.Pos, pdiKma.Positions, pdiKma.Resource);
            SetStichwort(pdiKma.Pos, pdiKma.Pt);
            Einheit = EinheitClass.ToString(pdiKma.Pos.Einheit, Norm.A2063);
            HasEinheit = EinheitClass.IsSet(pdiKma.Pos.Einheit);
        }
        else
        {
            Stichwort = pdiKma.Km.Stichwort;
        }
        IsSumLine = pdiKma.Km.IsSumLine;
        // For a sum line the price is Gesamtpreis alone; otherwise it is Gesamtpreis × MengeValue.
        // Either way it is rounded to two places away from zero: 1.005 × 1 gives 1.01, and 12.345
        // × 2 gives 24.69.
        Preis = ConvertUtils.DecimalToString(Math.Round(pdiKma.Km.Preis.Gesamtpreis * (IsSumLine ? 1M : MengeValue), 2, MidpointRounding.AwayFromZero), pdiKma.Dp.NfpPreise, 2);
    }
}
