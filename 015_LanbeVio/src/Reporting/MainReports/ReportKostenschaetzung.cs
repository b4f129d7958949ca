/*
 * Builds the cost-estimate report. Its page header shows the price table name and, on the right,
 * the price index and price base date. Each position line gets a right-aligned multi-column cost
 * subreport and quantity subreports. Group footers and the report footer hold summary subreports.
 * Every BeforePrint handler reads the current position id Id and looks it up in the dictionaries
 * of _data to decide whether to print and with what data. The footer handlers move Id to the
 * parent position through SwitchToParentId. GenerateReport builds the document before it runs the
 * table-of-contents step and finalization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

public class ReportKostenschaetzung : ReportPositionsBase
{
    private readonly PositionReportDataKosten _data;
    private readonly LayoutParamsPositionKosten _layout;

    public ReportKostenschaetzung(PositionReportDataKosten kosData)
        : base(kosData)
    {
        _data = kosData;
        _layout = (LayoutParamsPositionKosten)Layout;
    }

    public override ReportSingle Generate()
    {
        // The copy is built on the same data object, so both reports share it.
        return new ReportKostenschaetzung(_data);
    }

    protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
    {
        // The keyword column takes the width left over, e.g. 1900 - (200 + 1000) = 700 for a
        // workspace of 1900, a pos number of 200 and cost columns of 1000.
        InitTableHeaderCell(
            headerRow,
            _layout.WorkspaceWidth - (_layout.LengthFullPosNumber + _layout.KostenschaetzungContentLayout.WorkspaceWidth),
            Resource.GetString("ColHeader_Stichwort", PrintResourceLanguage.First),
            TextAlignment.MiddleLeft);

        // Adds one right-aligned header cell per cost header, each as wide as a cost column plus
        // the spacing between columns.
        foreach (var header in _data.KostenHeaderData)
        {
            int width = _layout.KostenschaetzungContentLayout.ColumnWidth +
                        _layout.KostenschaetzungContentLayout.SpacingBetweenColumns;
            InitTableHeaderCell(headerRow, width, header, TextAlignment.MiddleRight);
        }
    }

    protected override void InitHeader(GroupHeaderBand groupHeader)
    {
        var yPos = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;

        // Picks the heading text by whether a price table name is set; the name is appended either
        // way, as an empty string when none is set.
        var preisTableName = !string.IsNullOrEmpty(_data.PreisTableName)
            ? Resource.GetString("Heading_Preistabelle", PrintResourceLanguage.First)
            : Resource.GetString("Heading_NoPreistabelle", PrintResourceLanguage.First);

        var headerTxt = $"{Resource.GetString("Title_Kostenschaetzung", PrintResourceLanguage.First)} - {preisTableName}: {_data.PreisTableName}";
        // The title is shortened by LengthPreisInfo so the price info labels fit to its right,
        // starting at lengthHeaderTxt.
        int lengthHeaderTxt = _layout.WorkspaceWidth - _layout.LengthPreisInfo;
        PageHeader.Controls.Add(InitHeaderFooterLabelStatic(headerTxt, new(0, yPos), lengthHeaderTxt));

        // Preisinfo rechts: IndexID + Datum
        CurrentYPosition = (2 * _layout.HeightStandardLine) + (3 * _layout.SpacingY);
        if (!_layout.HidePreisIndex)
        {
            PageHeader.Controls.Add(InitHeaderFooterLabelDynamic("PreisIndex",
                new(lengthHeaderTxt, CurrentYPosition), _layout.LengthPreisInfo));
            CurrentYPosition += _layout.HeightStandardLine;
        }

        if (_layout.PrintPreisbasisDate)
        {
            PageHeader.Controls.Add(InitHeaderFooterLabelDynamic("Preisbasis",
                new(lengthHeaderTxt, CurrentYPosition), _layout.LengthPreisInfo, TextAlignment.MiddleRight));
        }
    }

    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        sbPosLine.BeforePrint += SubDetailContent_BeforePrint;
        // A position line is kept on one page whenever a protected page-break format other than
        // None is set.
        sbPosLine.KeepTogether = _layout.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;

        var rtbStichwort = GetStichwortLabelFromPosLineSubband(sbPosLine);
        // The keyword text gets the width left after the pos number, the cost columns and the
        // quantity columns.
        rtbStichwort.Width = Layout.WorkspaceWidth - _layout.LengthFullPosNumber - _layout.KostenschaetzungContentLayout.PageWidth -
                             _layout.MengeEinheit.PageWidth;

        // Restarted for every position line. After the cost row it points one standard line plus
        // spacing down, where the extended quantity subreport is placed.
        CurrentYPosition = 0;

        // Created with no data and no bands; KostenPreise_BeforePrint builds its bands and assigns
        // data once the position is known.
        ReportMultiColumnContent rpOneRowM = new(AvaRp, [],
            _layout.KostenschaetzungContentLayout, false, Resource, Ae);

        var srOneRow = AvaReport.InitSubReport(rpOneRowM, sbPosLine.Controls);
        srOneRow.BeforePrint += KostenPreise_BeforePrint;
        srOneRow.Left = Layout.WorkspaceWidth - _layout.KostenschaetzungContentLayout.PageWidth;

        sbPosLine.Controls.Add(srOneRow);

        CurrentYPosition += Layout.HeightStandardLine + Layout.SpacingY;

        List<SubBand> lstSubBands = [];

        //Mengen-Einheiten
        if (_layout.PrintMenge)
        {
            // The quantity columns sit directly to the left of the cost columns.
            int lxMenge = Layout.WorkspaceWidth - _layout.KostenschaetzungContentLayout.WorkspaceWidth - _layout.MengeEinheit.PageWidth;
            ReportMengeEinheit rpMengeEinheit = new(AvaRp, Resource, Ae, _layout.MengeEinheit)
            {
                DataSource = _data.MengeEinheit.Values.ToList()
            };
            rpMengeEinheit.InitializeReport();

            var srMengeEinheit = AvaReport.InitSubReport(rpMengeEinheit, sbPosLine.Controls);
            srMengeEinheit.ParameterBindings.Add(new("PosId", Id));
            srMengeEinheit.Left = lxMenge;
            srMengeEinheit.Top = Layout.SpacingY;

            // Extended
            if (_layout.PrintAkzMengen ||
                _layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
            {
                ReportMengeEinheitOgExt rpMengeEinheitExt = new(AvaRp, Resource, Ae,
                    _layout.MengeEinheit)
                {
                    DataSource = _data.MengeEinheit.Values.ToList()
                };
                rpMengeEinheitExt.InitializeReport();

                var srMengeEinheitExt =
                    AvaReport.InitSubReport(rpMengeEinheitExt, sbPosLine.Controls);
                srMengeEinheitExt.Name = "srMengeExt";
                srMengeEinheitExt.ParameterBindings.Add(new("PosId", Id));
                srMengeEinheitExt.Left = lxMenge;
                srMengeEinheitExt.Top = CurrentYPosition;

                var sbMengeEinheitExt = AvaReport.InitTextSubBand();

                sbMengeEinheitExt.Controls.AddRange([srMengeEinheitExt]);
                lstSubBands.Add(sbMengeEinheitExt);
                sbMengeEinheitExt.BeforePrint += SubExtendedOnBeforePrint;
            }
        }

        return lstSubBands;
    }

    private void SubExtendedOnBeforePrint(object sender, CancelEventArgs e)
    {
        // The extended quantities are skipped for a position with no quantity entry.
        if (!_data.MengeEinheit.ContainsKey((int)Id.Value)) e.Cancel = true;
    }

    private void SubDetailContent_BeforePrint(object sender, CancelEventArgs e)
    {
        // Summary positions always print their line. Other positions need PrintPositionen set and
        // cost data for their id.
        if (_data.Zusammenstellungen.Contains((int)Id.Value))
        {
            return;
        }

        if (!_layout.PrintPositionen || !_data.KostenschaetzungData.ContainsKey((int)Id.Value))
            e.Cancel = true;
    }

    private void KostenPreise_BeforePrint(object sender, CancelEventArgs e)
    {
        int posId = (int)Id.Value;

        // Cost columns print only for positions with cost data and a non-null type ordered above
        // Ulg; any other position cancels the subreport.
        if (_data.KostenschaetzungData.TryGetValue(posId, out var dataToWrite) &&
            _data.PositionsPrint[posId].Typ != null && _data.PositionsPrint[posId].Typ > PosTyp.Ulg)
        {
            var rpOneRowKosten = (ReportMultiColumnContent)((XRSubreport)sender).ReportSource;
            // The bands are built once, on first use, with a column count taken from that
            // position's first data entry. Later positions reuse them, so the first printed
            // position fixes the column count.
            if (rpOneRowKosten.Bands.Count == 0)
            {
                rpOneRowKosten.InitializeReport(_data.KostenschaetzungData[posId][0].Data.Count);
            }

            rpOneRowKosten.AssignDataSource(dataToWrite);
            // The same subreport instance is reused, so Color.Empty resets the gray of a previous
            // optional position.
            rpOneRowKosten.BackColor = _data.PositionsPrint[posId].IsOptional
                ? System.Drawing.Color.LightGray
                : System.Drawing.Color.Empty;
        }
        else
            e.Cancel = true;
    }

    protected override List<SubBand> AddFooterContent(int level)
    {
        List<SubBand> lstReturn =
        [
            AvaReport.InitTextSubBand()
        ];

        // Each group footer level gets exactly one text sub band that holds that level's summary.
        InitZusammenstellungsSubreport(level, lstReturn[0]);

        return lstReturn;
    }

    protected override void AddContentToReportFooter(ReportFooterBand rfb)
    {
        if (_layout.PrintEndSumme)
        {
            var sbEndSum = AvaReport.InitTextSubBand();
            sbEndSum.PageBreak = _layout.PageBreakEndZusammenstellung ? PageBreak.BeforeBand : PageBreak.None;

            // Level 0 makes the factory build the end-summary variant, which shows the summary
            // stored under key -1.
            InitZusammenstellungsSubreport(0, sbEndSum);

            rfb.SubBands.Add(sbEndSum);
        }
    }

    private void InitZusammenstellungsSubreport(int level, Band zusHostBand)
    {
        AvaReport rpZusammenstellungKostenschaetzung = ReportHandler.CreateKostenschaetzungZusammenstellung(
            AvaRp, _data.Structure.MaxLevel, _data, level == 0);
        rpZusammenstellungKostenschaetzung.InitializeReport(level);

        zusHostBand.BeforePrint += ZusHostBandOnBeforePrint;
        zusHostBand.AfterPrint += ZusHostBandOnAfterPrint;

        // Spalten mit Kostenangaben
        XRSubreport srZusammenstellung = AvaReport.InitSubReport(rpZusammenstellungKostenschaetzung, zusHostBand.Controls);
        srZusammenstellung.BeforePrint += ZusammenstellungOnBeforePrint;
    }

    /// <summary>
    /// A band prints for the end summary (Id -1 with a -1 entry) or for a summary position whose
    /// level is enabled in PrintSumLevel. Otherwise the band is cancelled, and Id still moves to
    /// the parent position so the next footer level checks the right id.
    /// </summary>
    private void ZusHostBandOnBeforePrint(object sender, CancelEventArgs e)
    {
        if ((int)Id.Value == -1 && _data.Zusammenstellungen.Contains(-1))
            return;

        if (_data.Zusammenstellungen.Contains((int)Id.Value))
        {
            PositionData posData = _data.PositionsPrint[(int)Id.Value];
            if (_data.Sp.PrintSumLevel[posData.Level])
                return;
        }
        e.Cancel = true;
        SwitchToParentId();

    }

    private void ZusammenstellungOnBeforePrint(object sender, CancelEventArgs e)
    {
        // The end summary is recognised by its report type rather than by Id and always reads the
        // entry under key -1; every other level reads the entry of the current Id.
        bool fpIsEndSumme = ((XRSubreport)sender).ReportSource is ReportZusammenstellungKostenEnd;

        ((ReportZusammenstellungBase)((XRSubreport)sender).ReportSource)
            .InitDataSource(_data.Zusammenstellungen[fpIsEndSumme ? -1 : (int)Id.Value]);
    }

    private void ZusHostBandOnAfterPrint(object sender, System.EventArgs eventArgs)
    {
        // Moves Id up one level after a summary footer has printed, ready for the next outer
        // footer.
        SwitchToParentId();
    }

    public override void GenerateReport()
    {
        InitializeReport();
        CreateDocument();
        // Runs after CreateDocument, with the PrintToc setting passed through to the helper.
        ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);
        FinalizeReport();
    }
}
