/*
 * Converts the lines of a K6Data into printable rows whose values are all strings, in the order
 * given by the source's sort id. Each K6ReportingLineData formats its decimals once, mostly as
 * pairs of a wage part and an other part plus two totals, using the price or quantity format from
 * the print parameters. A second constructor makes another report object over the same row list,
 * so several printed pages share one set of rows.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using static LanbeVio.KalkGlobals;

namespace AVAKalkulation.Reporting.DataTypes;

public class K6ReportingData
{
    /// <summary>
    /// Neither constructor assigns this, so it is null until set from outside.
    /// </summary>
    public string PageNumber;

    public List<K6ReportingLineData> Lines;

    public K6ReportingData(K6Data k6DataContainer, DruckParams dp)
    {
        InitLines(k6DataContainer.Lines, dp);
    }

    /// <summary>
    /// Constructor which allows to share the lines with other printables.
    /// This means that pagenumbers becomes consistent if multiple pages are printed at once.
    /// </summary>
    public K6ReportingData(K6ReportingData k6ReportingData)
    {
        // Shares the list reference rather than copying it, so changes made through either
        // instance are seen by both. PageNumber is not copied.
        Lines = k6ReportingData.Lines;
    }

    private void InitLines(K6LineCol lines, DruckParams dp)
    {
        // The row order is exactly what GetListBySortId returns, with no re-sort here. Unlike the
        // K4 report, which sorts by ZaNr, the line numbers do not decide the order.
        Lines = [];

        foreach (K6Line k6Line in lines.GetListBySortId())
        {
            Lines.Add(new K6ReportingLineData(k6Line, dp));
        }
    }
}

public class K6ReportingLineData
{
    /// <summary>
    /// Each source field is read once, so the row is a snapshot of the K6Line at construction. The
    /// Lohn and Sonstiges properties split one cost item into its wage part and its other part.
    /// </summary>
    public K6ReportingLineData(K6Line k6Line, DruckParams dp)
    {
        ZaNr = k6Line.ZaNr.ToString();
        ZbBezeichnung  = k6Line.ZbBezeichnung;
        ZcEinheit = k6Line.ZcEinheit;
        // Cost amounts use dp.NfpPreise with DigitsK6Preis, and the Zuschlag values use
        // dp.NfpMengen with DigitsK6Zuschlag.
        ZeAbschreibungUndVerzinsung = k6Line.ZeAv.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZfZuschlagAbschreibungUndVerzinsung = k6Line.ZfZuschlagAv.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZgZuschlagAbschreibungUndVerzinsungOnBase = k6Line.ZgZuschlagAvOnBase.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZhLohnReparaturInstandhaltung = k6Line.ZhRepLohn.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZhSonstigesReparaturInstandhaltung = k6Line.ZhRepSonstiges.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZiLohnZuschlagReparaturInstandhaltung = k6Line.ZiRepZuschlagLohn.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZiSonstigesZuschlagReparaturInstandhaltung = k6Line.ZiRepZuschlagSonstiges.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZjLohnZuschlagReparaturInstandhaltungOnBase = k6Line.ZiRepZuschlagLohnOnBase.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZjSonstigesZuschlagReparaturInstandhaltungOnBase = k6Line.ZiRepZuschlagSonstigesOnBase.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZkLohnAndereKosten = k6Line.ZkAndereKostenLohn.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZkSonstigesAndereKosten = k6Line.ZkAndereKostenSonstiges.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZlLohnGerateKosten = k6Line.ZlGeraeteKostenLohn.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZlSonstigesGerateKosten = k6Line.ZlGeraeteKostenSonstiges.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZmLohnGesamtzuschlag = k6Line.ZmGesamtzuschlagLohn.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZmSonstigesGesamtzuschlag = k6Line.ZmGesamtzuschlagSonstiges.DecimalToString( dp.NfpMengen, DigitsK6Zuschlag);
        ZnLohnGeraetepreis = k6Line.ZnGeraetepreisLohn.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZnSonstigesGeraetepreis = k6Line.ZnGeraetepreisSonstiges.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        // Both totals are read from the source's Gesamt values rather than summed from the two
        // formatted parts, so they show the source's figure as it stands.
        ZnSumme = k6Line.ZnGeraetepreisGesamt.DecimalToString( dp.NfpPreise, DigitsK6Preis);
        ZlSumme = k6Line.ZlGeraeteKostenGesamt.DecimalToString( dp.NfpPreise, DigitsK6Preis);        
    }

    /// <summary>
    /// Holds the line number as text, converted from the source value with ToString.
    /// </summary>
    public string ZaNr { get; set; }

    public string ZbBezeichnung { get; set; }

    public string ZcEinheit { get; set; }

    public string ZeAbschreibungUndVerzinsung { get; set; }

    public string ZfZuschlagAbschreibungUndVerzinsung { get; set; }

    public string ZgZuschlagAbschreibungUndVerzinsungOnBase { get; set; }

    public string ZhLohnReparaturInstandhaltung { get; set; }

    public string ZhSonstigesReparaturInstandhaltung { get; set; }

    public string ZiLohnZuschlagReparaturInstandhaltung { get; set; }

    public string ZiSonstigesZuschlagReparaturInstandhaltung { get; set; }

    public string ZjLohnZuschlagReparaturInstandhaltungOnBase { get; set; }

    public string ZjSonstigesZuschlagReparaturInstandhaltungOnBase { get; set; }

    public string ZkLohnAndereKosten { get; set; }

    public string ZkSonstigesAndereKosten { get; set; }

    public string ZlLohnGerateKosten { get; set; }

    public string ZlSonstigesGerateKosten { get; set; }

    public string ZmLohnGesamtzuschlag { get; set; }

    public string ZmSonstigesGesamtzuschlag { get; set; }

    public string ZnLohnGeraetepreis { get; set; }

    public string ZnSonstigesGeraetepreis { get; set; }

    public string ZnSumme { get; set; }

    public string ZlSumme { get; set; }
}
