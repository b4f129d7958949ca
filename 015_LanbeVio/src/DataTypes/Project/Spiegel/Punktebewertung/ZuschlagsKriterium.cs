/*
 * PunkteSource sets where a criterion's values come from (the offer price or a custom named value)
 * and which value earns full points. ZuschlagsKriterium adds the scoring settings that
 * KriteriumPunkteZuschlag.GetPoints reads: the calculation mode, weighting, minimum and maximum
 * points, the malus per percent of deviation and a value-to-points table. The copy constructors
 * give the copy its own source object and table. ToString(nfp) puts these settings together into a
 * German summary.
 */
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using System.Text;

namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

[Serializable]
public class PunkteSource
{
    public enum PunkteSourceType
    {
        Preis,
        Custom,
    }

    /// <summary>
    /// EqualTargetValue, HigherEqualTargetValue and LowerEqualTargetValue make TargetValue the best
    /// value. Highest and Lowest take the best value from among the bidders. With None,
    /// GetBestValue returns 0.
    /// </summary>
    public enum TargetValueMode
    {
        None,
        EqualTargetValue,
        HigherEqualTargetValue,
        LowerEqualTargetValue,
        Highest,
        Lowest,
    }

    public PunkteSourceType Type;
    public decimal TargetValue;
    public TargetValueMode TvMode;
    public string CustomValueName;

    /// <summary>
    /// A new source is custom, unnamed, uses Highest mode and has TargetValue 0.
    /// </summary>
    public PunkteSource()
    {
        Type = PunkteSourceType.Custom;
        TvMode = TargetValueMode.Highest;
        CustomValueName = "";
    }

    public PunkteSource(PunkteSource ps)
    {
        Type = ps.Type;
        TvMode = ps.TvMode;
        TargetValue = ps.TargetValue;
        CustomValueName = ps.CustomValueName;
    }
}

public class ZuschlagsKriterium : Kriterium
{
    #region Fields

    public PunkteBerechnung ScoreCalc;
    public PunkteSource PointSource;
    public decimal Weighting;
    public decimal MinPoints;
    /// <summary>
    /// In weighted scoring, points are divided by MaxPoints, so a value ≤ 0 makes the weighted
    /// points 0.
    /// </summary>
    public decimal MaxPoints;
    public Dictionary<string, decimal> ValuePointMap;
    /// <summary>
    /// Points deducted per percent of deviation from the best value in Punktemalus mode.
    /// </summary>
    public decimal Malus;

    #endregion

    /// <summary>
    /// A new criterion starts in manual mode with a default custom source, an empty table and a
    /// malus of 0.
    /// </summary>
    public ZuschlagsKriterium(string nummer, string bezeichnung, decimal weighting, decimal minPoints, decimal maxPoints) : base(nummer, bezeichnung)
    {
        ScoreCalc = PunkteBerechnung.Manuell;
        PointSource = new PunkteSource();
        Weighting = weighting;
        MinPoints = minPoints;
        MaxPoints = maxPoints;
        ValuePointMap = new Dictionary<string, decimal>();
        Malus = 0;
    }

    public override KriteriumType Type => KriteriumType.Zuschlag;

    /// <summary>
    /// Builds a new PunkteSource and a new dictionary filled entry by entry, so later edits to the
    /// copy's source or table do not change zk.
    /// </summary>
    public ZuschlagsKriterium(ZuschlagsKriterium zk) : base(zk)
    {
        ScoreCalc = zk.ScoreCalc;
        PointSource = new PunkteSource(zk.PointSource);
        Weighting = zk.Weighting;
        MinPoints = zk.MinPoints;
        MaxPoints = zk.MaxPoints;
        ValuePointMap = new Dictionary<string, decimal>();
        foreach (KeyValuePair<string, decimal> valuePair in zk.ValuePointMap)
        {
            ValuePointMap.Add(valuePair.Key, valuePair.Value);
        }

        Malus = zk.Malus;
    }

    /// <summary>
    /// Custom sources report their own name; price sources always report "Angebotspreis".
    /// </summary>
    public string GetValueName()
    {
        if (PointSource.Type == PunkteSource.PunkteSourceType.Custom)
            return PointSource.CustomValueName;
        return "Angebotspreis";
    }

    /// <summary>
    /// Starts with the mode's full text, followed by the malus in brackets for Punktemalus. Manual
    /// mode adds a note only when the table has entries, and price sources add ", Angebotspreis".
    /// Otherwise the full-points condition is added, with the target value for the three target
    /// modes. For None, only the lead-in text is added.
    /// </summary>
    public string ToString(NumberFormatParams nfp)
    {
        var sb = new StringBuilder();
        sb.Append(ScoreCalc.FullDisplay);
        if (ScoreCalc == PunkteBerechnung.Punktemalus)
        {
            sb.Append($"({ConvertUtils.DecimalToString(Malus, nfp, 2)})");
        }

        if (ScoreCalc == PunkteBerechnung.Manuell)
        {
            if(ValuePointMap.Count > 0)
            {
                sb.Append(", Tabellenwerte hinterlegt");
            }
        }
        else if (PointSource.Type == PunkteSource.PunkteSourceType.Preis)
        {
            sb.Append(", Angebotspreis");
        }
        else
        {
            sb.Append(", Maximale Punkte für ");
            switch (PointSource.TvMode)
            {
                case PunkteSource.TargetValueMode.EqualTargetValue:
                    sb.Append(" Wert exakt ");
                    sb.Append(ConvertUtils.DecimalToString(PointSource.TargetValue, nfp, 2));
                    break;
                case PunkteSource.TargetValueMode.HigherEqualTargetValue:
                    sb.Append(" Wert größer gleich ");
                    sb.Append(ConvertUtils.DecimalToString(PointSource.TargetValue, nfp, 2));
                    break;
                case PunkteSource.TargetValueMode.LowerEqualTargetValue:
                    sb.Append(" Wert kleiner gleich ");
                    sb.Append(ConvertUtils.DecimalToString(PointSource.TargetValue, nfp, 2));
                    break;
                case PunkteSource.TargetValueMode.Highest:
                    sb.Append(" maximalen Wert");
                    break;
                case PunkteSource.TargetValueMode.Lowest:
                    sb.Append(" minimalen Wert");
                    break;
            }
        }
        return sb.ToString();
    }
}
