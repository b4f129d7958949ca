/*
 * Prints a list of MblData items as a bordered table, one row per item, with columns for type, an
 * optional Akz value, wrapping text and result. InitMainReport builds a single row template inside
 * a detail band that sits in a DetailReportBand bound to Data. At print time the table's
 * BeforePrint handler stores the band's current row in CurrentItem. Each cell's BeforePrint
 * handler then reads CurrentItem to choose the correction or normal font, strikeout and borders.
 * Data feeds both the binding and the first/last border checks, so SetData replaces the two
 * together.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace LanbeVio.Reporting.SubReports
{
    public class ReportMengenberechnungSimple : AvaReport
    {
        /// <summary>
        /// Bound list that feeds the rows; its first and last elements also decide which rows get
        /// top and bottom borders.
        /// </summary>
        public List<MblData> Data;

        private readonly LayoutParamsMbProtokoll _layout;
        protected DevExpress.XtraReports.UI.DetailBand Detail;
        /// <summary>
        /// Row being printed, set by TableContentOnBeforePrint and read by every cell handler;
        /// while it is null the cell handlers leave their cell unchanged.
        /// </summary>
        protected MblData CurrentItem;

        public Parameter PosId { get; set; }
        private DevExpress.XtraReports.UI.DetailReportBand _drb;

        public ReportMengenberechnungSimple(ReportDataMb mpd) : base(mpd.AvaRp, mpd.Layout, mpd.Resource, mpd.Ae)
        {
            Data = mpd.Data.Data;
            // The `as` cast yields null when the layout is not a LayoutParamsMbProtokoll, and
            // InitMainReport reads _layout without a check.
            this._layout = mpd.Layout as LayoutParamsMbProtokoll;
        }

        public ReportMengenberechnungSimple(AvaReportParams avaRep, AvaResource resource,
            LayoutParamsMbProtokoll layout, AvaError ae)
            : base(avaRep, layout, resource, ae)
        {
            // Data stays null with this constructor until SetData is called.
            _layout = layout;
        }

        protected override void InitReportFields()
        {
            Name = "Mengenberechnung";
        }

        protected override void InitMainReport()
        {
            Margins = new DXMargins(0, 0, 0, 0);
            PaperKind = DXPaperKind.Custom;

            // Detail is an empty band added directly to the report; the local detail below holds
            // the table and repeats once per item inside _drb.
            Detail = InitDetailBand();
            DevExpress.XtraReports.UI.DetailBand detail = InitDetailBand();
            var table = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine));
            table.BeforePrint += TableContentOnBeforePrint;
            var tableRow = InitTableRow(_layout.HeightStandardLine, null);
            var cellTyp = InitTableContentCell(tableRow, _layout.LengthTyp,
                "T", DevExpress.XtraPrinting.TextAlignment.MiddleCenter, _layout.FontInfoContent);
            cellTyp.BeforePrint += CellTypOnBeforePrint;
            // A zero LengthAkz leaves the Akz cell out of the row entirely, so no space is
            // reserved for it.
            if (_layout.LengthAkz != 0)
            {
                var cellAkz = InitTableContentCell(tableRow, _layout.LengthAkz,
                    "Akz", DevExpress.XtraPrinting.TextAlignment.MiddleLeft, _layout.FontInfoContent);
                cellAkz.BeforePrint += CellAkzOnBeforePrint;
            }
            var cellContent = InitTableContentCell(tableRow, _layout.LengthContent,
                "Text", DevExpress.XtraPrinting.TextAlignment.MiddleLeft, _layout.FontInfoContent);
            cellContent.BeforePrint += CellTextOnBeforePrint;
            // Only the text cell wraps and grows, so a long text makes the whole row taller.
            cellContent.Multiline = true;
            cellContent.CanGrow = true;
            var cellErgebnis = InitTableContentCell(tableRow, _layout.LengthErgebnis,
                "Ergebnis", DevExpress.XtraPrinting.TextAlignment.MiddleRight, _layout.FontInfoContent);
            cellErgebnis.BeforePrint += CellErgOnBeforePrint;
            table.Rows.Add(tableRow);

            detail.Controls.AddRange(
                [
                    table
                ]);

            // _drb repeats the inner detail band once for each element of Data.
            _drb = InitDetailReportBand("", Data, false);
            _drb.Bands.AddRange([detail]);

            Bands.AddRange(
                [
                    Detail,
                    _drb
                ]);

            PageWidth = _layout.PageWidth;
        }

        /// <summary>
        /// Runs for each row before its cells are filled. table.Parent is the inner detail band,
        /// and its Parent is the DetailReportBand whose current row becomes CurrentItem.
        /// CurrentItem is reset to null first, so a row without a bound MblData makes the cell
        /// handlers do nothing.
        /// </summary>
        private void TableContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (sender is not DevExpress.XtraReports.UI.XRTable table)
            {
                return;
            }

            table.Top = 0;
            CurrentItem = null;
            if (table.Parent.Parent is DevExpress.XtraReports.UI.DetailReportBand dtb)
            {
                CurrentItem = dtb.GetCurrentRow() as MblData;
                if (CurrentItem == null)
                {
                    return;
                }
                table.Borders = DevExpress.XtraPrinting.BorderSide.Left |
                                DevExpress.XtraPrinting.BorderSide.Right;
            }
        }

        /// <summary>
        /// Must run after InitMainReport, since _drb is created there; updating Data and
        /// _drb.DataSource together keeps the first/last border checks matching the printed rows.
        /// </summary>
        public void SetData(List<MblData> data)
        {
            Data = data;
            _drb.DataSource = data;
        }

        /// <summary>
        /// All cell handlers follow the same border pattern: left and right always, Top for the
        /// item equal to Data's first element and Bottom for the item equal to its last. With three
        /// items the rows get Left|Right|Top, Left|Right and Left|Right|Bottom; a single item gets
        /// all four sides, so the list is closed as one box.
        /// </summary>
        private void CellAkzOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (sender is not DevExpress.XtraReports.UI.XRTableCell cell || CurrentItem == null)
            {
                return;
            }

            FormatContentCorrection(CurrentItem.IsAkzCorrection, cell);

            cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;

            if (CurrentItem == Data?.First())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Top;
            }

            if (CurrentItem == Data?.Last())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Bottom;
            }
        }

        /// <summary>
        /// Unlike the other cells, the type cell keeps the font it was created with, since it never
        /// calls FormatContentCorrection.
        /// </summary>
        private void CellTypOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (sender is not DevExpress.XtraReports.UI.XRTableCell cell || CurrentItem == null)
            {
                return;
            }
            cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;

            if (CurrentItem == Data?.First())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Top;
            }

            if (CurrentItem == Data?.Last())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Bottom;
            }
        }

        private void CellErgOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (sender is not DevExpress.XtraReports.UI.XRTableCell cell || CurrentItem == null)
            {
                return;
            }

            // IsResultCorrection decides whether the result cell uses the correction font and
            // color.
            FormatContentCorrection(CurrentItem.IsResultCorrection, cell);

            cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;

            if (CurrentItem == Data?.First())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Top;
            }

            if (CurrentItem == Data?.Last())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Bottom;
            }
        }

        private void CellTextOnBeforePrint(object sender, CancelEventArgs e)
        {
            if (sender is not DevExpress.XtraReports.UI.XRTableCell cell || CurrentItem == null)
            {
                return;
            }

            // IsTextCorrection decides whether the text cell uses the correction font and color.
            FormatContentCorrection(CurrentItem.IsTextCorrection, cell);
            if (CurrentItem.Strikeout)
            {
                cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
            }

            cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;

            if (CurrentItem == Data?.First())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Top;
            }

            if (CurrentItem == Data?.Last())
            {
                cell.Borders |= DevExpress.XtraPrinting.BorderSide.Bottom;
            }
        }

        /// <summary>
        /// Sets the font and color on every call, because the same cell controls print for every
        /// row and would otherwise keep the previous row's style. Strikeout is layered on top
        /// afterwards whenever the current item is struck out.
        /// </summary>
        private void FormatContentCorrection(bool correction, DevExpress.XtraReports.UI.XRTableCell cell)
        {
            if (correction)
            {
                cell.Font = _layout.FontInfoContentCorrection.Font.FontValue;
                cell.ForeColor = _layout.FontInfoContentCorrection.Color;
            }
            else
            {
                cell.Font = _layout.FontInfoContent.Font.FontValue;
                cell.ForeColor = _layout.FontInfoContent.Color;
            }
            if (CurrentItem?.Strikeout == true)
            {
                cell.Font = new DXFont(cell.Font, DXFontStyle.Strikeout);
            }
        }
    }
}
