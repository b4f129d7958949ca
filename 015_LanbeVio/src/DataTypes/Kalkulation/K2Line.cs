/*
 * One K2 surcharge line. It applies five percentage surcharges in a chain to a base of 100 and
 * rounds each step. Sonstige applies to the base and GGK to that result. FK applies to the result
 * after GGK. Wagnis and Gewinn each apply to the result after FK. RGesamtzuschlag is the final
 * result minus 100. The line's name is its collection key. Its number sets the alternative sort
 * order and is chosen by GetNextFreeNumber.
 */
using LanbeVio.Properties;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Kalkulation;

public class K2Line : IAvaCollectionItem, IAvaSortOrderManagement
{
    /// <summary>
    /// Id is an alias for ANr, so setting either changes both.
    /// </summary>
    public int Id { get => ANr; set => ANr = value; }
    public int LineExtender { get; set; }

    public int ANr { get; set; }
    public string? BName { get; set; }
    public static decimal CBasis => new decimal(100);
    private decimal _dZuschlagSonst;
    /// <summary>
    /// The setter stores the raw value and the getter rounds it. Every later step, and IsEqual,
    /// therefore sees rounded rates.
    /// </summary>
    public decimal DZuschlagSonst { get => KalkGlobals.ApplyRounding(_dZuschlagSonst, KalkGlobals.DigitsK2Zuschlag); set => _dZuschlagSonst = value; }
    public decimal EZuschlagSonstOnBase => KalkGlobals.ApplyRounding(CBasis * DZuschlagSonst / new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    public decimal FErgebnisAfterSonst => KalkGlobals.ApplyRounding(CBasis + EZuschlagSonstOnBase, KalkGlobals.DigitsK2Zuschlag);
    private decimal _gZuschlagGgk;
    public decimal GZuschlagGgk { get => KalkGlobals.ApplyRounding(_gZuschlagGgk, KalkGlobals.DigitsK2Zuschlag); set => _gZuschlagGgk = value; }
    public decimal HZuschlagGgkOnBase => KalkGlobals.ApplyRounding(FErgebnisAfterSonst * GZuschlagGgk / new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    public decimal IErgebnisAfterGgk => KalkGlobals.ApplyRounding(FErgebnisAfterSonst + HZuschlagGgkOnBase, KalkGlobals.DigitsK2Zuschlag);
    private decimal _jZuschlagFk;
    public decimal JZuschlagFk { get => KalkGlobals.ApplyRounding(_jZuschlagFk, KalkGlobals.DigitsK2Zuschlag); set => _jZuschlagFk = value; }
    public decimal KZuschlagFkOnBase => KalkGlobals.ApplyRounding(IErgebnisAfterGgk * JZuschlagFk / new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    public decimal LErgebnisAfterFk => KalkGlobals.ApplyRounding(IErgebnisAfterGgk + KZuschlagFkOnBase, KalkGlobals.DigitsK2Zuschlag);
    private decimal _mZuschlagWagnis;
    public decimal MZuschlagWagnis { get => KalkGlobals.ApplyRounding(_mZuschlagWagnis, KalkGlobals.DigitsK2Zuschlag); set => _mZuschlagWagnis = value; }
    public decimal NZuschlagWagnisOnBase => KalkGlobals.ApplyRounding(LErgebnisAfterFk * MZuschlagWagnis / new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    private decimal _oZuschlagGewinn;
    public decimal OZuschlagGewinn { get => KalkGlobals.ApplyRounding(_oZuschlagGewinn, KalkGlobals.DigitsK2Zuschlag); set => _oZuschlagGewinn = value; }
    /// <summary>
    /// Gewinn uses the same post-FK base as Wagnis and does not compound on it. With 3% and 3% on
    /// 110.25, each adds 3.3075 before rounding.
    /// </summary>
    public decimal PZuschlagGewinnOnBase => KalkGlobals.ApplyRounding(LErgebnisAfterFk * OZuschlagGewinn / new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    /// <summary>
    /// With the default rates 0, 5, 5, 3 and 3, the unrounded chain runs 100, 105, 110.25 and then
    /// 116.865, so RGesamtzuschlag comes to 16.865.
    /// </summary>
    public decimal QErgebnis => KalkGlobals.ApplyRounding(LErgebnisAfterFk + NZuschlagWagnisOnBase + PZuschlagGewinnOnBase, KalkGlobals.DigitsK2Zuschlag);
    public decimal RGesamtzuschlag => KalkGlobals.ApplyRounding(QErgebnis - new decimal(100), KalkGlobals.DigitsK2Zuschlag);
    /// <summary>
    /// BName serves as the key, so renaming a line changes how its collection finds it.
    /// </summary>
    public string? Index => BName;
    /// <summary>
    /// Padded to four digits, so ANr 7 sorts as "0007".
    /// </summary>
    public string AlternativeSortOrder => ANr.ToString("0000");

    /// <summary>
    /// ANr is not compared, so lines that differ only in number count as equal.
    /// </summary>
    public bool IsEqual(IAvaCollectionItem item)
    {
        if (item is not K2Line k2Line)
            return false;

        return BName == k2Line.BName &&
            DZuschlagSonst == k2Line.DZuschlagSonst &&
            GZuschlagGgk == k2Line.GZuschlagGgk &&
            JZuschlagFk == k2Line.JZuschlagFk &&
            MZuschlagWagnis == k2Line.MZuschlagWagnis &&
            OZuschlagGewinn == k2Line.OZuschlagGewinn;
    }

    public bool IsEmpty()
    {
        return String.IsNullOrEmpty(BName);
    }

    public K2Line()
    {
        ANr = 0;
        BName = "";
        DZuschlagSonst = decimal.Zero;
        GZuschlagGgk = decimal.Zero;
        JZuschlagFk = decimal.Zero;
        MZuschlagWagnis = decimal.Zero;
        OZuschlagGewinn = decimal.Zero;
    }

    public K2Line(K2Line l)
    {
        ANr = l.ANr;
        BName = l.BName;
        DZuschlagSonst = l.DZuschlagSonst;
        GZuschlagGgk = l.GZuschlagGgk;
        JZuschlagFk = l.JZuschlagFk;
        MZuschlagWagnis = l.MZuschlagWagnis;
        OZuschlagGewinn = l.OZuschlagGewinn;
    }

    public static K2Line InitDefaultK2Line()
    {
        return new K2Line()
        {
            ANr = 1,
            BName = "Alle Kostenarten",
            DZuschlagSonst = decimal.Zero,
            GZuschlagGgk = new decimal(5),
            JZuschlagFk = new decimal(5),
            MZuschlagWagnis = new decimal(3),
            OZuschlagGewinn = new decimal(3),
        };
    }

    /// <summary>
    /// Returns the lowest number from 1 to 999 not used as an ANr, or 0 if all are taken. For ANr
    /// values {1, 2, 4} it returns 3.
    /// </summary>
    public static int GetNextFreeNumber(K2LineCol k2Lines)
    {
        if (k2Lines.Count == 0)
        {
            return 1;
        }
        for (int i = 1; i < 1000; i++)
        {
            if (k2Lines.All(k => k.ANr != i))
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Tries the resource name with suffixes 1 to 99, unpadded, comparing exactly. It returns null
    /// if every name is taken.
    /// </summary>
    public static string? GetDefaultName(K2LineCol k2Lines)
    {
        for (int i = 1; i < 100; i++)
        {
            if (k2Lines.All(k => k.BName != Resources.K2DefaultLineName + i.ToString()))
            {
                return Resources.K2DefaultLineName + i.ToString();
            }
        }
        return null;
    }

    public override string ToString()
    {
        return ANr.ToString() + " - " + BName;
    }
}
