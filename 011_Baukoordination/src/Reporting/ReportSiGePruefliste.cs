/*
 * Builds the SiGe check-list report as a detail report band bound to the SiGe rows of the position
 * collection. Each row has a Stichwort cell, a spacer, an OK cell, a second spacer and an
 * Anmerkung cell. An optional group header repeats the column titles. At print time, BeforePrint
 * handlers read the current row's ContentType column. They use it to set the Stichwort width, font
 * and colour and to draw a check box only on Massnahme rows.
 */
using System.ComponentModel;
using System.Drawing;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.MainReports;
using Baukoordination.DataTypes;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Baukoordination.Reporting
{
    public class ReportSiGePruefliste : ReportSingle
    {
        private readonly PositionReportDataSiGePositions _data;
        private readonly LayoutParamsPositionSiGePruefliste _layout;

        public ReportSiGePruefliste(PositionReportDataSiGePositions prd) : base(prd)
        {
            _data = prd;
            // The cast throws if the base class supplies a layout of another type, so this report
            // must be created with check-list layout parameters.
            _layout = (LayoutParamsPositionSiGePruefliste) Layout;
        }

        protected override void InitReportFields()
        {
            base.InitReportFields();
            Name = Resource.GetString("Title_SiGePruefliste", PrintResourceLanguage.First);
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();

            ReportHeaderBand reportHeader = AvaReport.InitReportHeader();
            ReportFooterBand reportFooter = AvaReport.InitReportFooter();

            // Non-SiGe positions are dropped here, because the handlers below read a ContentType
            // column that only PositionDataSiGe provides.
            DetailReportBand detailReport = AvaReport.InitDetailReportBand("", PositionDataSiGe.GetSiGePrintPositions(_data.PositionsPrint));


            GroupHeaderBand groupHeader = AvaReport.InitGroupHeader();

            // The column titles are only printed when the layout asks for them; the detail rows
            // are built either way.
            if (_layout.PrintSpaltenueberschrift)
            {
                XRTable tblHeader = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightStandardLine));
                XRTableRow rowHeader = InitTableRow(_layout.HeightRow);
                tblHeader.Rows.Add(rowHeader);
                InitTableHeaderCell(rowHeader, _layout.LengthStw, "Stichwort");
                InitTableHeaderCell(rowHeader, _layout.SpacingY, "");
                InitTableHeaderCell(rowHeader, _layout.LengthOk, "OK", TextAlignment.MiddleCenter);
                InitTableHeaderCell(rowHeader, _layout.SpacingY, "");
                InitTableHeaderCell(rowHeader, _layout.LengthAnmerkung, "Anmerkung");
                
                groupHeader.Controls.Add(tblHeader);
                // Only a bottom rule separates the titles from the first row.
                tblHeader.Borders = BorderSide.Bottom;
            }

            DetailBand detailBand = AvaReport.InitDetailBand();

            XRTable tblContSubPositions = InitTable(new Size(_layout.WorkspaceWidth, _layout.HeightRow));
            //Damit die Zeilen ineinander übergehen
            tblContSubPositions.BeforePrint += TableContentOnBeforePrint;

            XRTableRow dtlSubPositions = InitTableRow(_layout.HeightRow);
            dtlSubPositions.BeforePrint += RowContentOnBeforePrint;

            dtlSubPositions.Borders = BorderSide.Bottom;
            tblContSubPositions.Rows.Add(dtlSubPositions);

            // CanShrink lets a row with short content take less than HeightRow.
            tblContSubPositions.CanShrink = true;

            // The cell's width and font are changed per row in cellStw_BeforePrint, so the layout
            // widths here are only starting values.
            InitTableContentCell(dtlSubPositions, _layout.LengthStw, "Stichwort").BeforePrint += cellStw_BeforePrint;
            // Together with the second spacer's left border, this right border frames the OK
            // column as a box.
            InitTableContentCell(dtlSubPositions, _layout.SpacingY, "").Borders = BorderSide.Bottom | BorderSide.Right;
            InitTableContentCellStatic(dtlSubPositions, _layout.LengthOk, "", TextAlignment.MiddleCenter).BeforePrint+=CellOkOnBeforePrint;
            InitTableContentCell(dtlSubPositions, _layout.SpacingY, "").Borders = BorderSide.Bottom | BorderSide.Left;
            InitTableContentCellStatic(dtlSubPositions, _layout.LengthAnmerkung, "", TextAlignment.MiddleLeft);

            detailBand.Controls.AddRange(new XRControl[]
                                             {
                                                 tblContSubPositions
                                             });
            detailReport.Bands.AddRange(new Band[]
                                            {
                                                groupHeader,
                                                detailBand
                                            });
            Bands.AddRange(new Band[]
                               {
                                   reportHeader,
                                   reportFooter,
                                   Detail,
                                   detailReport
                               });
        }

        /// <summary>
        /// Resets the table to the top of its band on each print, so there is no vertical gap
        /// between consecutive detail rows.
        /// </summary>
        private void TableContentOnBeforePrint(object sender, CancelEventArgs e)
        {
            XRTable tbl = sender as XRTable;
            if (tbl == null)
            {
                return;
            }
            tbl.Top = 0;
        }

        private void RowContentOnBeforePrint(object sender, CancelEventArgs e)
        {

        }

        private void cellStw_BeforePrint(object sender, CancelEventArgs e)
        {
            var cell = sender as XRTableCell;
            if (cell == null) { return; }
            // Four Parent steps go from the cell to its row, the table, the detail band and the
            // detail report band; this only works with the nesting built in InitMainReport.
            var detailReport = cell.Parent.Parent.Parent.Parent as DetailReportBand;
            if (detailReport == null) { return; }
            // The unboxing cast needs the bound column named "ContentType" to hold a
            // SiGeItem.ContentType, which PositionDataSiGe provides.
            var typ=(SiGeItem.ContentType)detailReport.GetCurrentColumnValue("ContentType");
            
            if(typ== SiGeItem.ContentType.Leistung)
            {
                // A Leistung heading spans the workspace minus the full position-number width; the
                // other types use the narrower Stichwort width. Any other type keeps the
                // formatting the cell had before.
                cell.Width = _layout.WorkspaceWidth - _layout.LengthFullPosNumber;
                cell.Font = (DevExpress.Drawing.DXFont)_layout.FontInfoLeistung.Font.FontValue;
                cell.ForeColor = _layout.FontInfoLeistung.Color;
            }
            else if (typ == SiGeItem.ContentType.Gefaehrdung)
            {
                cell.Width = _layout.LengthStichwort;
                cell.Font = (DevExpress.Drawing.DXFont)_layout.FontInfoGefaehrdung.Font.FontValue;
                cell.ForeColor = _layout.FontInfoGefaehrdung.Color;
            }
            else if (typ == SiGeItem.ContentType.Massnahme)
            {
                cell.Width = _layout.LengthStichwort;
                cell.Font = (DevExpress.Drawing.DXFont)_layout.FontInfoMassnahmen.Font.FontValue;
                cell.ForeColor = _layout.FontInfoMassnahmen.Color;
            }
            
        }

        private void CellOkOnBeforePrint(object sender, CancelEventArgs e)
        {
            var cell = sender as XRTableCell;
            if (cell == null) { return; }
            var detailReport = cell.Parent.Parent.Parent.Parent as DetailReportBand;
            if (detailReport == null) { return; }
            var typ = (SiGeItem.ContentType)detailReport.GetCurrentColumnValue("ContentType");

            // Only Massnahme rows get a check box to tick; heading rows leave the OK cell blank.
            cell.Text = typ != SiGeItem.ContentType.Massnahme ? "" : "☐";
        }
    }
}
