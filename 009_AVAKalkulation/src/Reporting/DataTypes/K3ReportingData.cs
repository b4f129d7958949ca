/*
 * Converts K3 calculation data into print-ready form: wage lines and working-time lines become
 * string rows, totals are formatted, and descriptive fields and weekly hours are copied across.
 * Prices use the price number format with the K3 price digit count, shares use the quantity format
 * with two digits, and working-time surcharges use the K3 surcharge digit count. The copy
 * constructor takes over every field, sharing the line lists and the additional-data object
 * instead of duplicating them.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

namespace AVAKalkulation.Reporting.DataTypes;

public class K3ReportingData
{    
    public List<K3ReportingLohnLineData> LohnLines;  
    public List<K3ReportingArbeitszeitLineData> ArbeitszeitLines;  

    public string TotalAnteil
    {
        get;
        set;
    }
    public string TotalGewichtWert
    {
        get;
        set;
    }

    public K3ReportingAdditionalData KeValues;

    public string BmBezeichnung;
    public string KvBezeichnung;
    public DateTime KvDatum;

    public decimal KvArbeitszeit;
    public decimal KalkulierteArbeitszeit;

    /// <summary>
    /// InitLines builds the lines first, then the totals and the additional data are filled in.
    /// KvArbeitszeit and KalkulierteArbeitszeit stay unformatted decimals, unlike the other values.
    /// </summary>
    public K3ReportingData(K3Data container, DruckParams dp)
    {       
        InitLines(container, dp);

        TotalAnteil = ConvertUtils.DecimalToString(container.LohnCol.TotalAnteil, dp.NfpMengen, 2);
        TotalGewichtWert = ConvertUtils.DecimalToString(container.L3BGewichtetesEntgelt, dp.NfpPreise, LanbeVio.KalkGlobals.DigitsK3Preis);

        KeValues = new K3ReportingAdditionalData(container, dp);

        BmBezeichnung = container.BmBezeichnung;
        KvBezeichnung = container.KvBezeichnung;
        KvDatum = container.KvDatum.ToDateTime();

        KvArbeitszeit = container.ArbeitszeitCol.WochenarbeitszeitKv;
        KalkulierteArbeitszeit = container.ArbeitszeitCol.WochenarbeitszeitSumme;
    }

    /// <summary>
    /// Reference copy: LohnLines, ArbeitszeitLines and KeValues point at the same objects as the
    /// source.
    /// </summary>
    public K3ReportingData(K3ReportingData reportingData)
    {
        LohnLines = reportingData.LohnLines;
        ArbeitszeitLines = reportingData.ArbeitszeitLines;
        TotalAnteil = reportingData.TotalAnteil;
        TotalGewichtWert = reportingData.TotalGewichtWert;

        KeValues = reportingData.KeValues;

        BmBezeichnung = reportingData.BmBezeichnung;
        KvBezeichnung = reportingData.KvBezeichnung;
        KvDatum = reportingData.KvDatum;

        KvArbeitszeit = reportingData.KvArbeitszeit;
        KalkulierteArbeitszeit = reportingData.KalkulierteArbeitszeit;
    }

    /// <summary>
    /// Keeps each collection's enumeration order. Both lists are recreated, so calling this again
    /// replaces the rows instead of appending to them.
    /// </summary>
    private void InitLines(K3Data container, DruckParams dp)
    {
        LohnLines = new List<K3ReportingLohnLineData>();
        foreach (K3LohnLine row in container.LohnCol)
        {
            LohnLines.Add(new K3ReportingLohnLineData(row, dp));

        }

        ArbeitszeitLines = new List<K3ReportingArbeitszeitLineData>();
        foreach (K3ArbeitszeitLine row in container.ArbeitszeitCol)
        {
            ArbeitszeitLines.Add(new K3ReportingArbeitszeitLineData(row, dp));

        }
    }
}

/// <summary>
/// One wage-group row: KvEntgelt and GewichtWert are formatted as prices, Anteil as a quantity with
/// two decimals, and Gruppe and Bezeichnung are passed through.
/// </summary>
public class K3ReportingLohnLineData
{
    public K3ReportingLohnLineData(K3LohnLine lohnLine, DruckParams dp)
    {
        Gruppe = lohnLine.Gruppe;
        Bezeichnung = lohnLine.Bezeichnung;
        KvEntgelt = ConvertUtils.DecimalToString(lohnLine.KvEntgelt, dp.NfpPreise, LanbeVio.KalkGlobals.DigitsK3Preis);
        Anteil = ConvertUtils.DecimalToString(lohnLine.Anteil, dp.NfpMengen, 2);
        GewichtWert = ConvertUtils.DecimalToString(lohnLine.GewichtWert, dp.NfpPreise, LanbeVio.KalkGlobals.DigitsK3Preis);
    }

    public string Gruppe
    {
        get;
        set;
    }

    public string Bezeichnung
    {
        get; 
        set;
    }

    public string KvEntgelt
    {
        get;
        set;
    }

    public string Einheit
    {
        get;
        set;
    }

    public string Anteil
    {
        get;
        set;
    }

    public string GewichtWert
    {
        get; 
        set;
    }
}

public class K3ReportingArbeitszeitLineData
{
    public string Nr;
    public string Bezeichnung;
    public string Zuschlag;
    public string Stunden;

    /// <summary>
    /// Hours are always shown with one decimal, while the surcharge follows the K3 surcharge digit
    /// count; Nr is converted to text.
    /// </summary>
    public K3ReportingArbeitszeitLineData(K3ArbeitszeitLine arbeitszeitLine, DruckParams dp)
    {
        Nr = arbeitszeitLine.Nr.ToString();
        Bezeichnung = arbeitszeitLine.Bezeichnung;
        Zuschlag = ConvertUtils.DecimalToString(arbeitszeitLine.Zuschlag, dp.NfpMengen, LanbeVio.KalkGlobals.DigitsK3Zuschlag);
        Stunden = ConvertUtils.DecimalToString(arbeitszeitLine.Stunden, dp.NfpMengen, 1);
    }
}
