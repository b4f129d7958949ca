/*
 * Converts the lines of a K4Data into printable rows whose values are all strings, and keeps those
 * rows sorted numerically by line number. Each K4ReportingLineData formats its decimals once:
 * prices use the price format and surcharges use the quantity format. A second constructor makes
 * another report object over the very same row list, so several printed pages work from one set of
 * rows.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.Logics;
using static LanbeVio.KalkGlobals;

namespace AVAKalkulation.Reporting.DataTypes;

public class K4ReportingData
{
    /// <summary>
    /// Neither constructor assigns this, so it stays null until a caller sets it.
    /// </summary>
    public string PageNumber;

    public List<K4ReportingLineData> Lines;

    public K4ReportingData(K4Data k4DataContainer, DruckParams dp)
    {
        InitLines(k4DataContainer.Lines, dp);
    }

    /// <summary>
    /// Constructor which allows to share the lines with other printables.
    /// This means that pagenumbers becomes consistent if multiple pages are printed at once.
    /// </summary>
    public K4ReportingData(K4ReportingData k4ReportingData)
    {
        // Only the list reference is taken, not a copy, so adding, removing or reordering rows
        // through either instance affects both. PageNumber is not carried over and stays separate
        // per instance.
        Lines = k4ReportingData.Lines;
    }

    private void InitLines(K4LineCol lines, DruckParams dp)
    {
        // Rows are first added in the order the source collection enumerates them, and the sort
        // below fixes the final order.
        Lines = new List<K4ReportingLineData>();

        foreach (K4Line k4Line in lines)
        {
            Lines.Add(new K4ReportingLineData(k4Line, dp));
        }

        // Sorting is numeric, so "10" comes after "9", where a string sort would put it between
        // "1" and "2". OrderBy is stable, so rows with equal numbers keep their input order.
        // int.Parse throws if any ZaNr text is not an integer.
        Lines = Lines.OrderBy(o => int.Parse(o.ZaNr)).ToList();
    }
}

public class K4ReportingLineData
{
    /// <summary>
    /// Surcharge values use dp.NfpMengen with DigitsK4Zuschlag, and all other amounts use
    /// dp.NfpPreise with DigitsK4Preis. ZaNr is stored as text and parsed back to int only for
    /// sorting.
    /// </summary>
    public K4ReportingLineData(K4Line k4Line, DruckParams dp)
    {
        ZaNr = k4Line.ZaNr.ToString();
        ZbName = k4Line.ZbName;
        ZcEinheit = k4Line.ZcEinheit;
        ZdPreisAbLieferer = k4Line.ZdPreisAbLieferer.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZeTransportkosten = k4Line.ZeTransportkosten.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZfMaterialkostenFreiBau = k4Line.ZfMaterialkostenFreiBau.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZgZuschlagMaterialgemeinkosten = k4Line.ZgZuschlagMaterialgemeinkosten.DecimalToString( dp.NfpMengen, DigitsK4Zuschlag);
        ZhZuschlagMaterialgemeinkostenOnBase = k4Line.ZhZuschlagMaterialgemeinkostenOnBase.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZiZuschlagLadearbeitManipulation = k4Line.ZiZuschlagLadearbeitManipulation.DecimalToString( dp.NfpMengen, DigitsK4Zuschlag);
        ZjZuschlagLadearbeitManipulationOnBase = k4Line.ZjZuschlagLadearbeitManipulationOnBase.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZkZuschlagNebenmaterial = k4Line.ZkZuschlagNebenmaterial.DecimalToString( dp.NfpMengen, DigitsK4Zuschlag);
        ZlZuschlagNebenmaterialOnBase = k4Line.ZlZuschlagNebenmaterialOnBase.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZmZuschlagVerlust = k4Line.ZmZuschlagVerlust.DecimalToString( dp.NfpMengen, DigitsK4Zuschlag);
        ZnZuschlagVerlustOnBase = k4Line.ZnZuschlagVerlustOnBase.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZoMaterialkosten = k4Line.ZoMaterialkosten.DecimalToString( dp.NfpPreise, DigitsK4Preis);
        ZpZuschlag = k4Line.ZpZuschlag.DecimalToString( dp.NfpMengen, DigitsK4Zuschlag);
        ZqMaterialpreis = k4Line.ZqMaterialpreis.DecimalToString( dp.NfpPreise, DigitsK4Preis);        
    }

    public string ZaNr { get; set; }

    public string ZbName { get; set; }

    public string ZcEinheit { get; set; }

    public string ZdPreisAbLieferer { get; set; }

    public string ZeTransportkosten { get; set; }

    public string ZfMaterialkostenFreiBau { get; set; }

    public string ZgZuschlagMaterialgemeinkosten { get; set; }

    public string ZhZuschlagMaterialgemeinkostenOnBase { get; set; }

    public string ZiZuschlagLadearbeitManipulation { get; set; }

    public string ZjZuschlagLadearbeitManipulationOnBase { get; set; }

    public string ZkZuschlagNebenmaterial { get; set; }

    public string ZlZuschlagNebenmaterialOnBase { get; set; }

    public string ZmZuschlagVerlust { get; set; }

    public string ZnZuschlagVerlustOnBase { get; set; }

    public string ZoMaterialkosten { get; set; }

    public string ZpZuschlag { get; set; }

    public string ZqMaterialpreis { get; set; }
}
