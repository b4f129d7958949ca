/*
 * Builds the DevExpress print layout for a list of SiGe positions. A base class supplies the
 * position line, and this class adds columns or extra sub bands and fills them while printing.
 * AddDetailContent places controls in one of two ways: as right-aligned columns in a single line
 * (horizontal layout) or as stacked, labelled sub bands (vertical layout).
 * InitAdditionalTableHeaderCells builds the matching column headers. The BeforePrint handlers run
 * per printed row: they look up the current position in PositionsPrint by Id, cancel bands that
 * have nothing to show, and push that position's lists into the reused subreports. Both the layout
 * building and the header building read the same _layout settings, and layout building also moves
 * the shared _currentXPosition cursor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using static LanbeVio.Reporting.Logics.ReportUtils;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using static Baukoordination.DataTypes.SiGeItem;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using UI = DevExpress.XtraReports.UI;

namespace Baukoordination.Reporting;

public class ReportPositionSiGeMassnahmen : ReportPositionsBase
{
    /// <summary>
    /// The data object handed to the base constructor, kept with its specific type so the handlers
    /// can read PositionsPrint and TableOfContents without casting.
    /// </summary>
    private readonly PositionReportDataSiGePositions _data;
    /// <summary>
    /// The base Layout cast once to the SiGe layout type; every width, font and print switch used
    /// below comes from here.
    /// </summary>
    private readonly LayoutParamsPositionSiGeMassnahmen _layout;
    /// <summary>
    /// The Stichwort label found in the position line; its width, font and bookmark are set again
    /// for every row in LabelStichwort_BeforePrint.
    /// </summary>
    private XRLabel _labelStichwort;
    /// <summary>
    /// Cursor for the left edge of the next control. The horizontal layout moves it leftward from
    /// the right edge, while the vertical layout resets it to IndentLeft for each block.
    /// InitRowHeaderLabel reads it, so its value at the moment of that call matters.
    /// </summary>
    private int _currentXPosition;

    public ReportPositionSiGeMassnahmen(PositionReportDataSiGePositions prd) : base(prd)
    {
        _data = prd;
        // The cast throws InvalidCastException if the base was set up with a layout of another
        // type.
        _layout = (LayoutParamsPositionSiGeMassnahmen)Layout;
    }

    public override ReportSingle Generate()
    {
        // Returns a new report over the same data, so each generated report gets its own controls
        // and event handlers.
        return new ReportPositionSiGeMassnahmen(_data);
    }

    public override void GenerateReport()
    {
        // Layout setup comes first, then document creation; the table of contents and inserted
        // documents follow, each switched by its own layout flag.
        InitializeReport();
        CreateDocument();
        ReportHelper.PrintTableOfContents(this, _data, _layout.PrintToc);
        ReportHelper.InsertDocuments(this, _layout.PrintDocuments, _layout.Documents);
    }

    protected override void InitReportFields()
    {
        base.InitReportFields();

        // The report name depends on the layout's print type.
        Name = _data.Resource.GetSiGeTitle(_layout.PrintType);
    }

    /// <summary>
    /// Adds controls to one position line and returns extra sub bands that are printed with it. The
    /// shared title/Bestimmungen subreport is always added; everything else depends on
    /// HorizontalLayout and the Print and Length switches. A false switch or a zero length simply
    /// leaves that column or band out.
    /// </summary>
    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        List<SubBand> additionalSubBands = new();
        // Can be null when the position line has no Stichwort label, which the check below
        // handles.
        _labelStichwort = GetStichwortLabelFromPosLineSubband(sbPosLine);

        sbPosLine.Tag = "headerReq";

        if (_labelStichwort != null)
        {
            _labelStichwort.Tag = "headerReq";
            _labelStichwort.Width = _layout.LengthStichwort;
            // The width set here is only a default; the handler overrides it for each row
            // depending on content type.
            _labelStichwort.BeforePrint += LabelStichwort_BeforePrint;
        }

        // SharedRow -> Titel + Bestimmungen
        var subrSzBool = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBestimmungen,
            (_layout.WorkspaceWidth - _layout.LengthFullPosNumber) / 2, 0, Layout.SpacingY, Resource, Ae,
            TextAlignment.MiddleLeft), sbPosLine.Controls);
        // Decides per row whether this shared row shows Bauzeiten, Bestimmungen or nothing.
        subrSzBool.BeforePrint += SrTitleInfoOnBeforePrint;
        // Puts the shared row in the right half of the space after the position number. With
        // WorkspaceWidth 1000 and LengthFullPosNumber 200, it is 400 wide and starts at 600,
        // beside a half-width Stichwort label.
        subrSzBool.Left = _layout.LengthFullPosNumber + (_layout.WorkspaceWidth - _layout.LengthFullPosNumber) / 2;
        sbPosLine.Controls.Add(subrSzBool);

        // Horizontal Layout
        if (_layout.HorizontalLayout)
        {
            // Columns are placed right to left, starting at the right edge. Each Length is
            // subtracted even when it is zero, so a hidden column takes no room. Example:
            // WorkspaceWidth 1000, LengthZeitraum 100 and LengthHinweise 150 put Zeitraum at 900
            // and Hinweise at 750.
            _currentXPosition = _layout.WorkspaceWidth - _layout.LengthZeitraum;
            if (_layout.LengthZeitraum > 0)
            {
                // Bauzeiträume
                var subr = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBauzeit,
                    _layout.LengthZeitraum, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                // Filled with the row's BauzeitenShort.
                subr.BeforePrint += SrZeitraumOnBeforePrint;
                subr.Left = _currentXPosition;
            }

            _currentXPosition -= _layout.LengthHinweise;
            if (_layout.LengthHinweise > 0)
            {
                // Hinweise
                var rt = InitRichTextBox("Hinweise", RichTextContent.Rtf, new Point(_currentXPosition, 0), new Size(_layout.LengthHinweise, _layout.HeightStandardLine), _layout.FontInfoHinweise, false);
                rt.Left = _currentXPosition;
                sbPosLine.Controls.Add(rt);
            }

            _currentXPosition -= _layout.LengthBeauftragt;
            // Beauftragt is a single text value, so a label is used here instead of a string-list
            // subreport.
            if (_layout.LengthBeauftragt > 0)
            {
                // Beauftragt
                var lblBeauftragt = InitDynamicLabel("Beauftragt", new Size(_layout.LengthBeauftragt, _layout.HeightStandardLine), _layout.FontInfoBeauftragt, TextAlignment.MiddleLeft);
                sbPosLine.Controls.Add(lblBeauftragt);
                lblBeauftragt.Left = _currentXPosition;
            }

            _currentXPosition -= _layout.LengthUnterlagen;
            if (_layout.LengthUnterlagen > 0)
            {
                // Unterlagen
                var subrUl = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoUnterlagen, _layout.LengthUnterlagen, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                subrUl.BeforePrint += SrUnterlagenOnBeforePrint;
                subrUl.Left = _currentXPosition;
            }

            _currentXPosition -= _layout.LengthLvPos;
            if (_layout.LengthLvPos > 0)
            {
                // LV-Positionen
                var subrLVP = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoLvPositionen, _layout.LengthLvPos, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                subrLVP.BeforePrint += SrPositionenOnBeforePrint;
                subrLVP.Left = _currentXPosition;
            }

            _currentXPosition -= _layout.LengthBestimmungen;
            if (_layout.LengthBestimmungen > 0)
            {
                // Bestimmungen
                var subr = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBestimmungen, _layout.LengthBestimmungen, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                subr.BeforePrint += SrBestimmungenOnBeforePrint;
                subr.Left = _currentXPosition;
            }

            // When PrintBetroffenheitExtraTable is set, these three columns are not created and
            // take no width.
            if (!_layout.PrintBetroffenheitExtraTable)
            {
                // Betroffenheit
                _currentXPosition -= _layout.LengthBetroffenheit;
                if (_layout.LengthBetroffenheit > 0)
                {
                    // Betroffenheit, Firmen and Gewerke each project one field of item.Gewerke in
                    // the same order, so their entries line up across the three columns.
                    var subrBg = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBetrGewerke, _layout.LengthBetroffenheit, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                    subrBg.BeforePrint += SrBetroffenheitOnBeforePrint;
                    subrBg.Left = _currentXPosition;
                }

                // Firmen
                _currentXPosition -= _layout.LengthFirma;
                if (_layout.LengthFirma > 0)
                {
                    var subrFirmen = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoFirmen, _layout.LengthFirma, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                    subrFirmen.BeforePrint += SrFirmenOnBeforePrint;
                    subrFirmen.Left = _currentXPosition;
                }

                // Gewerke
                _currentXPosition -= _layout.LengthGewerke;
                if (_layout.LengthGewerke > 0)
                {
                    var subrGw = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBetrGewerke, _layout.LengthGewerke, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbPosLine.Controls);
                    subrGw.BeforePrint += SrGewerkeOnBeforePrint;
                    subrGw.Left = _currentXPosition;
                }
            }
        }
        else // Vertical Layout
        {
            // Each enabled field becomes its own sub band, with a row header at IndentLeft and
            // content starting LengthRowHeader further right. The cursor is reset before every
            // block, so all blocks share the same indent.
            _currentXPosition = _layout.IndentLeft;
            if (_layout.PrintBestimmungen)
            {
                SubBand sbBestimmungen = InitTextSubBand();
                sbBestimmungen.BeforePrint += SbBestimmungenOnBeforePrint;
                // The header label must be created before the cursor moves, because
                // InitRowHeaderLabel places it at the current _currentXPosition; swapping the
                // lines would push the header onto the content.
                XRLabel lblBestimmungen = InitRowHeaderLabel("Heading_Bestimmungen");
                // The heading text is chosen per row by content type.
                lblBestimmungen.BeforePrint += LabelBestimmungenOnBeforePrint;
                sbBestimmungen.Controls.Add(lblBestimmungen);
                _currentXPosition += _layout.LengthRowHeader;
                var subr = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoBestimmungen, _layout.LengthRowContent, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbBestimmungen.Controls);
                subr.BeforePrint += SrBestimmungenOnBeforePrint;
                subr.Left = _currentXPosition;
                additionalSubBands.Add(sbBestimmungen);
            }

            _currentXPosition = _layout.IndentLeft;
            if (_layout.PrintLvPos)
            {
                SubBand sbLv = InitTextSubBand();
                sbLv.BeforePrint += SbLvPosOnBeforePrint;
                sbLv.Controls.Add(InitRowHeaderLabel("Heading_LvPos"));
                _currentXPosition += _layout.LengthRowHeader;
                var subr = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoLvPositionen, _layout.LengthRowContent, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbLv.Controls);
                subr.BeforePrint += SrPositionenOnBeforePrint;
                subr.Left = _currentXPosition;
                additionalSubBands.Add(sbLv);
            }

            _currentXPosition = _layout.IndentLeft;
            if (_layout.PrintUnterlagen)
            {
                SubBand sbUl = InitTextSubBand();
                sbUl.BeforePrint += SbUnterlagenOnBeforePrint;
                sbUl.Controls.Add(InitRowHeaderLabel("Heading_Unterlagen"));
                _currentXPosition += _layout.LengthRowHeader;
                var subr = InitSubReport(new ReportStringList(AvaRp, _layout.FontInfoUnterlagen, _layout.LengthRowContent, 0, Layout.SpacingY, Resource, Ae, TextAlignment.MiddleLeft), sbUl.Controls);
                subr.BeforePrint += SrUnterlagenOnBeforePrint;
                subr.Left = _currentXPosition;
                additionalSubBands.Add(sbUl);
            }

            _currentXPosition = _layout.IndentLeft;
            if (_layout.PrintBeauftragt)
            {
                SubBand sbBg = InitTextSubBand();
                sbBg.BeforePrint += SbBeauftragtOnBeforePrint;
                sbBg.Controls.Add(InitRowHeaderLabel("Heading_Beauftragt"));
                _currentXPosition += _layout.LengthRowHeader;
                var lblBg = InitDynamicLabel("Beauftragt", new Size(_layout.LengthRowContent, 0), _layout.FontInfoBeauftragt, TextAlignment.MiddleLeft);
                sbBg.Controls.Add(lblBg);
                lblBg.Left = _currentXPosition;
                additionalSubBands.Add(sbBg);
            }

            _currentXPosition = _layout.IndentLeft;
            if (_layout.PrintHinweise)
            {
                SubBand sbHws = InitTextSubBand();
                sbHws.BeforePrint += SbHinweisOnBeforePrint;
                sbHws.Controls.Add(InitRowHeaderLabel("Heading_Hinweise"));
                _currentXPosition += _layout.LengthRowHeader;
                var rtHinweise = InitRichTextBox("Hinweise", RichTextContent.Rtf, new Point(_currentXPosition, 0), new Size(_layout.LengthRowContent, _layout.HeightStandardLine), _layout.FontInfoHinweise, false);
                rtHinweise.Left = _currentXPosition;
                sbHws.Controls.Add(rtHinweise);
                additionalSubBands.Add(sbHws);
            }
        }

        // The Langtext band is added in both layouts and is cancelled for rows without Langtext.
        if (_layout.PrintLangtext)
        {
            SubBand sbLt = InitTextSubBand();
            sbLt.BeforePrint += SbLangtextOnBeforePrint;
            sbLt.Controls.Add(InitRichTextBox("Langtext", RichTextMode.Langtext, _layout.FontInfoLangtext));
            additionalSubBands.Add(sbLt);
        }

        // Section subreport that is rebuilt for every row in SrBtrfOnBeforePrint. CanGrow is off,
        // and the band is kept together on one page.
        if (_layout.LengthTableBetroffenheit > 0)
        {
            SubBand sbBetroffenheit = InitTextSubBand();
            sbBetroffenheit.BeforePrint += SbBetroffenheitOnBeforePrint;

            var subReportSec = InitSubReport(new ReportSections(new SectionReportData(_data), true),
                sbBetroffenheit.Controls);
            subReportSec.Left = _layout.IndentLeft;
            subReportSec.CanGrow = false;
            subReportSec.BeforePrint += SrBtrfOnBeforePrint;
            sbBetroffenheit.KeepTogether = true;

            additionalSubBands.Add(sbBetroffenheit);
        }

        // Same pattern as the Betroffenheit table, but for time frames and without the CanGrow and
        // KeepTogether settings.
        if (_layout.LengthTableZeit > 0)
        {
            SubBand sbZt = InitTextSubBand();
            sbZt.BeforePrint += SbZeitOnBeforePrint;

            var subReportZt = InitSubReport(new ReportSections(new SectionReportData(_data), true), sbZt.Controls);
            subReportZt.Left = _layout.IndentLeft;
            subReportZt.BeforePrint += SrZeitOnBeforePrint;
            additionalSubBands.Add(sbZt);
        }

        return additionalSubBands;
    }

    /// <summary>
    /// Sets the Bestimmungen row heading for each row; Leistung and Gefaehrdung rows get different
    /// headings. If the row is not a PositionDataSiGe, the previous text stays.
    /// </summary>
    private void LabelBestimmungenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || sender is not XRLabel lbl)
        {
            return;
        }

        lbl.Text = item.ContentType switch
        {
            ContentType.Leistung => Resource.GetString("Heading_Firmen"),
            ContentType.Gefaehrdung => Resource.GetString("Heading_Gefahren"),
            _ => Resource.GetString("Heading_Bestimmungen")
        };
    }

    /// <summary>
    /// Cancels the whole Bestimmungen band unless the row is a Massnahme with at least one
    /// Bestimmung. Leistung and Gefaehrdung show their Bestimmungen in the shared row instead.
    /// </summary>
    private void SbBestimmungenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.ContentType != ContentType.Massnahme
            || item.Bestimmungen.Count == 0)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Cancels the band when the row is not a SiGe position or has no LV positions, so a header
    /// with no content below it is never printed; the Unterlagen band follows the same rule.
    /// </summary>
    private void SbLvPosOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.LvPos.Count == 0)
        {
            e.Cancel = true;
        }
    }

    private void SbUnterlagenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.Unterlagen.Count == 0)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Null and empty strings both count as missing, for Beauftragt here and for Hinweise below.
    /// </summary>
    private void SbBeauftragtOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || string.IsNullOrEmpty(item.Beauftragt))
        {
            e.Cancel = true;
        }
    }

    private void SbHinweisOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || string.IsNullOrEmpty(item.Hinweise))
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Creates a static header of width LengthRowHeader at the current cursor, so callers must call
    /// it before advancing _currentXPosition.
    /// </summary>
    private XRLabel InitRowHeaderLabel(string resource)
    {
        var lbl = InitStaticLabel(Resource.GetString(resource), new System.Drawing.Size(_layout.LengthRowHeader, _layout.HeightStandardLine), _layout.FontInfo, TextAlignment.MiddleLeft);
        lbl.Left = _currentXPosition;
        return lbl;
    }

    /// <summary>
    /// Rebuilds the time-table subreport for every row: bands are cleared, new sections are
    /// assigned from a SectionReportDataSiGe in TableTimeFrames mode, and the report is initialized
    /// again. Unlike the string lists, the sections themselves come from the item. A row that is
    /// not a SiGe position returns without cancelling, leaving the previous sections in place.
    /// </summary>
    private void SrZeitOnBeforePrint(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item)
        {
            return;
        }

        var prd = new SectionReportDataSiGe(_data, item, _layout, SectionReportData.Content.TableTimeFrames);
        var srb = (ReportSections)((UI.XRSubreport)sender).ReportSource;
        srb.Bands.Clear();
        srb.AssignSections(prd);

        var rep = (ReportSections)((UI.XRSubreport)sender).ReportSource;
        rep.InitializeReport();
    }

    /// <summary>
    /// Same rebuild as SrZeitOnBeforePrint, but with TableInvolvement content.
    /// </summary>
    private void SrBtrfOnBeforePrint(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item)
        {
            return;
        }

        var prd = new SectionReportDataSiGe(_data, item, _layout, SectionReportData.Content.TableInvolvement);
        var srb = (ReportSections)((UI.XRSubreport)sender).ReportSource;
        srb.Bands.Clear();
        srb.AssignSections(prd);

        var rep = (ReportSections)((UI.XRSubreport)sender).ReportSource;
        rep.InitializeReport();
    }

    /// <summary>
    /// The time band needs a Massnahme, a non-zero LengthTimeTableDate and at least one Zeit. A
    /// zero date width therefore hides the table even when LengthTableZeit is positive.
    /// </summary>
    private void SbZeitOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.ContentType != ContentType.Massnahme
            || _layout.LengthTimeTableDate == 0
            || item.Zeiten.Count == 0)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// The Betroffenheit band needs a Massnahme with at least one Gewerk and a non-zero table
    /// width.
    /// </summary>
    private void SbBetroffenheitOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.ContentType != ContentType.Massnahme
            || _layout.LengthTableBetroffenheit == 0
            || item.Gewerke.Count == 0)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Per-row fill for a string-list subreport: assigns the item's list and font, and calls
    /// InitializeReport only while the list has no bands yet. Bands are thus built on first use,
    /// and later rows only swap the data source. Rows that are not SiGe positions, or subreports
    /// with another source type, are cancelled.
    /// </summary>
    private void SrZeitraumOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.BauzeitenShort, false);
        rsl.AssignFont(_layout.FontInfoBauzeit, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Same fill pattern as the Zeitraum column, using Unterlagen and its font.
    /// </summary>
    private void SrUnterlagenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.Unterlagen, false);
        rsl.AssignFont(_layout.FontInfoUnterlagen, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Same fill pattern, using the LV positions.
    /// </summary>
    private void SrPositionenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.LvPos, false);
        rsl.AssignFont(_layout.FontInfoLvPositionen, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Cancels the shared row for a Gefaehrdung without Bestimmungen and for a Massnahme without
    /// Bauzeiten; a null BauzeitenShort counts as empty.
    /// </summary>
    private void SrTitleInfoOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((item.Bestimmungen.Count == 0
                 && (item.ContentType == ContentType.Gefaehrdung || item.ContentType == ContentType.Gefaehrdung))
                || ((item.BauzeitenShort?.Count ?? 0) == 0 && item.ContentType == ContentType.Massnahme)))
        {
            e.Cancel = true;
            return;
        }

        // In horizontal layout the row is skipped for a Massnahme, because its Bauzeiten are printed
        // in the Zeitraum column. Leistung and Gefaehrdung show their Bestimmungen in this shared
        // row.
        if (item.ContentType == ContentType.Massnahme && _layout.HorizontalLayout)
        {
            e.Cancel = true;
            return;
        }

        var rsl = (ReportStringList)((UI.XRSubreport)sender).ReportSource;
        // A Massnahme in vertical layout shows BauzeitenShort here, and every other content type
        // shows its Bestimmungen.
        if (item.ContentType == ContentType.Massnahme && !_layout.HorizontalLayout)
        {
            rsl.AssignDataSource(item.BauzeitenShort, false);
        }
        else if (item.ContentType != ContentType.Massnahme)
        {
            rsl.AssignDataSource(item.Bestimmungen, false);
        }

        // The font follows the content type, and Massnahme Bauzeiten are right aligned. A content
        // type with no case keeps whatever font the list had from an earlier row.
        switch (item.ContentType)
        {
            case ContentType.Leistung:
                rsl.AssignFont(_layout.FontInfoFirmen, TextAlignment.MiddleLeft);
                break;
            case ContentType.Gefaehrdung:
                rsl.AssignFont(_layout.FontInfoGefahren, TextAlignment.MiddleLeft);
                break;
            case ContentType.Massnahme:
                rsl.AssignFont(_layout.FontInfoBauzeit, TextAlignment.MiddleRight);
                break;
        }

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Only Massnahme rows fill the Gewerke column; each Gewerk contributes its Leistung.
    /// </summary>
    private void SrGewerkeOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl
            || item.ContentType != ContentType.Massnahme)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.Gewerke.Select(g => g.Leistung).ToList(), false);
        rsl.AssignFont(_layout.FontInfoBetrGewerke, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Each Gewerk contributes its Betroffenheit, in the same order as the Gewerke and Firmen
    /// columns.
    /// </summary>
    private void SrBetroffenheitOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl
            || item.ContentType != ContentType.Massnahme)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.Gewerke.Select(g => g.Betroffenheit).ToList(), false);
        rsl.AssignFont(_layout.FontInfoBetrGewerke, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Each Gewerk contributes its Firma.
    /// </summary>
    private void SrFirmenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || ((UI.XRSubreport)sender).ReportSource is not ReportStringList rsl
            || item.ContentType != ContentType.Massnahme)
        {
            e.Cancel = true;
            return;
        }

        rsl.AssignDataSource(item.Gewerke.Select(g => g.Firma).ToList(), false);
        rsl.AssignFont(_layout.FontInfoFirmen, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    /// <summary>
    /// Only Massnahme rows fill this Bestimmungen column, and it is cancelled for every other type.
    /// Those types show their Bestimmungen in the shared row instead.
    /// </summary>
    private void SrBestimmungenOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (_data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item
            || item.ContentType != ContentType.Massnahme)
        {
            e.Cancel = true;
            return;
        }

        var rsl = (ReportStringList)((UI.XRSubreport)sender).ReportSource;
        rsl.AssignDataSource(item.Bestimmungen, false);
        rsl.AssignFont(_layout.FontInfoBestimmungen, TextAlignment.MiddleLeft);

        if (rsl.Bands.Count == 0)
        {
            rsl.InitializeReport();
        }
    }

    private void SbLangtextOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Reads Langtext from the base position type, so this check works for any row without a
        // PositionDataSiGe test.
        if (string.IsNullOrEmpty(_data.PositionsPrint[(int)Id.Value].Langtext))
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// In vertical layout, one empty header cell spans everything after the position number. In
    /// horizontal layout, each non-zero column gets a cell, left to right in the reverse of the
    /// right-to-left placement in AddDetailContent. A trailing empty cell is added for any leftover
    /// width.
    /// </summary>
    protected override void InitAdditionalTableHeaderCells(XRTableRow headerRow, XRTableRow headerRowL2)
    {
        if (!_layout.HorizontalLayout)
        {
            InitTableHeaderCell(headerRow, _layout.WorkspaceWidth - _layout.LengthFullPosNumber, "", TextAlignment.MiddleLeft, false);
            return;
        }

        // Leftover width. Example: WorkspaceWidth 1000, LengthFullPosNumber 100, LengthStichwort
        // 200, LengthBestimmungen 150, LengthZeitraum 100 and all other columns 0 give cCol 450.
        // If the columns exceed the width, cCol becomes negative and no filler cell is added.
        var cCol = _layout.WorkspaceWidth - _layout.LengthFullPosNumber - _layout.LengthStichwort
                        - _layout.LengthBestimmungen - _layout.LengthLvPos - _layout.LengthUnterlagen - _layout.LengthBeauftragt
                        - _layout.LengthHinweise - _layout.LengthZeitraum;
        // Gewerke, Firma and Betroffenheit widths count here only when printing by Massnahmen
        // without the extra table.
        if (_layout.PrintByMassnahmen && !_layout.PrintBetroffenheitExtraTable)
        {
            cCol -= _layout.LengthGewerke + _layout.LengthFirma + _layout.LengthBetroffenheit;
        }

        if (_layout.LengthStichwort > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthStichwort, Resource.GetString("ColHeader_Stichwort"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.PrintByMassnahmen && !_layout.PrintBetroffenheitExtraTable)
        {
            if (_layout.LengthGewerke > 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthGewerke, Resource.GetString("ColHeader_Gewerke"), TextAlignment.MiddleLeft, false);
            }

            if (_layout.LengthFirma > 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthFirma, Resource.GetString("ColHeader_Firma"), TextAlignment.MiddleLeft, false);
            }

            if (_layout.LengthBetroffenheit > 0)
            {
                InitTableHeaderCell(headerRow, _layout.LengthBetroffenheit, Resource.GetString("ColHeader_Betroffenheit"), TextAlignment.MiddleLeft, false);
            }
        }

        if (_layout.LengthBestimmungen > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthBestimmungen, Resource.GetString("ColHeader_Bestimmungen"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.LengthLvPos > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthLvPos, Resource.GetString("ColHeader_LvPos"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.LengthUnterlagen > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthUnterlagen, Resource.GetString("ColHeader_Unterlagen"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.LengthBeauftragt > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthBeauftragt, Resource.GetString("ColHeader_Verantwortlich"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.LengthHinweise > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthHinweise, Resource.GetString("ColHeader_Hinweise"), TextAlignment.MiddleLeft, false);
        }

        if (_layout.LengthZeitraum > 0)
        {
            InitTableHeaderCell(headerRow, _layout.LengthZeitraum, Resource.GetString("ColHeader_Zeitraum"), TextAlignment.MiddleLeft, false);
        }

        if (cCol > 0)
        {
            InitTableHeaderCell(headerRow, cCol, "", TextAlignment.MiddleLeft, false);
        }
    }

    /// <summary>
    /// Restyles the reused Stichwort label for each row by content type. Bauteil spans the full
    /// width after the position number. Leistung takes half that width when Gefahren are printed,
    /// otherwise all of it. Gefaehrdung takes half. Other types take LengthStichwort in horizontal
    /// layout or half in vertical layout. Half width leaves room for the shared row subreport.
    /// </summary>
    private void LabelStichwort_BeforePrint(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (sender is not XRLabel lbl
            || _data.PositionsPrint[(int)Id.Value] is not PositionDataSiGe item)
        {
            return;
        }

        if (item.ContentType == ContentType.Bauteil)
        {
            lbl.Width = _layout.WorkspaceWidth - _layout.LengthFullPosNumber;
            lbl.Font = _layout.FontInfoBauteile.Font.FontValue;
            lbl.ForeColor = _layout.FontInfoBauteile.Color;
        }
        else if (item.ContentType == ContentType.Leistung)
        {
            lbl.Width = (_layout.WorkspaceWidth - _layout.LengthFullPosNumber) / (_layout.PrintGefahren ? 2 : 1);
            lbl.Font = _layout.FontInfoLeistungen.Font.FontValue;
            lbl.ForeColor = _layout.FontInfoLeistungen.Color;
        }
        else if (item.ContentType == ContentType.Gefaehrdung)
        {
            lbl.Width = (_layout.WorkspaceWidth - _layout.LengthFullPosNumber) / 2;
            lbl.Font = _layout.FontInfoGefaehrdungen.Font.FontValue;
            lbl.ForeColor = _layout.FontInfoGefaehrdungen.Color;
        }
        else
        {
            lbl.Width = _layout.HorizontalLayout ? _layout.LengthStichwort : (_layout.WorkspaceWidth - _layout.LengthFullPosNumber) / 2;
            lbl.Font = _layout.FontInfoMassnahmen.Font.FontValue;
            lbl.ForeColor = _layout.FontInfoMassnahmen.Color;
        }

        // A bookmark, which DevExpress uses for the document map, is set only for positions listed
        // in the table of contents. Otherwise it is cleared, so the reused label does not carry a
        // bookmark over from an earlier row.
        if (_data.TableOfContents != null && _data.TableOfContents.ContainsKey((int)Id.Value))
        {
            lbl.Bookmark = item.StichwortTableOfContent;
        }
        else
        {
            lbl.Bookmark = string.Empty;
        }
    }
}
