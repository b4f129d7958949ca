/*
 * Builds one printable row of a summary ("Zusammenstellung") list. The row holds a position's
 * label, keyword, tree level, ids, currency, background colour, and the price and discount columns
 * that the report lays out as multi-line cells. Each public constructor takes a different pair of
 * report data and print parameters, and each chains to the protected constructor, which sets the
 * label, keyword, level and Variante. It then fills PreisMulti, NachlassMulti and RowHeaderMulti,
 * either here through AddPreisLines followed by AddNachlassLines, or through static helpers of
 * PositionReportDataSpiegel and PositionReportDataKosten. A listId of -1 marks end-summary rows,
 * and a PosId of -1 marks the grand-total row; these switch the numbering, the colouring and the
 * discount source.
 */
using System.Drawing;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Reporting.DataTypes;

/// <summary>
///     Datentyp für eine Zeile in der Comp-Liste.
///     Generischer Typ für die drei Zusammenstellungsarten.
/// </summary>
public class ZusammenstellungMemberData
{
    /// <summary>
    /// Liste der Meta-Informationen für Multiline-Columns
    /// </summary>
    public readonly List<MultiColumnData> ColumnHeaderMulti;

    /// <summary>
    /// Liste der Zeilen für Multiline-Columns im Header (Diese Multicolumn ist zweizeilig)
    /// </summary>
    public List<string> RowHeaderMulti;
    /// <summary>
    /// Liste mit den Preisen für Multiline-Columns (Mehrere Preisspalten, z.B. bei 2 Preisanteilen)
    /// </summary>
    public List<MultiColumnData> PreisMulti;
    /// <summary>
    /// Liste mit den Nachlässen für Multiline-Columns
    /// </summary>
    public List<MultiColumnData> NachlassMulti;
    /// <summary>
    /// Die LV Id der Liste, in der die Position enthalten ist
    /// </summary>
    public int ListId { get; set; }

    /// <summary>
    /// Die Id der Position
    /// (-1)==(-1) ist true!
    /// (-1)==Position.CONST_DUMMY_POSITION_ID ist auch true, wenn die Position ein Dummyobjekt ist!
    /// </summary>
    public int PosId { get; set; }

    /// <summary>
    /// Die Id der Parent-Position; -1, wenn die Position die Wurzel im Datei-Objektbaum ist
    /// </summary>
    public int ParentPosId { get; set; }

    /// <summary>
    /// Das Level der Position im Baum - höher == tiefer im Baum
    /// </summary>
    public int Level { get; set; }

    /// <summary>
    /// Die Nummer der Position, nach der später sortiert wird (LG == HGOGLGULGUulgUUulgUUUulg)
    /// </summary>
    public string TypeNumber { get; set; }

    /// <summary>
    /// Das Stichwort der Position
    /// </summary>
    public string Stichwort { get; set; }

    /// <summary>
    /// Formatted total price of the row. For tender (Ausschreibung) print parameters it holds a
    /// fill-in line string from PreisleisteCalculation instead of an amount, and that string is
    /// reused for every price and discount cell.
    /// </summary>
    public string Preis { get; set; }

    /// <summary>
    /// Flag, welches bei Kostenschätzungen sagt, dass die Zeile Nachlass hat
    /// -> wird im Kopf des Nachlassbereichs ausgedruckt
    /// </summary>
    public bool PrintNachlass { get; set; }

    /// <summary>
    /// Discount and surcharge lines of the row. Each line's Text becomes an entry of RowHeaderMulti
    /// and its Price feeds the NachlassMulti columns, in the same order.
    /// </summary>
    public NachlassInfo Nachlass { get; set; }

    /// <summary>
    /// Währung des Bereichs, wenn mehrere Währungsbereiche existieren
    /// </summary>
    public string Currency { get; set; }
    public string Variante { get; set; }

    /// <summary>
    /// Die Hintergrundfarbe der Position bzw. der Kostengruppe.
    /// </summary>
    public Color BackColor { get; set; }

    /// <summary>
    /// Sets only the label fields shared by all row kinds; ids, currency, colour and the column
    /// lists stay unset until the calling constructor fills them. cgList must not be null, because
    /// FirstOrDefault is called on it directly.
    /// </summary>
    protected ZusammenstellungMemberData(string typeNumber, string stichwort, int level, List<ICalcGroup> cgList)
    {
        TypeNumber = typeNumber;
        Stichwort = stichwort;
        Level = level;
        // Variante is the Index of the first calc group, or an empty string when the list is empty
        // or that Index is null.
        Variante = cgList.FirstOrDefault()?.Index ?? "";
    }

    /// <summary>
    /// Constructor for LV print parameters. Order parameters (DruckParamsPositionLvAuftrag) get
    /// price-form numbering, which is the end-summary form when listId is -1; all others get
    /// ToTypeNumStringLv. ToTypeNumStringLv is evaluated before GetMergedStichwort, so any keyword
    /// it writes into pos for the grand total is already in place when GetMergedStichwort runs.
    /// </summary>
    public ZusammenstellungMemberData(int listId, PositionData pos, PositionReportData data,
        DruckParamsPositionLv dp) : this(
        dp is DruckParamsPositionLvAuftrag
            ?
            ToTypeNumStringPreisForm(pos, listId == -1)
            :
            ToTypeNumStringLv(pos, data.Resource, dp), Helper.GetMergedStichwort(pos, dp, data.Resource), pos.Level, data.Msp.CalcGroups
        )
    {
        var daDp = dp as DruckParamsPositionLvAuftrag;
        var preisAnteileCount = data.Preisanteile;
        // A single price part is not shown as its own column, and order parameters with
        // PrintPreisanteile off show no part columns at all. Because && binds tighter than ||, the
        // second test is only the order-parameter case. Example: Preisanteile 2 stays 2;
        // Preisanteile 1 becomes 0.
        if (preisAnteileCount == 1 || daDp != null && !daDp.PrintPreisanteile)
        {
            preisAnteileCount = 0;
        }
        ListId = listId;

        PosId = pos.Id;

        ParentPosId = pos.ParentId;

        // Currency text comes from the output currency of the report data, not from the print
        // parameters as in the other constructors.
        Currency = data.GetOutputCurrency().PrintAppearance;

        // The header always has three entries, whatever the number of price parts.
        ColumnHeaderMulti = [
            new(["PA1"]),
            new(["PA2"]),
            new(["Summe"])
        ];

        // Both branches below append to these lists, so they must exist before the branch.
        RowHeaderMulti = new();
        PreisMulti = new();
        NachlassMulti = new();
        Nachlass = new();
        BackColor = Color.Empty;
        // BackColor darf bei echter Angebotserstellung (!Vorkalkulation) auch in den ENDEN gesetzt werden!
        if (listId == -1)
        {
            // Only end-summary rows (listId -1) are coloured; rows of other lists keep
            // Color.Empty.
            BackColor = GetBgColor(pos, dp);
        }

        var dpAus = dp as DruckParamsPositionLvAusschreibung;
        if (dpAus == null)
        {
            // AddPreisLines reads BackColor and AddNachlassLines reads PosId, so both must be set
            // before these calls.
            AddPreisLines(pos, data, dp, preisAnteileCount);
            AddNachlassLines(listId, pos, data, dp, preisAnteileCount);
        }
        else
        {
            // Tender parameters: no amounts are computed; every cell gets the same fill-in line,
            // measured with the price-strip font.
            var font = dpAus.FPreisleiste.Font;
            var stringPreis = PreisleisteCalculation.GetStringLine(dpAus.PositionspreisLeiste, PreisleisteCalculation.GetDotPartLength(font), font);
            Preis = stringPreis;
            // One cell per price part plus one for the total. Example: preisAnteileCount 2 gives 3
            // cells; 0 gives 1.
            for (var i = 0; i < preisAnteileCount + 1; i++)
            {
                PreisMulti.Add(new([Preis]));
            }
            // The discount block is printed when the settings enable it for this group type, or
            // for the grand-total row (PosId -1) when end discounts are enabled.
            PrintNachlass =
                ShouldPrintNachlass(pos.Typ, dpAus) || PosId == -1 && dpAus.SettingsEndZus.PrintEndNachlass;
            // Without a discount block, NachlassMulti, RowHeaderMulti and Nachlass.Lines stay
            // empty.
            if (!PrintNachlass) return;
            // Two header lines follow: the percentage line and the line for the sum after discount
            // or surcharge. Both have no Price, so their cells are filled with the fill-in line
            // instead.
            Nachlass.Lines.Add(new("% " + data.Resource.GetString("Zusammenstellung_Nachlass_Aufschlag", dpAus.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), null));
            Nachlass.Lines.Add(new(data.Resource.GetString("Zusammenstellung_SummeMitNachlass_Aufschlag", dpAus.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First), null, true));
            for (var i = 0; i < preisAnteileCount + 1; i++)
            {
                // Two entries per column, one for each of the two Nachlass lines added above.
                NachlassMulti.Add(new([Preis, Preis]));
            }
            foreach (var nachlassLine in Nachlass.Lines)
            {
                RowHeaderMulti.Add(nachlassLine.Text);
            }
        }
    }

    /// <summary>
    /// Fills PreisMulti for a normal row. It resolves the catalogue position by PosIndex; rows
    /// without an index, such as cost-group or grand-total rows, pass null to GetPreis. It adds one
    /// cell per price part, then possibly an empty cell, then the total. Example with
    /// preisPartCount 2 and order parameters printing parts: PA1, PA2, "", total gives 4 entries.
    /// </summary>
    protected void AddPreisLines(
        PositionData printPos,
        PositionReportData data,
        DruckParamsPosition dp,
        int preisPartCount
    )
    {
        var pos = !string.IsNullOrEmpty(printPos.PosIndex) ? data.Clv.Positions[printPos.PosIndex] : null;

        var preis = data.GetPreis(pos);
        Preis = preis.GetGesamtpreisString(dp, 1);
        for (var i = 0; i < preisPartCount; i++)
        {
            // Price parts are numbered from 1, hence i + 1.
            PreisMulti.Add(new([preis.GetPreisanteilString(i + 1, dp, 1)], false, bgColor: BackColor));
        }

        // Zusatzspalte mit den Gesamtangebotspreisen bei Preisanteilen
        var daDp = dp as DruckParamsPositionLvAuftrag;
        // The extra empty cell is added for order parameters with price parts enabled, and for
        // billing (Abrechnung) parameters with PrintPreisanteile set.
        if (daDp != null && daDp.PrintPreisanteile || dp is DruckParamsPositionAbrechnung { PrintPreisanteile: true })
        {
            // Leerspalte für die Einzelpreise im Schlussblock
            PreisMulti.Add(new(""));
        }
        // The total cell always comes last.
        PreisMulti.Add(new([Preis], false, bgColor: BackColor));

    }

    /// <summary>
    /// Fills the discount block. It decides whether the row shows discounts, builds alternating
    /// discount and subtotal lines, and then turns those lines into part columns, an optional empty
    /// column, a total column and the row headers. It must run after AddPreisLines, because the
    /// total it appends here is what the print lays out after the price cells.
    /// </summary>
    protected void AddNachlassLines(int listId, PositionData printPos, PositionReportData data, DruckParamsPosition dp,
                                    int preisPartCount)
    {
        var pos = !string.IsNullOrEmpty(printPos.PosIndex) ? data.Clv.Positions[printPos.PosIndex] : null;

        var preis = data.GetPreis(pos);
        // Nur anzeigen, wenn Nachlass != 0
        PrintNachlass
            = data.GetNachlassPreis(pos).GetGesamtpreis() != 0;
        // When printing by cost groups, only the grand-total row of the end summary (listId -1, Id
        // -1) keeps a non-zero discount; every other cost-group row hides it.
        if (PrintNachlass)
        {
            if (dp.PrintByKgs)
            {
                // Spezielle Sonderfälle für Kg's -> SummenecK für die Kgs in der ENDEN
                if (listId == -1 && printPos.Id == -1)
                {
                    PrintNachlass = true;
                }
                else
                {
                    PrintNachlass = false;
                }
            }
        }
        if (PrintNachlass)
        {
            // Running sum that starts from the row price and absorbs each discount line. Each
            // relative line's "von" base is therefore the sum before that line. Example: row 1000,
            // a line of -50 prints its text with "von 1000", followed by a subtotal line of 950
            // labelled with the discount wording.
            var summePreis = new PreisClass(preis);
            // The grand-total row uses the overall discounts on the net offer price; other rows
            // use the position's own discounts on its summary sum.
            if (listId == -1 && PosId == -1)
            {
                foreach (var nachlassLine in data.GetNachlass().GetNachlassLines(
                             data.GetZusammenstellung().AngebotspreisNetto, dp.SummarizeNachlass ? NachlassCalcMode.Summarize : NachlassCalcMode.Single,
                             data.PreisanteilNames,
                             data.GetSourceCurrency().Kennzeichen,
                             data.GetCurrencyMultiplier())
                        )
                {
                    // The rounding-correction line gets its localised label and no base suffix.
                    if (nachlassLine.Text == VersionSpecific.Rundungskorrektur)
                    {
                        Nachlass.Lines.Add(
                            new(data.Resource.GetString("Rundungskorrektur",
                                                        PrintResourceLanguage.First),
                                nachlassLine.Price, true));
                    }
                    else
                    {
                        // Absolute discounts print their text alone; relative ones append "von"
                        // and the current running sum.
                        Nachlass.Lines.Add(
                            new(nachlassLine.Text + (!nachlassLine.IsAbsolut ? " " +
                                                        data.Resource.GetString(
                                                            "von",
                                                            PrintResourceLanguage.First) +
                                                        " " +
                                                        summePreis.GetGesamtpreisString(dp) : ""),
                                nachlassLine.Price, true));
                    }
                    summePreis = PreisClass.AddPreis(summePreis, nachlassLine.Price);
                    // After every discount line comes a subtotal line, so Nachlass.Lines
                    // alternates discount line and running sum. The label depends on the sign of
                    // that discount line's own total.
                    Nachlass.Lines.Add(new(GetNachlassSumString(data, dp,
                                                                nachlassLine.Price.Gesamtpreis), summePreis,
                                           true));
                }
            }
            else if (pos != null)
            {
                // Same line building as the grand-total branch, but with the position's own
                // discounts. Rows with no catalogue position that are not the grand total get no
                // lines here.
                foreach (var nachlassLine in data.GetNachlass(pos).GetNachlassLines(
                             data.GetZusammenstellung().GetSum(pos, pos.Typ), dp.SummarizeNachlass ? NachlassCalcMode.Summarize : NachlassCalcMode.Single,
                             data.PreisanteilNames,
                             data.GetSourceCurrency().Kennzeichen,
                             data.GetCurrencyMultiplier())
                        )
                {
                    if (nachlassLine.Text == VersionSpecific.Rundungskorrektur)
                    {
                        Nachlass.Lines.Add(
                            new(data.Resource.GetString("Rundungskorrektur",
                                                        PrintResourceLanguage.First),
                                nachlassLine.Price, true));
                    }
                    else
                    {
                        Nachlass.Lines.Add(
                            new(nachlassLine.Text + (!nachlassLine.IsAbsolut ? " " +
                                                        data.Resource.GetString(
                                                            "von",
                                                            PrintResourceLanguage.First) +
                                                        " " +
                                                        summePreis.GetGesamtpreisString(dp) : ""),
                                nachlassLine.Price, true));
                    }
                    summePreis = PreisClass.AddPreis(summePreis, nachlassLine.Price);
                    Nachlass.Lines.Add(new(GetNachlassSumString(data, dp,
                                                                nachlassLine.Price.Gesamtpreis), summePreis,
                                           true));
                }
            }
            // Preisanteile
            for (var i = 0; i < preisPartCount; i++)
            {
                // One column per price part, with one cell per Nachlass line in line order, so the
                // cells align with RowHeaderMulti.
                var prices = new List<string>();
                foreach (var nachlassLine in Nachlass.Lines)
                {
                    prices.Add(nachlassLine.Price.GetPreisanteilString(i + 1, dp, 1));
                }
                NachlassMulti.Add(new(prices));
            }

            // Endgesamtpreise
            List<string> preisanteilListe = [], gesamtpreisListe = [];
            // The total column gets one cell per line. When part printing is on, a matching empty
            // cell is collected per line, so the empty column has as many rows as the others.
            foreach (var nachlassLine in Nachlass.Lines)
            {
                gesamtpreisListe.Add(nachlassLine.Price.GetGesamtpreisString(dp, 1));
                var daDp = dp as DruckParamsPositionLvAuftrag;
                if (daDp != null && daDp.PrintPreisanteile || dp is DruckParamsPositionAbrechnung { PrintPreisanteile: true })
                {
                    // Leerspalte für die Einzelpreise im Schlussblock
                    preisanteilListe.Add("");
                }
            }
            // The empty column is only added when there were lines and part printing is on,
            // matching the empty price cell from AddPreisLines.
            if (preisanteilListe.Count > 0)
            {
                NachlassMulti.Add(new(preisanteilListe));
            }
            NachlassMulti.Add(new(gesamtpreisListe));
            // Row headers come last and follow the same order as the cells above.
            foreach (var nachlassLine in Nachlass.Lines)
            {
                RowHeaderMulti.Add(nachlassLine.Text);
            }
        }
    }

    /// <summary>
    /// Picks the background colour from the end-summary settings. When printing by cost groups, it
    /// uses the cost group's level: levels 1 to 3 have colours, while other levels or a missing
    /// cost group give Color.Empty. Otherwise it uses the position type: UUlg, UuUlg and UuuUlg map
    /// to the L3, L4 and L5 colours, and any other type gives Color.Empty.
    /// </summary>
    public static Color GetBgColor(PositionData pos, DruckParamsPosition dp)
    {
        if (dp.PrintByKgs)
        {
            if (pos.Kostengruppe == null) return Color.Empty;
            var kg = KostengruppenManager.GetKostengruppe(pos.Kostengruppe);
            switch (kg.Level)
            {
                case 1:
                    return dp.SettingsEndZus.BgColorKg1;
                case 2:
                    return dp.SettingsEndZus.BgColorKg2;
                case 3:
                    return dp.SettingsEndZus.BgColorKg3;
            }
        }
        else
        {
            if (pos.Typ == PosTyp.Hg)
            {
                return dp.SettingsEndZus.BgColorHg;
            }

            if (pos.Typ == PosTyp.Og)
            {
                return dp.SettingsEndZus.BgColorOg;
            }

            if (pos.Typ == PosTyp.Lg)
            {
                return dp.SettingsEndZus.BgColorLg;
            }

            if (pos.Typ == PosTyp.Ulg)
            {
                return dp.SettingsEndZus.BgColorUlg;
            }

            if (pos.Typ == PosTyp.UUlg)
            {
                return dp.SettingsEndZus.BgColorL3;
            }

            if (pos.Typ == PosTyp.UuUlg)
            {
                return dp.SettingsEndZus.BgColorL4;
            }

            if (pos.Typ == PosTyp.UuuUlg)
            {
                return dp.SettingsEndZus.BgColorL5;
            }
        }
        return Color.Empty;
    }


    /// <summary>
    /// Label for a subtotal line. A negative discount amount gives the discount wording; zero or
    /// positive gives the surcharge wording, in the print language chosen by dp.
    /// </summary>
    private static string GetNachlassSumString(PositionReportData data, DruckParamsPosition dp, decimal preis)
    {
        return
            preis < 0
                ? data.Resource.GetString("Zusammenstellung_SummeMitNachlass",
                                    dp.PrintSecondLanguage
                                        ? PrintResourceLanguage.Second
                                        : PrintResourceLanguage.First)
                : data.Resource.GetString("Zusammenstellung_SummeMitAufschlag",
                                          dp.PrintSecondLanguage
                                                ? PrintResourceLanguage.Second
                                                : PrintResourceLanguage.First);
    }

    /// <summary>
    /// Constructor for bidder-comparison (Spiegel) rows. Columns and row headers come from
    /// PositionReportDataSpiegel. NachlassMulti, Nachlass and BackColor are never set here, so the
    /// two references stay null and the colour stays default.
    /// </summary>
    public ZusammenstellungMemberData(int listId, PositionData pos, PositionReportDataSpiegel data, DruckParamsPositionSpiegel dp) : this(
        ToTypeNumStringPreisForm(
            pos, listId == -1), pos.Stichwort, pos.Level, data.Msp.CalcGroups)
    {
        ListId = listId;

        PosId = pos.Id;

        ParentPosId = pos.ParentId;

        Currency = dp.CurrencyPrint;

        // PaCount is 0 for a single price part, the same rule as in the LV constructor.
        var bdPar = new PositionReportDataSpiegel.BieterGroupDataParams
        {
            Cs = data.Cs,
            NachlassExists = false,
            BieterCellSize = data.BieterCellSize,
            PaCount = data.Preisanteile == 1 ? 0 : data.Preisanteile,
            Pd = pos,
            BieterCount = data.BieterCount,
            Offset = data.Offset,
            CurrentVg = data.Msp.CalcGroup
        };
        PreisMulti = PositionReportDataSpiegel.SetBieterGroupData(bdPar, dp, data.Ae);

        // The values passed as NachlassExists and later copied into PrintNachlass are read from
        // bdPar after SetBieterGroupData has returned. The rounding flag is only raised when
        // prices are calculated per position and the current calc group has a rounding error.
        RowHeaderMulti = PositionReportDataSpiegel.SetBieterRowHeaderData(
            data.PositionsPrint, pos, data.Preisanteile, dp,
            data.Resource, bdPar.NachlassExists,
            dp.CalculatePosWise && data.Cs.RoundingErrorExists(data.Msp.CalcGroup));
        PrintNachlass = bdPar.NachlassExists;
    }

    /// <summary>
    /// Constructor for cost-estimate (Kosten) rows. Price cells come from SetKostenschaetzungData
    /// using the colour chosen here, and no discount block is ever printed.
    /// </summary>
    public ZusammenstellungMemberData(int listId, PositionData pos, PositionReportDataKosten data,
                                      DruckParamsPositionLvKosten dp) : this(
        ToTypeNumStringPreisForm(pos, listId == -1), pos.Stichwort, pos.Level, data.Msp.CalcGroups
        )
    {
        ListId = listId;

        PosId = pos.Id;

        ParentPosId = pos.ParentId;

        Currency = dp.CurrencyPrint;

        BackColor = Color.Empty;
        // BackColor darf bei echter Angebotserstellung (!Vorkalkulation) auch in den ENDEN gesetzt werden!
        if (listId == -1)
        {
            BackColor = GetBgColor(pos, dp);
        }

        PreisMulti = PositionReportDataKosten.SetKostenschaetzungData(pos, data, dp, BackColor);
        PrintNachlass = false;
    }

    /// <summary>
    /// Constructor for the special bidder evaluation with relative sums. It always uses end-summary
    /// numbering, and unlike the Spiegel constructor it raises the rounding flag without checking
    /// CalculatePosWise.
    /// </summary>
    public ZusammenstellungMemberData(int listId, PositionData pos, PositionReportDataSpiegelRelativeSummen data,
                                      DruckParamsPositionSpiegelSonderauswertung dp) : this(
        ToTypeNumStringPreisForm(pos, true), pos.Stichwort, pos.Level, data.Msp.CalcGroups)
    {
        ListId = listId;

        PosId = pos.Id;

        ParentPosId = pos.ParentId;

        Currency = dp.CurrencyPrint;

        var bdPar = new PositionReportDataSpiegel.BieterGroupDataParams
        {
            Cs = data.Cs,
            NachlassExists = false,
            BieterCellSize = data.BieterCellSize,
            PaCount = data.Preisanteile == 1 ? 0 : data.Preisanteile,
            Pd = pos,
            BieterCount = data.BieterCount,
            Offset = data.Offset,
            CurrentVg = data.Msp.CalcGroup
        };
        PreisMulti = PositionReportDataSpiegel.SetBieterGroupData(bdPar, dp, data.Ae);

        RowHeaderMulti = PositionReportDataSpiegel.SetBieterRowHeaderData(
            data.PositionsPrint, pos, data.Preisanteile, dp,
            data.Resource, bdPar.NachlassExists, data.Cs.RoundingErrorExists(data.Msp.CalcGroup));
        PrintNachlass = bdPar.NachlassExists;
    }

    /// <summary>
    /// General constructor. Overload resolution by static type chooses it only when no more
    /// specific constructor fits dp. Unlike the LV constructor, it passes data.Preisanteile
    /// unchanged, so a single price part still gets its own column next to the total.
    /// </summary>
    public ZusammenstellungMemberData(int listId, PositionData pos, PositionReportData data,
                                      DruckParamsPosition dp) : this(
        ToTypeNumStringPreisForm(pos, listId == -1), pos.Stichwort, pos.Level, data.Msp.CalcGroups
        )
    {
        ListId = listId;

        PosId = pos.Id;

        ParentPosId = pos.ParentId;

        Currency = dp.CurrencyPrint;

        BackColor = Color.Empty;
        // BackColor darf bei echter Angebotserstellung (!Vorkalkulation) auch in den ENDEN gesetzt werden!
        if (listId == -1)
        {
            BackColor = GetBgColor(pos, dp);
        }

        RowHeaderMulti = new();
        PreisMulti = new();
        NachlassMulti = new();
        Nachlass = new();
        AddPreisLines(pos, data, dp, data.Preisanteile);
        AddNachlassLines(listId, pos, data, dp, data.Preisanteile);
    }

    /// <summary>
    /// True only for tender parameters and only for the Hg, Og, Lg and Ulg types when their
    /// matching flag is set; deeper group levels and all other types give false.
    /// </summary>
    private static bool ShouldPrintNachlass(PosTyp posTyp, DruckParamsPositionLv dp)
    {
        var ldp = dp as DruckParamsPositionLvAusschreibung;
        if (ldp == null) return false;

        if (posTyp == PosTyp.Hg)
        {
            if (ldp.PrintHgNachlass) return true;
        }

        if (posTyp == PosTyp.Og)
        {
            if (ldp.PrintOgNachlass) return true;
        }

        if (posTyp == PosTyp.Lg)
        {
            if (ldp.PrintLgNachlass) return true;
        }

        if (posTyp == PosTyp.Ulg)
        {
            if (ldp.PrintUlgNachlass) return true;
        }

        return false;
    }

    /// <summary>
    /// Label for LV rows. A row without PosIndex and without a cost group is the grand total: it
    /// overwrites pd.Stichwort with the heading in the first language and returns an empty label. A
    /// row without PosIndex but with a cost group gives the cost-group label and code. Otherwise
    /// the label is the type word plus a number. Og, Lg and Ulg are prefixed with the parent
    /// segment when IsParentNotExisting is set; for example, an Lg with Og "02" and Lg "03" becomes
    /// the Lg word plus "02.03". Types not listed keep PrintPosNumber.
    /// </summary>
    private static string ToTypeNumStringLv(PositionData pd, AvaResource resource, DruckParams dp)
    {
        string ret;
        if (String.IsNullOrEmpty(pd.PosIndex))
        {
            if (String.IsNullOrEmpty(pd.Kostengruppe))
            {
                pd.Stichwort = resource.GetString("Heading_Gesamtsumme", PrintResourceLanguage.First);
                return "";
            }
            else return resource.GetString("PosNr_KG",
                                        dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) +
                        " " +
                        pd.Kostengruppe;
        }
        ret = pd.PrintPosNumber;
        if (pd.Typ == PosTyp.Hg)
        {
            ret = resource.GetPosTypeString(PosTyp.Hg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " + pd.Hg;
        }
        else if (pd.Typ == PosTyp.Og)
        {
            ret =
                resource.GetPosTypeString(PosTyp.Og, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " +
                (pd.IsParentNotExisting ? pd.Hg + "." : "") +
                pd.Og;
        }
        else if (pd.Typ == PosTyp.Lg)
        {
            ret =
                resource.GetPosTypeString(PosTyp.Lg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " +
                (pd.IsParentNotExisting ? pd.Og + "." : "") +
                pd.Lg;
        }
        else if (pd.Typ == PosTyp.Ulg)
        {
            ret =
                resource.GetPosTypeString(PosTyp.Ulg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " +
                (pd.IsParentNotExisting ? pd.Lg + "." : "") +
                pd.Ulg;
        }
        else if (pd.Typ == PosTyp.UUlg)
        {
            ret =
                resource.GetPosTypeString(PosTyp.UUlg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " + pd.PrintPosNumber;
        }
        else if (pd.Typ == PosTyp.UuUlg)
        {
            ret =
                resource.GetPosTypeString(PosTyp.UuUlg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " + pd.PrintPosNumber;
        }
        else if (pd.Typ == PosTyp.UuuUlg)
        {
            ret =
                resource.GetPosTypeString(PosTyp.UuuUlg, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First) + " " + pd.PrintPosNumber;
        }
        return ret;
    }

    /// <summary>
    /// Rows without PosIndex are labelled with their cost-group code, which may itself be null or
    /// empty. Other rows use the end-summary number form when endZusammenstellung is true, or the
    /// plain print number otherwise.
    /// </summary>
    public static string ToTypeNumStringPreisForm(PositionData pd, bool endZusammenstellung = true)
    {
        if (String.IsNullOrEmpty(pd.PosIndex))
        {
            return pd.Kostengruppe;
        }
        return endZusammenstellung ? pd.PrintPosNumberZusammenstellung : pd.PrintPosNumber;
    }
}
