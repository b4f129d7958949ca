/*
 * Builds the contract bill of quantities report: a page header with an optional title and
 * price-basis label, a table header with a keyword column, optional quantity/unit cells and a
 * multi-column price heading, and per-position detail lines with price and quantity subreports.
 * Most decisions happen in BeforePrint handlers that read the current position Id and either
 * cancel a band or hand that position's data from _data to a subreport. Group and end summaries
 * are attached as footer sub-bands whose handlers move Id to the parent after each summary.
 * GenerateReport builds and renders the document, then appends the closing text when it goes on
 * its own page, then the table of contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using LanbeVio.Reporting;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.AvaText.Documents;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Reporting.MainReports;

/// <summary>
/// Report for one position data set; the layout is the shared base Layout cast to the contract
/// variant, so both refer to the same object.
/// </summary>
[DesignerCategory("")]
public sealed class ReportAuftragsLv : ReportPositionsBase
{
    /// <summary>
    /// Left edge of the detail subreport being placed, moved leftward from the right margin as the
    /// price and then quantity blocks are laid out.
    /// </summary>
    private int _currentXPosition;

    private readonly LayoutParamsPositionLvAuftrag _layout;
    private readonly PositionReportDataLvAuftrag _data;


    public ReportAuftragsLv(PositionReportDataLvAuftrag lvData)
        : base(lvData)
    {
        _layout = (LayoutParamsPositionLvAuftrag)Layout;
        // Protected page-break formatting is switched off on the shared layout object for every
        // instance of this report.
        _layout.PrintFormatUmbruch = PrintFormatGeschuetzterUmbruch.None;
        _data = lvData;
    }

    public override ReportSingle Generate()
    {
        // Produces a fresh report over the same data object, so data is shared while controls and
        // handlers are not.
        return new ReportAuftragsLv(_data);
    }

    protected override void InitReportFields()
    {
        base.InitReportFields();

        Name = Resource.GetString("Title_AuftragsLeistungsverzeichnis");
    }

    protected override void InitHeader(GroupHeaderBand headerBand)
    {
        // Starts at 0; the title row sits below two standard lines and three spacings.
        CurrentYPosition = 0;

        // TITLE
        int currentYPos = 2 * Layout.HeightStandardLine + 3 * Layout.SpacingY;
        if (_layout.PrintHeadlineAuftragsLv)
        {
            var labelTitle = InitHeaderFooterLabelStatic(Resource.GetString("Title_AuftragsLeistungsverzeichnis"), new Point(0, currentYPos), Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
            PageHeader.Controls.Add(labelTitle);
            currentYPos += Layout.HeightStandardLine;
        }
        if (_layout.PrintPreisbasisDate)
        {
            var labelTitle = InitHeaderFooterLabelDynamic("Preisbasis", new Point(0, currentYPos), Layout.LengthHeader, TextAlignment.MiddleLeft);
            PageHeader.Controls.Add(labelTitle);
        }

        // Without column headings the page header has only the labels above, and the price heading
        // subreport is never created.
        if (!_layout.PrintSpaltenueberschrift)
        {
            return;
        }

        // Preiskolonnen
        var xrSubMultiColHead =
            InitSubReportMultiCol(_layout.PreisMultiColumnHeader, headerBand.Controls);

        ((ReportMultiColumnContent)xrSubMultiColHead.ReportSource).ContentLabelBeforePrint += ReportMultiColOnContentLabelBeforePrint;
        xrSubMultiColHead.BeforePrint += ReportMultiColHeaderOnBeforePrint;
        xrSubMultiColHead.Top = XrTableHeader.Top;
        // Right-aligns the price heading so its right edge meets the workspace edge, above the
        // price columns of the detail lines.
        xrSubMultiColHead.Left = Layout.WorkspaceWidth - _layout.PreisMultiColumnHeader.WorkspaceWidth;
    }

    protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
    {
        // The keyword column takes whatever is left after the price block, the full position
        // number and, if shown, the quantity block; for example 1000 - 300 - 100 - 200 gives 400.
        int nextSize = Layout.WorkspaceWidth - _layout.PreisMultiColumn.WorkspaceWidth - _layout.LengthFullPosNumber - (_layout.PrintMenge ? _layout.MengeEinheit.PageWidth : 0);
        InitTableHeaderCell(headerRow, nextSize, Resource.GetString("ColHeader_Stichwort"), TextAlignment.MiddleLeft);

        if (_layout.PrintMenge)
        {
            // The four quantity cells match the quantity subreport's internal parts: prefix area,
            // right-aligned quantity, spacer and unit.
            InitTableHeaderCell(headerRow, _layout.MengeEinheit.LengthWgr + _layout.MengeEinheit.LengthPrefix, "", TextAlignment.MiddleLeft);
            InitTableHeaderCell(headerRow, _layout.MengeEinheit.LengthMenge, "Menge", TextAlignment.MiddleRight);
            InitTableHeaderCell(headerRow, _layout.MengeEinheit.SpacingMengeEinheit, "", TextAlignment.MiddleLeft);
            InitTableHeaderCell(headerRow, _layout.MengeEinheit.LengthEinheit, "EH", TextAlignment.MiddleLeft);
        }
        if (_layout.PrintPreise)
        {
            InitTableHeaderCell(headerRow, _layout.PreisMultiColumnHeader.WorkspaceWidth, "", TextAlignment.MiddleLeft);
        }

        // Leaves two thirds of a standard line below the header row.
        CurrentYPosition = (int)(_layout.HeightStandardLine * 0.66);
    }

    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        var subBands = new List<SubBand>();

        sbPosLine.BeforePrint += SbPosLineOnBeforePrint;

        CurrentYPosition = 0;
        // Detail layout runs right to left: price block flush right, quantity block directly to
        // its left.
        _currentXPosition = Layout.WorkspaceWidth - _layout.PreisMultiColumn.WorkspaceWidth;

        XRSubreport xrSubMultiCol = null;
        if (_layout.PrintPreise)
        {
            xrSubMultiCol =
                InitSubReportMultiCol(_layout.PreisMultiColumn, sbPosLine.Controls);
            xrSubMultiCol.BeforePrint += SubReportPreisBeforePrint;
            ((ReportMultiColumnContent)xrSubMultiCol.ReportSource).ContentLabelBeforePrint += OnContentLabelBeforePrint;

            xrSubMultiCol.Top = CurrentYPosition;
            xrSubMultiCol.Left = _currentXPosition;
            sbPosLine.Controls.Add(xrSubMultiCol);
        }


        if (_layout.PrintMenge)
        {
            _currentXPosition = Layout.WorkspaceWidth - _layout.PreisMultiColumn.WorkspaceWidth - _layout.MengeEinheit.PageWidth;

            var xrSubMengeEinheit = new ReportMengeEinheit(_data.AvaRp, Resource, Ae, _layout.MengeEinheit);
            xrSubMengeEinheit.DataSource = _data.MengeEinheit.Values.ToList();
            xrSubMengeEinheit.InitializeReport();
            var xrSub = InitSubReport(xrSubMengeEinheit, sbPosLine.Controls);
            // The subreport is filtered by the current position through the PosId parameter bound
            // to Id.
            xrSub.ParameterBindings.Add(new ParameterBinding("PosId", Id));
            xrSub.Left = _currentXPosition;

            // Erweiterte Mengen (eckige) einblenden.
            if (_layout.PrintAkzMengen || _layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
            {
                SubBand subBand = InitTextSubBand();
                var xrSubMengenExt = new ReportMengeEinheitOgExt(_data.AvaRp, Resource, Ae,
                    _layout.MengeEinheit);
                xrSubMengenExt.DataSource = _data.MengeEinheit.Values.ToList();
                xrSubMengenExt.InitializeReport();
                var xrSubEinzelMengeUnder = InitSubReport(xrSubMengenExt, subBand.Controls);
                xrSubEinzelMengeUnder.Name = "srMengeExt";
                xrSubEinzelMengeUnder.ParameterBindings.Add(new ParameterBinding("PosId", Id));
                // Extended quantities start no further left than the end of the position number,
                // so they never cover it.
                var left = Math.Max(_currentXPosition, _layout.LengthFullPosNumber);
                xrSubEinzelMengeUnder.Left = left;
                // Clamped at zero; a zero width hides the subreport instead of giving it a
                // negative size.
                xrSubEinzelMengeUnder.Width = Math.Max(0, Layout.WorkspaceWidth - left);

                if (xrSubEinzelMengeUnder.Width == 0) xrSubEinzelMengeUnder.Visible = false;

                if (xrSubMultiCol != null)
                    subBand.Controls.Add(xrSubMultiCol);
                subBands.Add(subBand);

                subBand.BeforePrint += SubExtendedOnBeforePrint;
            }
        }

        // Empty unless the extended-quantity sub-band was created.
        return subBands;
    }

    private void SbPosLineOnBeforePrint(object sender, CancelEventArgs e)
    {
        // Hides the line for positions whose type sorts at or below UuuUlg when group headlines
        // are not printed.
        if (!_layout.PrintGroupHeadlines && _data.PositionsPrint[(int)Id.Value].Typ <=
            PosTyp.UuuUlg)
        {
            e.Cancel = true;
            return;
        }
    }

    private void SubExtendedOnBeforePrint(object sender, CancelEventArgs e)
    {
        // The extended-quantity band prints only for positions that have an entry in the quantity
        // dictionary.
        if (!_data.MengeEinheit.ContainsKey((int)Id.Value))
        {
            e.Cancel = true;
            return;
        }
    }

    private void OnContentLabelBeforePrint(object sender, CancelEventArgs e)
    {
        var label = sender as XRLabel;
        if (label != null && ((PositionReportDataLv)Data).PositionsPrint[(int)Id.Value].IsOptional)
        {
            // Matches the label in the last price column, first row; with four columns the tag
            // must be "3|0". For optional positions that label shows the optional price text
            // instead.
            if ((string)label.Tag == $"{_layout.PreisMultiColumn.ColCount - 1}|{0}")
            {
                label.Text = _layout.OptionalPreisleiste;
                label.TextAlignment = TextAlignment.BottomRight;
            }
        }
    }

    protected override List<SubBand> AddFooterContent(int level)
    {
        var xrSub = InitTextSubBand();
        InitZusammenstellungsSubreport(level, xrSub);
        // Each group footer level gets one sub-band carrying that level's group summary.
        return [xrSub];
    }



    protected override void AddContentToReportFooter(ReportFooterBand rfb)
    {

        if (_layout.PrintEndSumme)
        {
            var subBand = InitTextSubBand();
            InitZusammenstellungsSubreport(0, subBand);
            // Level 0 selects the end summary.
            subBand.PageBreak = _layout.PageBreakEndZusammenstellung ? PageBreak.AfterBand : PageBreak.None;
            rfb.SubBands.Add(subBand);
        }

        // Closing text goes inline only when its file exists and no page break is wanted; the
        // page-break case is added after rendering in GenerateReport.
        if (_layout.PrintSchlusstext && File.Exists(_data.SchlusstextPath) && !_layout.PrintSchlusstextPageBreak)
        {
            rfb.SubBands.Add(PrintSchlusstext(_data.SchlusstextPath, _layout.FontInfo));
        }
    }

    private void InitZusammenstellungsSubreport(int level, Band band)
    {
        AvaReport xrSubSummary;
        // Level 0 builds the end summary from the tax count, other levels a group summary; both
        // use the structure's maximum depth.
        if (level == 0)
        {
            xrSubSummary = ReportHandler.CreateEndZusammenstellung(AvaRp, _data.Structure.MaxLevel, _data.Taxes.Count,
                true, _layout.Zusammenstellung,
                Resource, Ae);
        }
        else
        {
            xrSubSummary = ReportHandler.CreateGroupZusammenstellung(AvaRp, _data.Structure.MaxLevel, true,
                _layout.Zusammenstellung,
                Resource, Ae);
        }

        xrSubSummary.InitializeReport(level);

        band.BeforePrint += ZusammenstellungBandOnBeforePrint;
        band.AfterPrint += ZusammenstellungBandOnAfterPrint;

        var subreport = InitSubReport(xrSubSummary, band.Controls);
        subreport.BeforePrint += Zusammenstellung_BeforePrint;
    }

    private void ZusammenstellungBandOnAfterPrint(object sender, EventArgs e)
    {
        // Each printed summary band moves Id up to the parent position so the next footer level
        // sees its own group.
        SwitchToParentId();
    }

    private void ZusammenstellungBandOnBeforePrint(object sender, CancelEventArgs e)
    {
        // Id -1 always prints the band, and so does any Id that has summary data.
        if ((int)Id.Value == -1) return;
        if (_data.Zusammenstellungen.Contains((int)Id.Value)) return;
        e.Cancel = true;
        // A skipped band still moves Id to the parent, as the after-print handler does for a
        // printed one.
        SwitchToParentId();
    }

    private void Zusammenstellung_BeforePrint(object sender, CancelEventArgs e)
    {
        var subreport = (XRSubreport)sender;
        // End summaries read the summary stored under key -1; group summaries need an entry for
        // the current Id or are cancelled.
        var endZusammenstellung = ((XRSubreport)sender).ReportSource is ReportZusammenstellungMultiColEnd;
        if (!endZusammenstellung && !_data.Zusammenstellungen.Contains((int)Id.Value))
        {
            e.Cancel = true;
            return;
        }

        ((ReportZusammenstellungBase)subreport.ReportSource).InitDataSource(_data.Zusammenstellungen[endZusammenstellung ? -1 : (int)Id.Value]);
    }

    private void SubReportPreisBeforePrint(object sender, CancelEventArgs e)
    {
        var data = _data.PositionsPrint[(int)Id.Value];
        // The price subreport gets this position's multi-column values only when they exist.
        if (data?.MultiData != null)
        {
            var xrSubMultiCol = sender as XRSubreport;
            if (xrSubMultiCol != null)
            {
                ((ReportMultiColumnContent)xrSubMultiCol.ReportSource).AssignDataSource(data.MultiData);
            }
        }
    }

    private void ReportMultiColHeaderOnBeforePrint(object sender, CancelEventArgs e)
    {
        var xrSubMultiCol = sender as XRSubreport;
        if (xrSubMultiCol != null)
        {
            ((ReportMultiColumnContent)xrSubMultiCol.ReportSource).AssignDataSource(_data.MultiColHeader);
        }
    }

    private XRSubreport InitSubReportMultiCol(LayoutParamsMultiColumn mcLayout, XRControlCollection controls)
    {
        var mcRp = new ReportMultiColumnContent(_data.AvaRp, null, mcLayout, false, Resource, Ae);
        mcRp.InitializeReport();

        // The subreport width follows the column layout, so the callers' left-edge arithmetic
        // matches the rendered width.
        mcRp.Width = mcLayout.WorkspaceWidth;

        return (InitSubReport(mcRp, controls));
    }

    private void ReportMultiColOnContentLabelBeforePrint(object sender, CancelEventArgs printEventArgs)
    {
        var label = sender as XRLabel;
        // Every heading content label has its Tag set to "Header".
        if (label != null)
            label.Tag = "Header";
    }

    public override void GenerateReport()
    {
        InitializeReport();
        CreateDocument();
        if (_layout.PrintSchlusstext && _layout.PrintSchlusstextPageBreak)
        {
            // Appended to the finished document so the closing text starts on its own page.
            AddSchlusstext(RichTextDocumentHandler.PrintOutputTypeToTarget(_data.Ptt));
        }

        ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);
    }
}
