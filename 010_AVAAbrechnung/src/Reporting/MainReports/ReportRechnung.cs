/*
 * Builds the printed invoice on top of the shared position report base. The page header holds a
 * three- or four-row invoice head table, and a group header band carries the column headings plus
 * an optional conversion-percentage overview. Each position line gets right-aligned price
 * subreports, and the footer bands carry summary subreports per level plus an end summary. Layout
 * is fixed when the bands are built. Data is bound late, in BeforePrint handlers that look up the
 * current position or summary through Id.Value, so the handlers only work while the report engine
 * walks the data. Suppression likewise happens in these handlers, by cancelling bands and
 * subreports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using static LanbeVio.Reporting.Logics.ReportUtils;
using static LanbeVio.Config.Datatypes.PrintEnums;


namespace AVAAbrechnung.Reporting.MainReports;

/// <summary>
/// Report für die Rechnungsausgabe
/// </summary>

[DesignerCategory("")]
public class ReportRechnung: ReportPositionsBase
{
    #region Konstruktor

    /// <summary>
    /// Constructor für das Rechnungsobjekt inkl. Anbietermerkmal
    /// </summary>
    /// <param name="data">Rechnungsdaten</param>
    /// <param name="layout">Layout-Einstellungen</param>
    public ReportRechnung(PositionReportDataRechnung data, LayoutParamsPositionRechnung layout) : base(data, layout)
    {
        // The fields are assigned before InitializeReport runs, because the overrides below read
        // _layout and _resource.
        iu = data;
        _layout = layout;
        _resource = data.Resource;

        InitializeReport();
    }

    /// <summary>
    /// The invoice with the layout its data built; the caller initializes it.
    /// </summary>
    public ReportRechnung(PositionReportDataRechnung data) : base(data)
    {
        iu = data;
        // Takes the layout the base built from the data. The explicit cast throws
        // InvalidCastException if that layout is not a LayoutParamsPositionRechnung.
        _layout = (LayoutParamsPositionRechnung)Layout;
        _resource = data.Resource;
    }
    #endregion Konstruktor


    #region implementierte Methoden

    /// <summary>
    /// Initialisiert die ReportfelderReport-Objekts (wird inherited)
    /// </summary>
    protected override void InitReportFields()
    {
        base.InitReportFields();
        PrintTextblockHeader.Value = _layout.PrintHeaderTextblock;

        // The report name is the same invoice title that MakeRechnungsHeader prints in the first
        // header cell.
        Name = _resource.GetTitle(iu.Rechnung);
    }


    /// <summary>
    /// Erstellt vor dem Gruppenkopf den Abschnitt mit der Übersicht der Umrechnungsprozente
    /// </summary>
    /// <param name="groupHeader">Gruppenkopf</param>
    protected override void InitGroupHeaderPreSection(GroupHeaderBand groupHeader)
    {
        // The text sub band stacks a title label over the overview subreport. Its BeforePrint
        // handler drops the whole block when the overview is switched off.
        SubBand sbUmrechnungsprozente = InitTextSubBand();
        sbUmrechnungsprozente.BeforePrint += SbUmrechnungsprozenteOnBeforePrint;

        XRLabel labelUmrechnungsprozente = InitStaticLabel(iu.Resource.GetString("Title_Umrechnungsprozente"),
                                                           new Size(_layout.WorkspaceWidth,
                                                                    _layout.HeightStandardLine),
                                                           _layout.FontInfo,
                                                           TextAlignment.MiddleLeft);
        sbUmrechnungsprozente.Controls.Add(labelUmrechnungsprozente);

        // The sections report starts with placeholder section data. Its real sections are assigned
        // and built in SrUmrechnungsprozenteOnBeforePrint each time it prints.
        XRSubreport srUmrechnungsprozente = InitSubReport(new ReportSections(new SectionReportData(iu), true, false),
                                                          sbUmrechnungsprozente.Controls);
        srUmrechnungsprozente.Left = 0;
        // The subreport sits one standard line down so it starts directly below the title label.
        srUmrechnungsprozente.Top = _layout.HeightStandardLine;
        srUmrechnungsprozente.BeforePrint += SrUmrechnungsprozenteOnBeforePrint;

        groupHeader.SubBands.Add(sbUmrechnungsprozente);
    }


    /// <summary>
    /// Unterdrückt die Übersicht der Umrechnungsprozente, wenn sie nicht gedruckt werden soll
    /// </summary>
    private void SbUmrechnungsprozenteOnBeforePrint(object sender, CancelEventArgs e)
    {
        if (!_layout.PrintUmrechnungsprozenteOverview)
        {
            e.Cancel = true;
        }
    }


    /// <summary>
    /// Erstellung des Tabellenkopfes
    /// </summary>
    protected override void InitHeader()
    {
        // The order matters: the base, address and invoice heads fill the page header and advance
        // CurrentYPosition. The reset to 0 then starts the group header band at its own top.
        PrintBaseHeader();
        PrintAdressHeader(iu, Layout.FontInfo);
        MakeRechnungsHeader();

        GroupHeaderBand ghb = InitGroupHeader();
        CurrentYPosition = 0;
        InitHeaderNumbers(ghb);
        if (_layout.PrintSpaltenueberschrift)
        {
            InitHeaderTable(ghb);
        }
        InitHeader(ghb);

        Bands.Add(ghb);
    }

    /// <summary>
    /// Erstellen des Tabellenkopfes ohne Anbieter-Merkmal
    /// </summary>
    /// <param name="headerBand">GroupHeaderbdt</param>
    protected override void InitHeader(GroupHeaderBand headerBand)
    {
        // Without column headings or without positions there is nothing to align, so the price
        // column heading is not built at all.
        if (!_layout.PrintSpaltenueberschrift || !_layout.PrintPositionen)
        {
            return;
        }

        XRControl mcContent = InitSubReportMultiCol(_layout.TitleMengePreisColumnHeader, headerBand.Controls,
                                                    true);
        mcContent.BeforePrint += ReportMultiColHeaderOnBeforePrint;
        mcContent.Top = XrTableHeader.Top;
        // Right-aligns the price heading with one SpacingX gap. Example: workspace 1800, heading
        // width 600, spacing 20 gives Left = 1180.
        mcContent.Left = _layout.WorkspaceWidth -
                         _layout.TitleMengePreisColumnHeader.WorkspaceWidth -
                         _layout.SpacingX;
        mcContent.Height = _layout.HeightPreisLine;
    }




    /// <summary>
    /// Internal: Erzeugung des Tabellenkopfes aus drei Tabellenzeilen
    /// </summary>
    private void MakeRechnungsHeader()
    {
        // Row 1 holds the invoice title, the invoice number, a filler cell and the invoice date.
        // The number and date cells are tagged permanent through InitTableHeaderCell.
        XRTableRow kopfZeile1 = InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow1");
        kopfZeile1.Cells.AddRange([InitTableStaticHeaderCell(kopfZeile1,
                                                             _layout.AbreHeader.LengthH1Title,
                                                             _resource.GetTitle(iu.Rechnung)),
            InitTableHeaderCell(kopfZeile1,
                                _layout.AbreHeader.LengthH1Number,
                                "RnNr",
                                true),
            InitTableStaticHeaderCell(kopfZeile1,
                                      _layout.AbreHeader.LengthH1Fill,
                                      ""),
            InitTableHeaderCell(kopfZeile1,
                                _layout.AbreHeader.LengthH1Date,
                                "Rechnungsdatum",
                                true)]);

        XRTableRow kopfZeile2 = InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow2");
        kopfZeile2.Cells.AddRange([InitTableStaticHeaderCell(kopfZeile2,
                                                             _layout.AbreHeader.LengthH2Caption,
                                                             iu.Resource.GetRechnungsTitleString(iu.Cre.Co.Rr)),
            InitTableStaticHeaderCell(kopfZeile2,
                                      _layout.AbreHeader.LengthH2Fill,
                                      "")]);
        // The price basis cell is added only when the layout gives it a positive width, so a width
        // of 0 leaves row 2 with two cells.
        if (_layout.AbreHeader.LengthH2Number > 0)
        {
            kopfZeile2.Cells.Add(InitTableHeaderCell(kopfZeile2,
                                                     _layout.AbreHeader.LengthH2Number,
                                                     "Preisbasis",
                                                     true));
        }

        XRTable tableKopf = InitTable(new Size(_layout.WorkspaceWidth,
                                               (_layout.HeightStandardLine + _layout.SpacingY) * (2 +
                                                (_layout.AbreHeader.PrintHeaderRow3 ? 1 : 0) +
                                                (_layout.AbreHeader.PrintHeaderRow4 ? 1 : 0))));
        tableKopf.Top = CurrentYPosition;
        tableKopf.Rows.AddRange([kopfZeile1, kopfZeile2]);

        if (_layout.AbreHeader.PrintHeaderRow3)
        {
            XRTableRow kopfZeile3 = InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow3");
            XRTableCell kopfZeile3_1 = InitTableHeaderCell(kopfZeile3,
                                                           _layout.AbreHeader
                                                                  .LengthH3Fill,
                                                           "");
            XRTableCell kopfZeile3_2 = InitTableHeaderCell(kopfZeile3,
                                                           _layout.AbreHeader
                                                                  .LengthH3Number,
                                                           "RNr1",
                                                           true);
            // Overrides the alignment InitTableHeaderCell set, so this number cell aligns
            // top-left.
            kopfZeile3_2.TextAlignment = TextAlignment.TopLeft;

            kopfZeile3.Cells.AddRange([kopfZeile3_1, kopfZeile3_2]);
            tableKopf.Rows.Add(kopfZeile3);

            // The comment goes into row 3 only when there is no row 4; otherwise row 4 carries it,
            // so it is printed once.
            if (_layout.AbreHeader.PrintRechnungskommentar && !_layout.AbreHeader.PrintHeaderRow4)
            {
                XRRichText rticKommentar = InitRichTextBox("Rechnungskommentar",
                                                                   RichTextContent.RtfContent,
                                                                   new Point(0, 0),
                                                                   new Size(_layout.AbreHeader.LengthH3Fill,
                                                                            _layout.HeightStandardLine),
                                                                   _layout.AbreHeader.FontInfoRechnungskommentar,
                                                                   false);
                kopfZeile3_1.Controls.Add(rticKommentar);

                // Row, table and cell are all allowed to grow so a multi-line comment can enlarge
                // the table instead of being clipped.
                kopfZeile3.CanGrow = tableKopf.CanGrow = kopfZeile3_1.CanGrow = true;
            }
        }

        if (_layout.AbreHeader.PrintHeaderRow4)
        {
            XRTableRow kopfZeile4 = InitTableRow(_layout.HeightStandardLine + _layout.SpacingY, "headerRow4");
            XRTableCell kopfZeile4_1 = InitTableHeaderCell(kopfZeile4,
                                                           _layout.AbreHeader
                                                                  .LengthH4Fill,
                                                           "");
            XRTableCell kopfZeile4_2 = InitTableHeaderCell(kopfZeile4,
                                                           _layout.AbreHeader
                                                                  .LengthH4Number,
                                                           "RNr2",
                                                           true);
            kopfZeile4_2.TextAlignment = TextAlignment.TopLeft;

            kopfZeile4.Cells.AddRange([kopfZeile4_1, kopfZeile4_2]);
            tableKopf.Rows.Add(kopfZeile4);

            if (_layout.AbreHeader.PrintRechnungskommentar)
            {
                XRRichText rticKommentar = InitRichTextBox("Rechnungskommentar",
                                                                   RichTextContent.RtfContent,
                                                                   new Point(0, 0),
                                                                   new Size(_layout.AbreHeader.LengthH3Fill,
                                                                            _layout.HeightStandardLine),
                                                                   _layout.AbreHeader.FontInfoRechnungskommentar,
                                                                   false);

                kopfZeile4_1.Controls.Add(rticKommentar);

                kopfZeile4.CanGrow = tableKopf.CanGrow = kopfZeile4_1.CanGrow = true;
            }
        }

        // Closes the table initialisation after all rows and cells have been added.
        tableKopf.EndInit();

        // Advances the running Y by the table's height to place the separator line below it.
        CurrentYPosition += tableKopf.Height;

        PageHeader.Controls.Add(tableKopf);

        // Example: CurrentYPosition 100 before the table, table 240, spacing 10. The line is drawn
        // at 350 and the page header ends at 370.
        CurrentYPosition += _layout.SpacingY;
        PageHeader.Controls.Add(InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth));

        PageHeader.Height = CurrentYPosition + _layout.SpacingY;
        PageHeader.Height += _layout.SpacingY;
    }

    /// <summary>
    /// Initialisierung zusätzlicher Spalten des Rechnungskopfes
    /// </summary>
    /// <param name="headerRow">Kopfzeile für den Titel</param>
    /// <param name="headerRowL2">Kopfzeile für die Nummern</param>
    protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
    {
        /* optionale Spalte Leistungsteil */
        if (_layout.PrintLeistungsteil)
        {
            // The Leistungsteil heading is optional, but its width is always taken off the
            // Stichwort column below.
            InitTableHeaderCell(headerRow, _layout.LengthLeistungsteil, Resource.GetString("ColHeader_Leistungsteil"), alignment: TextAlignment.MiddleLeft);
        }

        /* Stichwort */
        InitTableHeaderCell(headerRow,
                            _layout.WorkspaceWidth - _layout.LengthFullPosNumber - _layout.LengthLeistungsteil,
                            Resource.GetString("ColHeader_Stichwort"),
                            alignment: TextAlignment.MiddleLeft);

        /* Spalte für zweite Sprache */
        if (Layout.PrintSecondLanguage && Layout.PrintSecondLanguageHorizontal)
        {
            // With a horizontal second language, a SpacingX-wide blank cell separates the
            // first-language heading from a second Stichwort heading in the second language.
            InitTableHeaderCell(headerRow, _layout.SpacingX, "", alignment: TextAlignment.MiddleLeft);
            InitTableHeaderCell(headerRow, _layout.LengthStichwort + _layout.SpacingX,
                                Resource.GetString("ColHeader_Stichwort",
                                                   PrintResourceLanguage.Second),
                                alignment: TextAlignment.MiddleLeft);
        }

        /* Einzerückung der Preisspalte rechts */
        InitTableHeaderCell(headerRow, _layout.IndentRight, "");
    }



    /// <summary>
    /// Beforeprint-Event für die Abschnitte der Positionsdaten
    /// </summary>
    /// <remarks>
    /// Unterdrückt Positionsausgabe wenn das Flags gesetzt ist.
    /// </remarks>
    protected override void DetailOnBeforePrint(object sender, CancelEventArgs e)
    {
        // Cancels every detail section when positions are not to be printed, leaving only headers
        // and summaries.
        if (!_layout.PrintPositionen)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Erzeugt den eigentlichen Bereich der Positionsausgaben
    /// </summary>
    /// <param name="sbPosLine"></param>
    /// <returns></returns>
    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        // This override adds no extra sub bands; it only extends the existing position line and
        // returns an empty list.
        List<SubBand> sbNewSubBand = [];
        sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

        CurrentYPosition = 0;
        // In the normal layout the price block starts below the Stichwort line. In the compact
        // layout it shares the line.
        if (!_layout.CompactLayout)
        {
            CurrentYPosition += _layout.HeightStichwortLine;
        }
        /* Rechtsbündige Vertikale Anordnung:
         * x-Position bestimmen = Gesamtbreite - Preis-Breite - Leistungsteil  */
        CurrentXPosition = Layout.WorkspaceWidth - _layout.TitleMengePreisColumn.WorkspaceWidth - _layout.LengthLeistungsteil;

        /* Stichwort verbreitern wenn Compact oder kein Preis*/
        XRLabel? labelStichwort = GetLabel(sbPosLine.Controls, "labelStichwort");

        // Example: workspace 1800, price width 600, Leistungsteil 150 gives CurrentXPosition 1050.
        // With the Leistungsteil printed, its label takes the Stichwort's old left edge, the
        // Stichwort narrows and moves right by 150, and the price moves to 1200.
        if (_layout.PrintLeistungsteil)
        {
            XRLabel xrlLeistungsteil = InitDynamicLabel("Leistungsteil", new Size(_layout.LengthLeistungsteil,
                                                                        _layout.HeightPosLine),
                                                            _layout.FontInfoPosNumber,
                                                            textAlignment: TextAlignment.MiddleLeft);
            sbPosLine.Controls.Add(xrlLeistungsteil);
            // The null-forgiving access relies on the base line containing a control named
            // labelStichwort; without one this throws NullReferenceException.
            xrlLeistungsteil.Left = labelStichwort!.Left;

            // x-Position verschieben
            labelStichwort.Width -= _layout.LengthLeistungsteil;
            labelStichwort.Left += _layout.LengthLeistungsteil;
            CurrentXPosition += _layout.LengthLeistungsteil;
        }

        if (_layout.CompactLayout)
        {
            // In the compact layout the Stichwort stays one line high. In PrintSummeIfNull mode it
            // is also narrowed by one price column width.
            labelStichwort!.CanGrow = false;
            if (_layout.PosPricePrintMode == RechnungPosPricePrintMode.PrintSummeIfNull)
            {
                labelStichwort.Width -= _layout.TitleMengePreisColumn.ColumnWidth;
            }
        }

        XRSubreport mcContent = InitSubReportMultiCol(_layout.TitleMengePreisColumn, sbPosLine.Controls, false);
        mcContent.BeforePrint += SubReportPreisBeforePrint;
        mcContent.Top = CurrentYPosition;
        mcContent.Left = CurrentXPosition;
        sbPosLine.Controls.Add(mcContent);
        sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

        // original value position
        if (_layout.PrintOriginalValues)
        {
            // The original-value prices are stacked directly under the normal price block, at the
            // same X.
            CurrentYPosition = mcContent.Bottom;
            XRSubreport mcOriginal = InitSubReportMultiCol(_layout.TitleMengePreisColumnOriginal,
                                                                 sbPosLine.Controls,
                                                                 false);
            mcOriginal.BeforePrint += SubReportPreisOriginalBeforePrint;
            mcOriginal.Top = CurrentYPosition;
            mcOriginal.Left = CurrentXPosition;
            sbPosLine.Controls.Add(mcOriginal);
        }

        return sbNewSubBand;
    }


    /// <summary>
    /// Spezielles Event für das Gruppieren der Positionen
    /// </summary>
    private void SbPosLineOnBeforePrint(object sender, CancelEventArgs e)
    {
        // Positions are looked up by the current Id. Types ordered at or below PosTyp.UuuUlg are
        // suppressed when group headlines are off.
        if (!_layout.PrintGroupHeadlines && iu.PositionsPrint[(int)Id.Value].Typ <= PosTyp.UuuUlg)
        {
            e.Cancel = true;
        }

        SubBand sbPosLine = (SubBand)sender;

        //compactlayout
        if (iu.PositionsPrint[(int)Id.Value].Typ > PosTyp.UuuUlg)
        {
            // Positions with a type above PosTyp.UuuUlg keep the layout built in AddDetailContent.
            return;
        }

        if (_layout.CompactLayout)
        {
            foreach (object? obj in sbPosLine.Controls)
            {
                if (obj is XRLabel label)
                {
                    // Compact layout: every label on the line spans the full width after the
                    // position number.
                    label.Width = _layout.WorkspaceWidth - _layout.LengthFullPosNumber;
                }
            }
        }
        else
        {
            // Normal layout: every control is moved to the top of the band.
            foreach (object? obj in sbPosLine.Controls)
            {
                (obj as XRControl)!.Top = 0;
            }
        }
    }

    /// <summary>
    /// Erstellung der Subbereich für den ReportFooter
    /// </summary>
    /// <param name="level">Zusammenstellungslevel</param>
    protected override List<SubBand> AddFooterContent(int level)
    {
        // Each footer level gets one text sub band holding a summary subreport for that level.
        SubBand sbZusammenstellung = InitTextSubBand();
        InitZusammenstellungSubReport(level, sbZusammenstellung);

        return [sbZusammenstellung];
    }

    /// <summary>
    /// Erstellung der Subbereich für den ReportFooter
    /// </summary>
    /// <param name="rfb">Das betreffende Band</param>
    protected override void AddContentToReportFooter(ReportFooterBand rfb)
    {
        // Endzusammenstellung
        if (_layout.PrintEndSumme)
        {
            // The end summary is the level-0 summary. A page break follows it only when both the
            // page-break and the end-summary print flags are set.
            SubBand sbZusammenstellungEnd = InitTextSubBand();
            InitZusammenstellungSubReport(0, sbZusammenstellungEnd);
            sbZusammenstellungEnd.PageBreak = _layout.PageBreakEndZusammenstellung && _layout.PrintEndZusammenstellung
                                             ? PageBreak.AfterBand
                                             : PageBreak.None;
            rfb.SubBands.Add(sbZusammenstellungEnd);
        }
    }


    /// <summary>
    /// Erstellung der Zusammenstellungsreportkomponente
    /// </summary>
    /// <param name="level">das betroffene Zusammenstellungslevel</param>
    /// <param name="band">das betroffene band</param>
    private void InitZusammenstellungSubReport(int level, SubBand band)
    {
        // The summary report is created with the structure's maximum level and the summary layout.
        // It is then initialised for the requested level.
        ReportZusammenstellungBase reportZusammenstellung = ReportHandlerExtend.CreateGroupZusammenstellungRechnung(AvaRp,
                                                                    iu.Structure.MaxLevel,
                                                                    _layout.Zusammenstellung,
                                                                    Resource, Ae);

        reportZusammenstellung.InitializeReport(level);
        // The band handlers decide whether the summary prints and keep the Id in step. The
        // subreport handler binds its data.
        band.BeforePrint += ZusammenstellungBandOnBeforePrint;
        band.AfterPrint += ZusammenstellungBandOnAfterPrint;
        InitSubReport(reportZusammenstellung, band.Controls).BeforePrint += Zusammenstellung_BeforePrint;
    }


    private void ZusammenstellungBandOnAfterPrint(object sender, EventArgs e)
    {
        // After a summary band prints, the current Id moves to the parent, so the next summary
        // refers to the enclosing group.
        SwitchToParentId();
    }


    /// <summary>
    /// im Beforeprint wird geprüft ob der entsprechende Report bereite gedruckt wurde, um etwaige Doubletten im 
    /// Overflow zu vermeiden -> SectionX
    /// </summary>
    private void ZusammenstellungBandOnBeforePrint(object sender, CancelEventArgs e)
    {
        // An Id of -1 lets the band print without a lookup. The subreport handler still cancels
        // unless the summaries contain -1.
        if ((int)Id.Value == -1)
        {
            return;
        }

        if (iu.Zusammenstellungen.Contains((int)Id.Value))
        {
            return;
        }
        // Ids with no summary are suppressed. The parent switch is also done here, so the Id moves
        // up a level just as after a printed band.
        e.Cancel = true;

        SwitchToParentId();
    }


    /// <summary>
    /// Datenbindung der Zusammenstellung
    /// </summary>
    private void Zusammenstellung_BeforePrint(object sender, CancelEventArgs e)
    {
        // The lookup is repeated here because the subreport binds its data separately from the
        // band, using the same current Id.
        if (!iu.Zusammenstellungen.Contains((int)Id.Value))
        {
            e.Cancel = true;
            return;
        }

        ((ReportZusammenstellungBase)((XRSubreport)sender).ReportSource).InitDataSource(
            iu.Zusammenstellungen[(int)Id.Value]);
    }

    /// <summary>
    /// Datenbindung der Preisspalte (normal)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SubReportPreisBeforePrint(object sender, CancelEventArgs e)
    {
        // The price block binds only when the position exists, has multi-column data and has a
        // unit. Otherwise the subreport is cancelled and the line shows no prices.
        PositionData? position = iu.PositionsPrint[(int)Id.Value];
        if (position?.MultiData != null)
        {
            if (sender is XRSubreport mcSubReport && position.HasEinheit)
            {
                ((ReportMultiColumnContent)mcSubReport.ReportSource).AssignDataSource(position.MultiData, false);
                return;
            }
        }

        e.Cancel = true;
    }


    /// <summary>
    /// Datenbindung der Preisspalte (original)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SubReportPreisOriginalBeforePrint(object sender, CancelEventArgs e)
    {
        // Same rule as the normal price block, but it binds the original-value data.
        PositionData? position = iu.PositionsPrint[(int)Id.Value];
        if (position?.MultiDataOriginal != null)
        {
            if (sender is XRSubreport mcSubReport && position.HasEinheit)
            {
                ((ReportMultiColumnContent)mcSubReport.ReportSource).AssignDataSource(position.MultiDataOriginal, false);
                return;
            }
        }

        e.Cancel = true;
    }

    /// <summary>
    /// Datnbindung des Preisheaders
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ReportMultiColHeaderOnBeforePrint(object sender, CancelEventArgs e)
    {
        // The header always binds the report-wide column header data and is never cancelled here.
        if (sender is XRSubreport mcSubReport)
        {
            ((ReportMultiColumnContent)mcSubReport.ReportSource).AssignDataSource(iu.MultiColHeader, false);
        }
    }


    /// <summary>
    /// Erstellt einen Subreport der Preiskolonne
    /// </summary>
    /// <param name="mcLayout"></param>
    /// <param name="controls"></param>
    /// <returns></returns>
    private XRSubreport InitSubReportMultiCol(LayoutParamsMultiColumn mcLayout, XRControlCollection controls,
                                              bool header)
    {
        // A new multi-column report is built per call. The header flag switches it between heading
        // and value output.
        var report = new ReportMultiColumnContent(iu.AvaRp,
                                                  null,
                                                  mcLayout,header,
                                                  Resource, Ae);
        report.InitializeReport();

        // The width is taken from the column layout so the subreport matches the positions
        // computed by the callers.
        report.Width = mcLayout.WorkspaceWidth;

        XRSubreport subReport = InitSubReport(report, controls);

        return subReport;
    }

    #endregion implementierte Methoden


    #region private Methoden

    /// <summary>
    /// Internal: Tabellenkopfzelle erzeugen
    /// </summary>
    private XRTableCell InitTableHeaderCell(XRTableRow row,
                                            int length,
                                            string dataBinding,
                                            bool permanent = false,
                                            TextAlignment alignment = TextAlignment.MiddleLeft,
                                            PrintFormatObject? fontInfo = null,
                                            BorderSide borders = BorderSide.None)
    {
        // Builds a content cell and marks it as a header through its Tag. "headerPermanent" marks
        // cells created with permanent = true; all others are tagged "Header".
        XRTableCell cell = InitTableContentCell(row, length, dataBinding, alignment, fontInfo);
        cell.TextAlignment = alignment;
        cell.Borders = borders;
        cell.Tag = permanent
                       ? "headerPermanent"
                       : "Header";

        return cell;
    }


    private void SrUmrechnungsprozenteOnBeforePrint(object sender, CancelEventArgs e)
    {
        // The overview sections are rebuilt on every print. Bands are cleared first so repeated
        // prints do not stack old bands under the new sections.
        var sectionreport = new SectionReportDataUmrechnungsprozente(iu, iu.UmrechnungsprozenteOverview, _layout);

        ReportSections report = (ReportSections)((XRSubreport)sender).ReportSource;
        report.Bands.Clear();
        report.AssignSections(sectionreport);
        report.InitializeReport();

        // Tags the rebuilt sections report with "F" after initialisation.
        report.Tag = "F";
    }

    #endregion private Methoden


    #region Variablen / Konstanten

    /// <summary>
    /// Reportdaten einer Rechnung
    /// </summary>
    PositionReportDataRechnung iu;

    /// <summary>
    /// The layout parameters for the invoice, read by every build step and BeforePrint handler.
    /// </summary>
    readonly LayoutParamsPositionRechnung _layout;

    /// <summary>
    /// The resource that supplies the invoice title for both the report name and the header row 1.
    /// </summary>
    readonly AvaResourceAbre _resource;


    #endregion Variablen / Konstanten
}
