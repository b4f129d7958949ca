/*
 * Holds the print settings for the position Spiegel as public fields, most of them flags, formats
 * and reference choices. The parameterless constructor fills them through InitializeDefaultParams.
 * The copy constructor takes them over from another instance after the base part, and Copy wraps
 * that constructor so callers holding the base type get this type back. IsEqual chains the base
 * comparison with a field-by-field check. BieterSortOrder, StandardFonts and PreisFonts are
 * computed from the fields on each access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.Logics.Calculations;
using DevExpress.XtraCharts;

namespace LanbeVio.Config.Output;

/// <summary>
///     Ausgabeparameter für Positionsspiegel
/// </summary>
[Serializable]
public class DruckParamsPositionSpiegel : DruckParamsPosition
{
    /// <summary>
    /// Header and footer settings, set to a new HeaderFooterInfo by the defaults and compared
    /// through its own IsEqual, so it must not be null when IsEqual runs.
    /// </summary>
    public HeaderFooterInfo HeaderFooter;

    /// <summary>
    /// </summary>
    public PrintFormatObject FPreis;

    /// <summary>
    /// </summary>
    public PrintFormatObject FBestPreis;

    /// <summary>
    /// </summary>
    public PrintFormatObject FMaxPreis;

    /// <summary>
    /// </summary>
    public PrintFormatObject FTitleOverview;

    /// <summary>
    ///     Einzugebende Preisanteile
    /// </summary>
    public bool EnterPreisanteile;

    /// <summary>
    ///     Einzugeneden Einheitspreise
    /// </summary>
    public bool EnterEinheitspreise;

    /// <summary>
    ///     Einzugebende Positionspreise
    /// </summary>
    public bool EnterPositionspreise;

    /// <summary>
    ///     Mittel-, Min und Maxlinien
    /// </summary>
    public bool PrintMittelMinMax;

    /// <summary>
    ///     Einheitspreise ausgeben
    /// </summary>
    public bool PrintEinheitspreis;

    /// <summary>
    ///     Preisanteile als extra Spalte ausgeben
    /// </summary>
    public bool PrintPreisanteileAbsolut;

    /// <summary>
    ///     Preisanteile in Prozent extra ausgeben
    /// </summary>
    public bool PrintPreisanteileRelative;

    /// <summary>
    ///     Ob Positionen einzeln gerechnet werden - Standard ist nein
    /// </summary>
    public bool CalculatePosWise;

    /// <summary>
    ///     Soll der Nachlass auf einzelne Positionsbasis gedruckt werden
    /// </summary>
    public bool PrintPositionNachlass;

    /// <summary>
    ///     Positionsübersicht drucken als Grafik
    /// </summary>
    public bool PrintOverviewGraphic;

    /// <summary>
    ///     Positionsübersicht drucken als Tabelle
    /// </summary>
    public bool PrintOverviewTable;

    /// <summary>
    ///     Nebenangebote einzeln im Spiegeln ausweisen
    /// </summary>
    public bool PrintOverviewAllVarianten;

    /// <summary>
    ///     Varianten/Alternativenstichworte drucken
    /// </summary>
    public bool PrintVariantenNotiz;

    /// <summary>
    ///     Bieternotiz drucken
    /// </summary>
    public bool PrintBieterNotiz;

    /// <summary>
    ///     Angabe der Summen mit Preis inklusive Nachlass drucken (Summenblatt)
    /// </summary>
    public bool PrintSummenblattUseTotalDiscount;

    /// <summary>
    ///     Gruppensummen drucken (nur die von Nebenangeboten - also normale)
    /// </summary>
    public bool PrintGroupSums;

    /// <summary>
    ///     Theoretischen Minpreis mit eigener Linie drucken
    /// </summary>
    public bool PrintTheoreticalMinPreis;

    /// <summary>
    ///     Preis in gabellostil drucken
    /// </summary>
    public bool PrintPositionspreisAbsolut;

    /// <summary>
    ///     Preis als prozentzahl ggf. gesondert drucken
    /// </summary>
    public bool PrintPositionspreisRelative;

    /// <summary>
    ///     Drucke Preisanteile an den Positionspreisen
    /// </summary>
    public bool PrintPositionspreisGraphical;

    /// <summary>
    ///     grafische DArstellungsart für Positionspreise auf Spiegelseite
    /// </summary>
    public bool PrintPositionspreisEventual;

    /// <summary>
    ///     Bezug der Positionspreisprozente
    /// </summary>
    public CalculatedSpiegelPosition.PercentReference PositionspreisPercentReference;

    /// <summary>
    ///     Positionspreisprozentbezug Bieternummer
    /// </summary>
    public int PositionspreisPercentReferenceBieterNumber;

    /// <summary>
    ///     Positionsabweichung gabellos drucken
    /// </summary>
    public bool PrintPositionDeviationAbsolut;

    /// <summary>
    ///     Positionsabweichung (EP) drucken
    /// </summary>
    public bool PrintPositionDeviationAbsolutEp;

    /// <summary>
    ///     Positionsabweichung relativ drucken
    /// </summary>
    public bool PrintPositionDeviationRelative;

    /// <summary>
    ///     Bezugswert für Positionsabweichung
    /// </summary>
    public CalculatedSpiegelPosition.PercentReference DeviationPercentReference;

    /// <summary>
    ///     Bezugsbieter für Positionsabweichung
    /// </summary>
    public int DeviationPercentReferenceBieterNumber;

    /// <summary>
    ///     Kompakter Druck der Spiegeltabelle
    /// </summary>
    public bool CompactLayout;

    /// <summary>
    ///     Sortierung der Bieter mit eigener Sortierung
    /// </summary>
    public bool CustomBieterDisplaySortOrder;

    /// <summary>
    ///     Sortierung der Bieter für eigene Sortierung
    /// </summary>
    public List<int> BieterDisplayCustomSortOrder;

    /// <summary>
    ///     Modus bei Preisanteilen - single best-preis, 2 Preisanteile, dritter Preisanteil
    /// </summary>
    public PreisanteileMode PreisanteilMode;

    /// <summary>
    ///     Vollfärbung des Tabellengraphen bzw. Teilfärbung
    /// </summary>
    public bool GraphPrintWeightedColoring;

    /// <summary>
    ///     Gelb-Farbegrenze
    /// </summary>
    public decimal WeightedColoringYellow;

    /// <summary>
    ///     Rot-Farbegrenze
    /// </summary>
    public decimal WeightedColoringRed;

    /// <summary>
    ///     Sortiere nach Preisen in der Spiegelseite
    /// </summary>
    public bool SortAfterPrices;

    /// <summary>
    ///     Ausgabe des Datums der Preisbasis
    /// </summary>
    public bool PrintPreisbasisDate;

    /// <summary>
    ///     Ausgabe der Summenlinien
    /// </summary>
    public bool PrintSummenblatt;

    /// <summary>
    ///     Edit for min format
    /// </summary>
    public StatLineFormat StatLineSummenblattMinimum;

    /// <summary>
    ///     Edit for mittlwert format
    /// </summary>
    public StatLineFormat StatLineSummenblattMittelwert;

    /// <summary>
    ///     Edit for max format
    /// </summary>
    public StatLineFormat StatLineSummenblattMaximum;

    /// <summary>
    ///     Drucke Angebotssumme
    /// </summary>
    public bool PrintSummenBlattAngebotssumme;

    /// <summary>
    ///     Drucke Nachlass
    /// </summary>
    public bool PrintSummenBlattNachlass;

    /// <summary>
    ///     Drucke Nachlass in Prozent
    /// </summary>
    public bool PrintSummenBlattNachlassProzent;

    /// <summary>
    ///     Drucke Nettosumme
    /// </summary>
    public bool PrintSummenBlattNettosumme;

    /// <summary>
    ///     Drucke Umsatzsteuer
    /// </summary>
    public bool PrintSummenBlattUmsatzsteuer;

    /// <summary>
    ///     Drucke Bruttosumme
    /// </summary>
    public bool PrintSummenBlattBruttosumme;

    /// <summary>
    /// </summary>
    public DruckParamsPositionSpiegel ()
    {
        // The implicit base constructor runs before this line, so InitializeDefaultParams
        // overwrites any base default for the inherited fields it sets again, such as
        // PrintGroupHeadlines or UnderlineWesentliche.
        InitializeDefaultParams ();
    }

    /// <summary>
    /// </summary>
    public DruckParamsPositionSpiegel (DruckParamsPositionSpiegel source)
            : base (source)
    {
        // The base constructor has already taken the inherited part from source; from here on this
        // type's fields are taken over, in the same groups as their declarations.
        HeaderFooter = source.HeaderFooter;

        // The four price and title formats are assigned as they are, without a constructor call,
        // unlike the statistic line formats further down.
        FPreis = source.FPreis;
        FBestPreis = source.FBestPreis;
        FMaxPreis = source.FMaxPreis;
        FTitleOverview = source.FTitleOverview;

        EnterPreisanteile = source.EnterPreisanteile;
        EnterEinheitspreise = source.EnterEinheitspreise;
        EnterPositionspreise = source.EnterPositionspreise;
        PrintMittelMinMax = source.PrintMittelMinMax;
        PrintEinheitspreis = source.PrintEinheitspreis;
        PrintPreisanteileAbsolut = source.PrintPreisanteileAbsolut;
        PrintPreisanteileRelative = source.PrintPreisanteileRelative;
        CalculatePosWise = source.CalculatePosWise;
        PrintPositionNachlass = source.PrintPositionNachlass;
        PrintOverviewGraphic = source.PrintOverviewGraphic;
        PrintOverviewTable = source.PrintOverviewTable;
        PrintOverviewAllVarianten = source.PrintOverviewAllVarianten;
        PrintVariantenNotiz = source.PrintVariantenNotiz;
        PrintBieterNotiz = source.PrintBieterNotiz;
        PrintSummenblattUseTotalDiscount = source.PrintSummenblattUseTotalDiscount;
        PrintGroupSums = source.PrintGroupSums;
        PrintTheoreticalMinPreis = source.PrintTheoreticalMinPreis;

        PrintPositionspreisAbsolut = source.PrintPositionspreisAbsolut;
        PrintPositionspreisRelative = source.PrintPositionspreisRelative;
        PrintPositionspreisGraphical = source.PrintPositionspreisGraphical;
        PrintPositionspreisEventual = source.PrintPositionspreisEventual;
        // The percent reference and its bieter number are taken over together, and IsEqual
        // compares both.
        PositionspreisPercentReference = source.PositionspreisPercentReference;
        PositionspreisPercentReferenceBieterNumber = source.PositionspreisPercentReferenceBieterNumber;

        // The deviation settings follow the same pattern as the position price settings above,
        // reference and bieter number included.
        PrintPositionDeviationAbsolut = source.PrintPositionDeviationAbsolut;
        PrintPositionDeviationAbsolutEp = source.PrintPositionDeviationAbsolutEp;
        PrintPositionDeviationRelative = source.PrintPositionDeviationRelative;
        DeviationPercentReference = source.DeviationPercentReference;
        DeviationPercentReferenceBieterNumber = source.DeviationPercentReferenceBieterNumber;
        CompactLayout = source.CompactLayout;

        CustomBieterDisplaySortOrder = source.CustomBieterDisplaySortOrder;
        // ToList builds a new list, so adding to or reordering the copy's sort order leaves the
        // source's list unchanged; source.BieterDisplayCustomSortOrder must not be null, or ToList
        // throws ArgumentNullException.
        BieterDisplayCustomSortOrder = source.BieterDisplayCustomSortOrder.ToList ();

        PreisanteilMode = source.PreisanteilMode;

        GraphPrintWeightedColoring = source.GraphPrintWeightedColoring;
        WeightedColoringYellow = source.WeightedColoringYellow;
        WeightedColoringRed = source.WeightedColoringRed;

        SortAfterPrices = source.SortAfterPrices;
        PrintPreisbasisDate = source.PrintPreisbasisDate;
        PrintSummenblatt = source.PrintSummenblatt;
        // Each statistic line format is built through the StatLineFormat constructor from the
        // source's format rather than assigned.
        StatLineSummenblattMinimum = new StatLineFormat (source.StatLineSummenblattMinimum);
        StatLineSummenblattMittelwert = new StatLineFormat (source.StatLineSummenblattMittelwert);
        StatLineSummenblattMaximum = new StatLineFormat (source.StatLineSummenblattMaximum);
        PrintSummenBlattAngebotssumme = source.PrintSummenBlattAngebotssumme;
        PrintSummenBlattNachlass = source.PrintSummenBlattNachlass;
        PrintSummenBlattNachlassProzent = source.PrintSummenBlattNachlassProzent;
        PrintSummenBlattNettosumme = source.PrintSummenBlattNettosumme;
        PrintSummenBlattUmsatzsteuer = source.PrintSummenBlattUmsatzsteuer;
        PrintSummenBlattBruttosumme = source.PrintSummenBlattBruttosumme;

        // SettingsEndZus is an inherited field that this constructor also sets from the source.
        SettingsEndZus = source.SettingsEndZus;
    }

    /// <summary>
    /// Gives the custom order only while CustomBieterDisplaySortOrder is true and null otherwise;
    /// with the flag false and the list [3, 1, 2] a caller gets null. XmlIgnore keeps this computed
    /// value out of XML, since both fields it reads are stored themselves.
    /// </summary>
    [XmlIgnore]
    public List<int> BieterSortOrder => CustomBieterDisplaySortOrder ? BieterDisplayCustomSortOrder : null;

    /// <summary>
    /// Returns a new instance through the copy constructor; as an override it gives callers that
    /// only hold a DruckParams a full copy of this type.
    /// </summary>
    public override DruckParams Copy ()
    {
        return new DruckParamsPositionSpiegel (this);
    }

    /// <summary>
    /// The collection expression builds a new list on each access, holding the inherited FStandard
    /// first and then FTitleOverview; adding to or removing from the list does not change the
    /// fields.
    /// </summary>
    public List<PrintFormatObject> StandardFonts => [FStandard, FTitleOverview];

    /// <summary>
    /// Same pattern for the price formats: the inherited FMengeEinheit, then FPreis, FMaxPreis and
    /// FBestPreis in this order.
    /// </summary>
    public List<PrintFormatObject> PreisFonts => [FMengeEinheit, FPreis, FMaxPreis, FBestPreis];

    #region Init

    /// <summary>
    /// Sets the defaults for a fresh instance, including some inherited fields; it is private, so
    /// DruckParamsPositionSpiegelSonderauswertung's method of the same name does not replace it,
    /// and both run when that type is built, this one first.
    /// </summary>
    private void InitializeDefaultParams ()
    {
        // The four formats below all use Arial 10 in black and differ only in name and font style:
        // plain for prices, bold underlined for the best price, underlined for the highest price,
        // bold for the overview title.
        HeaderFooter = new HeaderFooterInfo ();

        // Preis
        FPreis = new PrintFormatObject (
            "Preis",
            new Font ("Arial", 10),
            Color.Black,
            10,
            10,
            6,
            3,
            2);

        // Best-Preis
        FBestPreis = new PrintFormatObject (
            "Best-Preis",
            new Font ("Arial", 10, FontStyle.Bold | FontStyle.Underline),
            Color.Black,
            10,
            10,
            6,
            3,
            2);

        // Hoch-Preis
        FMaxPreis = new PrintFormatObject (
            "Höchstpreis",
            new Font ("Arial", 10, FontStyle.Underline),
            Color.Black,
            10,
            10,
            6,
            3,
            2);

        // Übersicht - Titel
        FTitleOverview = new PrintFormatObject (
            "Übersicht - Titel",
            new Font ("Arial", 10, FontStyle.Bold),
            Color.Black,
            10,
            10,
            6,
            3,
            2);

        // Entry of price shares and unit prices is on by default, entry of position prices off.
        EnterPreisanteile = true;
        EnterEinheitspreise = true;
        EnterPositionspreise = false;
        // These three are inherited fields given their Spiegel defaults here.
        PrintGroupHeadlines = false;
        PrintOnlyWesentliche = false;
        UnderlineWesentliche = true;
        PrintMittelMinMax = true;
        PrintEinheitspreis = true;
        PrintPreisanteileAbsolut = false;
        PrintPreisanteileRelative = false;
        CalculatePosWise = false;

        PrintPositionNachlass = false;
        // Both overview forms, graphic and table, are printed by default.
        PrintOverviewGraphic = true;
        PrintOverviewTable = true;
        PrintOverviewAllVarianten = false;
        PrintVariantenNotiz = false;
        PrintBieterNotiz = false;
        // Summenblatt sums with total discount and group sums are on by default; the theoretical
        // minimum price line is off.
        PrintSummenblattUseTotalDiscount = true;
        PrintGroupSums = true;
        PrintTheoreticalMinPreis = false;

        // Position prices default to absolute and graphical output, with the percentage form off.
        PrintPositionspreisAbsolut = true;
        PrintPositionspreisRelative = false;
        PrintPositionspreisGraphical = true;
        PrintPositionspreisEventual = true;
        // Both percent references start at a computed reference, Bestbieter here and Mittelwert
        // below, with their bieter numbers at -1; IsEqual compares reference and number
        // separately.
        PositionspreisPercentReference = CalculatedSpiegelPosition.PercentReference.Bestbieter;
        PositionspreisPercentReferenceBieterNumber = -1;

        // Of the three deviation outputs only the relative one is on by default.
        PrintPositionDeviationAbsolut = false;
        PrintPositionDeviationAbsolutEp = false;
        PrintPositionDeviationRelative = true;

        DeviationPercentReference = CalculatedSpiegelPosition.PercentReference.Mittelwert;
        DeviationPercentReferenceBieterNumber = -1;

        // Compact layout and the custom bieter sort order start switched off.
        CompactLayout = false;
        CustomBieterDisplaySortOrder = false;
        // Starts as an empty list rather than null, so the copy constructor's ToList and IsEqual's
        // ToArray work on a default instance.
        BieterDisplayCustomSortOrder = [];

        // Two price shares are the default mode.
        PreisanteilMode = PreisanteileMode.ZweiPreisanteile;

        GraphPrintWeightedColoring = true;
        // The yellow limit 0.2 is below the red limit 0.5; IsEqual compares both limits even when
        // GraphPrintWeightedColoring is false.
        WeightedColoringYellow = 0.2M;
        WeightedColoringRed = 0.5M;

        PrintPreisbasisDate = true;
        PrintSummenblatt = true;
        // The three Summenblatt statistic lines share the arguments true, 2, true and black, and
        // differ in dash style and label: DashDot for Minimum, Solid for Mittelwert, Dash for
        // Maximum.
        StatLineSummenblattMinimum = new StatLineFormat (true, DashStyle.DashDot, 2, "Minimum", true, Color.Black);
        StatLineSummenblattMittelwert = new StatLineFormat (true, DashStyle.Solid, 2, "Mittelwert", true, Color.Black);
        StatLineSummenblattMaximum = new StatLineFormat (true, DashStyle.Dash, 2, "Maximum", true, Color.Black);
        // Every Summenblatt amount line is on by default except Umsatzsteuer.
        PrintSummenBlattAngebotssumme = true;
        PrintSummenBlattNachlass = true;
        PrintSummenBlattNachlassProzent = true;
        PrintSummenBlattNettosumme = true;
        PrintSummenBlattUmsatzsteuer = false;
        PrintSummenBlattBruttosumme = true;
    }

    #endregion

    #region Vergleich

    /// <summary>
    /// Takes this derived type, so it is an overload next to the base IsEqual, not an override; a
    /// call through a variable of a base type reaches only the base comparison.
    /// </summary>
    public bool IsEqual (DruckParamsPositionSpiegel dp)
    {
        // The && chain stops at the first difference, starting with the base part. Nested objects
        // use their own IsEqual and are read from this instance first, so a null HeaderFooter,
        // format or statistic line here throws. The custom sort order is compared element by
        // element in order, even when CustomBieterDisplaySortOrder is false: [1, 2] against [2, 1]
        // is unequal.
        return base.IsEqual (dp)
               && HeaderFooter.IsEqual (dp.HeaderFooter)
               && FPreis.IsEqual (dp.FPreis)
               && FBestPreis.IsEqual (dp.FBestPreis)
               && FMaxPreis.IsEqual (dp.FMaxPreis)
               && FTitleOverview.IsEqual (dp.FTitleOverview)
               && EnterPreisanteile == dp.EnterPreisanteile
               && EnterEinheitspreise == dp.EnterEinheitspreise
               && EnterPositionspreise == dp.EnterPositionspreise
               && PrintOnlyWesentliche == dp.PrintOnlyWesentliche
               && PrintMittelMinMax == dp.PrintMittelMinMax
               && PrintEinheitspreis == dp.PrintEinheitspreis
               && PrintPreisanteileAbsolut == dp.PrintPreisanteileAbsolut
               && PrintPreisanteileRelative == dp.PrintPreisanteileRelative
               && SortAfterPrices == dp.SortAfterPrices
               && CalculatePosWise == dp.CalculatePosWise
               && PrintPositionNachlass == dp.PrintPositionNachlass
               && PrintOverviewGraphic == dp.PrintOverviewGraphic
               && PrintOverviewTable == dp.PrintOverviewTable
               && PrintOverviewAllVarianten == dp.PrintOverviewAllVarianten
               && PrintVariantenNotiz == dp.PrintVariantenNotiz
               && PrintBieterNotiz == dp.PrintBieterNotiz
               && PrintSummenblattUseTotalDiscount == dp.PrintSummenblattUseTotalDiscount
               && PrintGroupSums == dp.PrintGroupSums
               && PrintTheoreticalMinPreis == dp.PrintTheoreticalMinPreis

               && PrintPositionspreisAbsolut == dp.PrintPositionspreisAbsolut
               && PrintPositionspreisRelative == dp.PrintPositionspreisRelative
               && PrintPositionspreisGraphical == dp.PrintPositionspreisGraphical
               && PrintPositionspreisEventual == dp.PrintPositionspreisEventual
               && PositionspreisPercentReference == dp.PositionspreisPercentReference
               && PositionspreisPercentReferenceBieterNumber == dp.PositionspreisPercentReferenceBieterNumber

               && PrintPositionDeviationAbsolut == dp.PrintPositionDeviationAbsolut
               && PrintPositionDeviationAbsolutEp == dp.PrintPositionDeviationAbsolutEp
               && PrintPositionDeviationRelative == dp.PrintPositionDeviationRelative
               && DeviationPercentReference == dp.DeviationPercentReference
               && DeviationPercentReferenceBieterNumber == dp.DeviationPercentReferenceBieterNumber
               && CompactLayout == dp.CompactLayout

               && CustomBieterDisplaySortOrder == dp.CustomBieterDisplaySortOrder
               && BieterDisplayCustomSortOrder.ToArray ().SequenceEqual (dp.BieterDisplayCustomSortOrder.ToArray ())

               && PreisanteilMode == dp.PreisanteilMode

               && GraphPrintWeightedColoring == dp.GraphPrintWeightedColoring
               && WeightedColoringRed == dp.WeightedColoringRed
               && WeightedColoringYellow == dp.WeightedColoringYellow

               && PrintPreisbasisDate == dp.PrintPreisbasisDate
               && PrintSummenblatt == dp.PrintSummenblatt
               && StatLineSummenblattMinimum.IsEqual (dp.StatLineSummenblattMinimum)
               && StatLineSummenblattMittelwert.IsEqual (dp.StatLineSummenblattMittelwert)
               && StatLineSummenblattMaximum.IsEqual (dp.StatLineSummenblattMaximum)
               && PrintSummenBlattAngebotssumme == dp.PrintSummenBlattAngebotssumme
               && PrintSummenBlattNachlass == dp.PrintSummenBlattNachlass
               && PrintSummenBlattNachlassProzent == dp.PrintSummenBlattNachlassProzent
               && PrintSummenBlattNettosumme == dp.PrintSummenBlattNettosumme
               && PrintSummenBlattUmsatzsteuer == dp.PrintSummenBlattUmsatzsteuer
               && PrintSummenBlattBruttosumme == dp.PrintSummenBlattBruttosumme;
    }

    #endregion
}
