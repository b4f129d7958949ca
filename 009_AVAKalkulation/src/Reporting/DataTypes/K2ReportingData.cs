/*
 * Turns K2 calculation lines into printable rows whose fifteen rate and amount values are
 * preformatted strings. Every value uses the quantity number format and the K2 surcharge digit
 * count. The report object builds one row per input line and then sorts the rows by their numeric
 * index. The copy constructor shares the same line list instead of rebuilding it.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

namespace AVAKalkulation.Reporting.DataTypes;

public class K2ReportingData
{
    public List<K2ReportingLineData> Lines;
    /// <summary>
    /// Not set by the building constructor, so it stays null unless it is assigned later or copied
    /// from another instance.
    /// </summary>
    public string PageNumber;

    public K2ReportingData(K2Data k2Data, DruckParams dp)
    {
        Lines = new List<K2ReportingLineData>();
        // Rows are first added in input order. The sort below parses each index as an integer, so
        // "10" comes after "2", and int.Parse throws on a non-numeric index.
        foreach (var l in k2Data.Lines)
        {
            Lines.Add(new K2ReportingLineData(l, dp));
        }

        // Reihenfolge immer 1-2-3-...
        Lines = Lines.OrderBy(o => int.Parse(o.Index)).ToList();
    }

    /// <summary>
    /// Copies references, so both objects hold the same Lines list and a change made to the rows
    /// through one is visible through the other.
    /// </summary>
    public K2ReportingData(K2ReportingData k2ReportingData)
    {
        Lines = k2ReportingData.Lines;
        PageNumber = k2ReportingData.PageNumber;
    }
}

public class K2ReportingLineData
{
    public string Index;
    public string Name;

    public string SatzD;


    public string WertE;


    public string WertF;


    public string SatzG;


    public string WertH;


    public string WertI;


    public string SatzJ;


    public string WertK;

    public string WertL;


    public string SatzM;


    public string WertN;


    public string SatzO;


    public string WertP;


    public string WertQ;


    public string SatzR;


    /// <summary>
    /// Index is the line number as text, which the parent's numeric sort relies on. Rates and
    /// amounts are all formatted the same way.
    /// </summary>
    public K2ReportingLineData(K2Line data, DruckParams dp)
    {
        Index = data.ANr.ToString();
        Name = data.BName;
        SatzD = ConvertUtils.DecimalToString(data.DZuschlagSonst, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertE = ConvertUtils.DecimalToString(data.EZuschlagSonstOnBase, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertF = ConvertUtils.DecimalToString(data.FErgebnisAfterSonst, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        SatzG = ConvertUtils.DecimalToString(data.GZuschlagGgk, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertH = ConvertUtils.DecimalToString(data.HZuschlagGgkOnBase, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertI = ConvertUtils.DecimalToString(data.IErgebnisAfterGgk, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        SatzJ = ConvertUtils.DecimalToString(data.JZuschlagFk, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertK = ConvertUtils.DecimalToString(data.KZuschlagFkOnBase, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertL = ConvertUtils.DecimalToString(data.LErgebnisAfterFk, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        SatzM = ConvertUtils.DecimalToString(data.MZuschlagWagnis, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertN = ConvertUtils.DecimalToString(data.NZuschlagWagnisOnBase, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        SatzO = ConvertUtils.DecimalToString(data.OZuschlagGewinn, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertP = ConvertUtils.DecimalToString(data.PZuschlagGewinnOnBase, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        WertQ = ConvertUtils.DecimalToString(data.QErgebnis, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
        SatzR = ConvertUtils.DecimalToString(data.RGesamtzuschlag, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK2Zuschlag);
    }
}
