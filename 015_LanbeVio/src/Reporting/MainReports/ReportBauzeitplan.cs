/*
 * Builds the Bauzeitplan report: a scheduling chart with a multi-row date scale as its header and
 * one bar row or more for each BauzeitData item. The layout parameters come in through the
 * constructor and the item list through InitializeReport. InitMainReport then builds one detail
 * report band whose group header holds the scale table from InitTableHeader and whose detail band
 * holds the bar table from InitTableContent. Both tables share one horizontal mapping: a date's x
 * position is its day offset from StartDate times the chart width divided by the inclusive number
 * of days in the range. That keeps scale ticks, grid lines and bars aligned. BeforePrint handlers
 * move each table to the origin and stretch it to the printable page width.
 */
using System.ComponentModel;
using System.Drawing;

using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

/// <summary>
/// An empty designer category stops Visual Studio from opening this class in a form designer.
/// </summary>
[DesignerCategory("")]
public class ReportBauzeitplan : ReportSingle
{
    /// <summary>
    /// Layout and range settings read by every build step: dates, column widths, row heights,
    /// fonts, colors and which scale rows to print.
    /// </summary>
    private LayoutParamsBauzeitplan bdh;
    /// <summary>
    /// Items to chart; stays null until InitializeReport receives at least one argument.
    /// </summary>
    private List<BauzeitData> _bzDataSet;

    public ReportBauzeitplan(HeaderData hd, LayoutParamsBauzeitplan layout) : base(hd)
    {
        bdh = layout;
    }

    /// <summary>
    /// Expects args[0] to be a List&lt;BauzeitData&gt;; any other type makes the cast throw. With
    /// no arguments the stored list is left unchanged.
    /// </summary>
    public override void InitializeReport(params object[] args)
    {
        if (args.Length > 0)
            _bzDataSet = (List<BauzeitData>)args[0];

        base.InitializeReport(args);
    }

    protected override void InitReportFields()
    {
        base.InitReportFields();

        Name = Resource.GetString("Title_Bauzeitplan", PrintResourceLanguage.First);
    }

    protected override void InitMainReport()
    {
		base.InitMainReport();

        // Without data no band is added, so the report has only what the base initialization
        // produced.
        if (_bzDataSet == null) return;
        
        // ToList copies only the list, so the upper-casing changes the Stichwort of the passed
        // items themselves.
        foreach (BauzeitData data in _bzDataSet.ToList())
        {
            if (bdh.StichwortCapitalized) data.Stichwort = data.Stichwort.ToUpper();
        }

        // The header sits in a group header of the same detail report band as the body, so it is
        // printed together with the bar table.
        var detailReportBand = AvaReport.InitDetailReportBand("", null, true);
        var headerBand = AvaReport.InitGroupHeader();
        headerBand.Controls.Add(InitTableHeader());
        headerBand.HeightF = 60;

        var detailBand = AvaReport.InitDetailBand();
        var bodyTable = InitTableContent();
        detailBand.Controls.Add(bodyTable);

        detailReportBand.Controls.AddRange([headerBand, detailBand]);
        Bands.Add(detailReportBand);
	}

    private XRTable InitTableHeader()
    {
        int rowHeight = bdh.HeightHeaderRow;
        int rows = bdh.HeaderRowCount;
        int spCol = bdh.WidthColPosition;
        // With the Stichwort column printed, its width is split in half: the left half holds the
        // spanning "Stichwort" caption and the right half holds the row label ("Jahr", "Monat",
        // …). For example, 200 gives 100 and 100. Without the column, the label takes all 200.
        int widthColDummy = bdh.PrintColStichwort ? bdh.WidthColStichwort / 2 : 0;
        int widthColLabel = bdh.WidthColStichwort - widthColDummy;
        int chartWidth = bdh.GetChartWidth();
        // The position column exists for every numbering mode except NoNumber; every row built
        // below adds or skips that cell on this one flag.
        bool hasPositionCol = bdh.NumberingMode != PrintContentNummerierung.NoNumber;

        // The table height assumes HeaderRowCount rows. The rows are stored in an array of that
        // size, so HeaderRowCount must equal the number of enabled
        // PrintYear/PrintMonth/PrintWeek/PrintDay flags for rowList[0] and rowList[^1] to hold
        // real rows.
        XRTable table = InitTable(new Size(bdh.WorkspaceWidth, rowHeight * rows));
        table.Borders = BorderSide.All;

        table.BeginInit();

        XRTableCell spCell = null;
        const string posLabel = "Position";
        if (hasPositionCol)
        {
            // The position caption spans all header rows (RowSpan = rows) and sits at the bottom
            // left. The rows after the first therefore get a fresh empty cell of the same width in
            // that slot.
            spCell = InitTableCell("pos", posLabel, spCol, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
            spCell.RowSpan = rows;
            spCell.TextAlignment = TextAlignment.BottomLeft;
            spCell.Padding = new PaddingInfo(3, 3, 3, 3, 96);
        }

        const string stChwdLabel = "Stichwort";
        // The Stichwort caption cell also spans every header row. It has only top and bottom
        // borders, so it blends with the label cell next to it.
        var stwCell = InitTableCell("stw", stChwdLabel, widthColDummy, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
        stwCell.RowSpan = rows;
        stwCell.TextAlignment = TextAlignment.BottomLeft;
        stwCell.Padding = new PaddingInfo(3, 3, 3, 3, 96);
        stwCell.Borders = BorderSide.Top | BorderSide.Bottom;

        XRTableCell labelCell;
        var rowList = new XRTableRow[rows];
        // Holds the inclusive number of days, not months: start 2024-11-15 and end 2025-02-10 give
        // 87 + 1 = 88. Every scale, bar and grid position is divided by this value.
        int monthCount = (bdh.EndDate.ToDateTime() - bdh.StartDate.ToDateTime()).Days + 1;
        int rowCounter = 0;

        if (bdh.PrintYear)
        {
            var yearRow = InitTableRow(rowHeight, "year");
            if (hasPositionCol) yearRow.Cells.Add(spCell);
            labelCell = InitTableCell("label", "Jahr", widthColLabel, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
            labelCell.Borders = BorderSide.Right;
            labelCell.TextAlignment = TextAlignment.MiddleRight;
            if (bdh.PrintColStichwort) yearRow.Cells.AddRange(stwCell, labelCell);
            else yearRow.Cells.Add(labelCell);

            var chart = InitTableCell(null, null, chartWidth, bdh.FontInfoDate, TextAlignment.MiddleLeft);

            // The cursor starts one day before StartDate, so the first segment's day difference
            // already counts the start day itself.
            var date = bdh.StartDate.ToDateTime().AddDays(-1);
            var period = LastDayInYear(bdh.StartDate.ToDateTime());
            int sumPeriod = 0;
            // Each pass covers the rest of one calendar year, clamped to EndDate. Example with the
            // range above: date 11-14, period 2024-12-31 gives 47 days, so the label spans x 0 to
            // 47w/88 and a divider is drawn at 47w/88. The next pass clamps 2025-12-31 to 02-10
            // and adds 41 days, reaching 88. No divider is drawn at the right edge because
            // sumPeriod is not below 88.
            while (date < bdh.EndDate.ToDateTime())
            {
                if (period > bdh.EndDate.ToDateTime()) period = bdh.EndDate.ToDateTime();
                sumPeriod += (period - date).Days;
                var portion = (float)(period - date).Days * chartWidth / monthCount;
                // Position is the end of this segment minus its width, which is the start of the
                // segment in chart units.
                var pos = new PointF((float)sumPeriod * chartWidth / monthCount - portion, 0);
                var size = new SizeF(portion, bdh.HeightHeaderRow);
                var yearLabel = AvaReport.InitLabel(pos, size, period.Year.ToString());
                // A year label is added only when its measured text fits the segment width, so
                // narrow segments keep their divider but show no text.
                if (LabelFits(yearLabel.Text, (Font)yearLabel.Font, size.Width)) chart.Controls.Add(yearLabel);
                if (sumPeriod < monthCount)
                {
                    var line = AvaReport.InitVerticalLine(new PointF((float)(sumPeriod * chartWidth) / monthCount, 0), bdh.HeightHeaderRow);
                    line.ForeColor = System.Drawing.Color.Black;
                    chart.Controls.Add(line);
                }

                date = period;
                period = LastDayInYear(date.AddDays(1));
            }
            yearRow.Cells.Add(chart);

            // The spanning caption cells were used in this row. The next row gets blank cells of
            // the same widths so its columns line up underneath them.
            if (hasPositionCol) spCell = InitTableCell(null, null, spCol, null, TextAlignment.MiddleLeft);
            stwCell = InitTableCell(null, null, widthColDummy, null, TextAlignment.MiddleLeft);
            stwCell.Borders = BorderSide.None;

            rowList[rowCounter] = yearRow;
            rowCounter++;
        }
        if (bdh.PrintMonth)
        {
            var monthRow = InitTableRow(rowHeight, "month");
            if (hasPositionCol) monthRow.Cells.Add(spCell);

            labelCell = InitTableCell("label", "Monat", widthColLabel, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
            labelCell.Borders = BorderSide.Right;
            labelCell.TextAlignment = TextAlignment.MiddleRight;
            if (bdh.PrintColStichwort) monthRow.Cells.AddRange(stwCell, labelCell);
            else monthRow.Cells.Add(labelCell);
            // Uses the same segment walk as the year row, split at month ends. InitMonthLabel
            // picks a month format short enough for the segment width.
            var chart = InitTableCell("monthName", null, chartWidth, bdh.FontInfoDate, TextAlignment.MiddleLeft);
            
            var date = bdh.StartDate.ToDateTime().AddDays(-1);
            var period = LastDayInMonth(bdh.StartDate.ToDateTime());
            int sumPeriod = 0;
            while (date < bdh.EndDate.ToDateTime())
            {
                if (period > bdh.EndDate.ToDateTime()) period = bdh.EndDate.ToDateTime();
                sumPeriod += (period - date).Days;
                var portion = (float)(period - date).Days * chartWidth / monthCount;
                var pos = new PointF((float)sumPeriod * chartWidth / monthCount - portion, 0);
                var size = new SizeF(portion, bdh.HeightHeaderRow);
                chart.Controls.Add(InitMonthLabel(pos, size, period, bdh.FontInfoDate.Font.FontValue, PrintingSystem.Graph));
                if (sumPeriod < monthCount)
                {
                    var line = AvaReport.InitVerticalLine(new PointF((float)(sumPeriod * chartWidth) / monthCount, 0), bdh.HeightHeaderRow);
                    line.ForeColor = System.Drawing.Color.Black;
                    chart.Controls.Add(line);
                }

                date = period;
                period = LastDayInMonth(date.AddDays(1));
            }
            monthRow.Cells.Add(chart);

            if (hasPositionCol) spCell = InitTableCell(null, null, spCol, null, TextAlignment.MiddleLeft);
            stwCell = InitTableCell(null, null, widthColDummy, null, TextAlignment.MiddleLeft);
            stwCell.Borders = BorderSide.None;

            rowList[rowCounter] = monthRow;
            rowCounter++;
        }
        if (bdh.PrintWeek)
        {
            var weekRow = InitTableRow(rowHeight, "week");
            if (hasPositionCol) weekRow.Cells.Add(spCell);
            labelCell = InitTableCell("label", "Woche", widthColLabel, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
            labelCell.Borders = BorderSide.Right;
            labelCell.TextAlignment = TextAlignment.MiddleRight;
            if (bdh.PrintColStichwort) weekRow.Cells.AddRange(stwCell, labelCell);
            else weekRow.Cells.Add(labelCell);

            var chart = InitTableCell(null, null, chartWidth, bdh.FontInfoDate, TextAlignment.MiddleLeft);
            
            var date = bdh.StartDate.ToDateTime().AddDays(-1);
            // Week segments end on Sundays (see LastDayInWeek). After the first, possibly partial,
            // week the end date simply advances by seven days and is clamped to EndDate on the
            // last pass.
            var period = LastDayInWeek(bdh.StartDate.ToDateTime());
            int sumPeriod = 0;
            while (date < bdh.EndDate.ToDateTime())
            {
                if (period > bdh.EndDate.ToDateTime()) period = bdh.EndDate.ToDateTime();
                sumPeriod += (period - date).Days;
                var portion = (float)(period - date).Days * chartWidth / monthCount;
                var pos = new PointF((float)sumPeriod * chartWidth / monthCount - portion, 0);
                var size = new SizeF(portion, bdh.HeightHeaderRow);
                // The label shows the week number of the segment's last day, computed by
                // AvaDateTime.GetWeek.
                int weekOfYear = new AvaDateTime(period, false).GetWeek();
                var weekLabel = AvaReport.InitLabel(pos, size, weekOfYear.ToString());
                if (LabelFits(weekLabel.Text, (Font)weekLabel.Font, size.Width)) chart.Controls.Add(weekLabel);
                if (sumPeriod < monthCount)
                {
                    var line = AvaReport.InitVerticalLine(new PointF((float)(sumPeriod * chartWidth) / monthCount, 0), bdh.HeightHeaderRow);
                    line.ForeColor = System.Drawing.Color.Black;
                    chart.Controls.Add(line);
                }

                date = period;
                period = period.AddDays(7);
            }
            weekRow.Cells.Add(chart);

            if (hasPositionCol) spCell = InitTableCell(null, null, spCol, null, TextAlignment.MiddleLeft);
            stwCell = InitTableCell(null, null, widthColDummy, null, TextAlignment.MiddleLeft);
            stwCell.Borders = BorderSide.None;

            rowList[rowCounter] = weekRow;
            rowCounter++;
        }
        if (bdh.PrintDay)
        {
            var dayRow = InitTableRow(rowHeight, "day");
            labelCell = InitTableCell("label", "Tag", widthColLabel, bdh.FontInfoTitle, TextAlignment.MiddleLeft);
            labelCell.Borders = BorderSide.Right;
            labelCell.TextAlignment = TextAlignment.MiddleRight;
            if (hasPositionCol) dayRow.Cells.Add(spCell);
            if (bdh.PrintColStichwort) dayRow.Cells.AddRange(stwCell, labelCell);
            else dayRow.Cells.Add(labelCell);

            var chart = InitTableCell(null, null, chartWidth, bdh.FontInfoDate, TextAlignment.MiddleLeft);

            var date = bdh.StartDate.ToDateTime();
            // The day row draws a cell for every single day instead of walking periods. Day i
            // (1-based) covers x from (i-1)w/n to iw/n, and dividers are drawn between days but
            // not after the last one.
            for (var i = 1; i <= monthCount; i++)
            {
                if (i < monthCount)
                {
                    var line = AvaReport.InitVerticalLine(new PointF((float)(i * chartWidth) / monthCount, 0), bdh.HeightHeaderRow);
                    line.ForeColor = System.Drawing.Color.Black;
                    chart.Controls.Add(line);
                }

                var pos = new PointF((float)(i - 1) * chartWidth / monthCount, 0);
                var size = new SizeF((float)chartWidth / monthCount, bdh.HeightHeaderRow);
                var dayLabel = AvaReport.InitLabel(pos, size, date.Day.ToString());
                if (LabelFits(dayLabel.Text, (Font)dayLabel.Font, size.Width))
                {
                    // Sundays are shaded pink only when their day number fits. When the cells are
                    // too narrow the shading is left out as well.
                    if (date.DayOfWeek == DayOfWeek.Sunday) dayLabel.BackColor = System.Drawing.Color.LightPink;
                    chart.Controls.Add(dayLabel);
                }

                date = date.AddDays(1);
            }

            dayRow.Cells.Add(chart);
            if (hasPositionCol) _ = InitTableCell(null, null, spCol, null, TextAlignment.MiddleLeft);
            stwCell = InitTableCell(null, null, widthColDummy, null, TextAlignment.MiddleLeft);
            stwCell.Borders = BorderSide.None;

            rowList[rowCounter] = dayRow;
        }

        ((XRControlCollection)rowList[0].Cells)["label"]!.Borders |= BorderSide.Top;
        ((XRControlCollection)rowList[^1].Cells)["label"]!.Borders |= BorderSide.Bottom;

        // The rows are added in year, month, week, day order, as they were filled into the array.
        table.Rows.AddRange(rowList.Take(rows).ToArray());

        table.EndInit();

        // The final size and position are set at print time by tableHeader_BeforePrint, not by the
        // WorkspaceWidth used above.
        table.BeforePrint += tableHeader_BeforePrint;
        return table;
    }

    private XRTable InitTableContent()
	{
        int spCol = bdh.WidthColPosition;
        int stCol = bdh.WidthColStichwort;
        int chartWidth = bdh.GetChartWidth();
        bool hasPositionCol = bdh.NumberingMode != PrintContentNummerierung.NoNumber;

        // The starting height is one content row per item. It grows by one row height each time an
        // item needs a continuation row.
        var table = InitTable(new Size(bdh.WorkspaceWidth, bdh.HeightContentRow * _bzDataSet.Count));
        table.Borders = BorderSide.All;

        table.BeginInit();

        // Same inclusive day count as the header's monthCount, so bars line up with the scale.
        int days = (bdh.EndDate.ToDateTime() - bdh.StartDate.ToDateTime()).Days + 1;
        
        foreach (var bz in _bzDataSet)
        {
            var row = InitTableRow(bdh.HeightContentRow, "Leistungsposition");
            var rowList = new List<XRTableRow>() { row };

            if (hasPositionCol)
            {
                var pos = InitTableCell("Position", bz.Position, spCol, bdh.FontInfoPosNumber, TextAlignment.MiddleLeft);
                pos.TextAlignment = TextAlignment.MiddleLeft;
                row.Cells.Add(pos);
            }

            // The Stichwort cell is always added, keeping the chart column in place. When the
            // column is not printed, the cell is left empty but still takes its width and level
            // color.
            var stw = InitTableCell("Stichwort", bdh.PrintColStichwort ? bz.Stichwort : "", stCol, bdh.FontInfoStichwort, TextAlignment.MiddleLeft);
            stw.TextAlignment = TextAlignment.MiddleLeft;
            stw.BackColor = GetColorFromType(bz.Level);
            row.Cells.Add(stw);

            var chart = InitTableCell(null, null, chartWidth, null, TextAlignment.MiddleLeft);
            chart.Padding = new PaddingInfo(2, 2, 0, 0, 96);

            // The RowId of the first segment (0 when there are none) is used as the starting
            // value, so the first segment does not open a continuation row.
            var currentCount = bz.Zeitabschnitte.FirstOrDefault()?.RowId ?? 0;
            foreach (var abs in bz.Zeitabschnitte)
            {
                // Segments that fail IsValid are skipped entirely and do not affect row switching
                // either.
                if (!abs.IsValid()) continue;

                // A change of RowId closes the current row and opens a continuation row for the
                // same item. The continuation row has empty position and Stichwort cells (without
                // level color) and a new chart cell. Segments are grouped only while equal RowIds
                // follow each other.
                if (currentCount != abs.RowId)
                {
                    FinishRow(days, chartWidth, chart, row, table);

                    table.Height += bdh.HeightContentRow;
                    row = InitTableRow(bdh.HeightContentRow, "Leistungsposition");
                    rowList.Add(row);

                    if (hasPositionCol)
                    {
                        var posCell = InitTableCell("Position", "", spCol, bdh.FontInfoPosNumber, TextAlignment.MiddleLeft);
                        posCell.TextAlignment = TextAlignment.MiddleLeft;
                        row.Cells.Add(posCell);
                    }

                    var stwCell = InitTableCell("Stichwort", "", stCol, bdh.FontInfoStichwort, TextAlignment.MiddleLeft);
                    row.Cells.Add(stwCell);

                    chart = InitTableCell(null, null, chartWidth, null, TextAlignment.MiddleLeft);
                    chart.Padding = new PaddingInfo(2, 2, 0, 0, 96);
                }

                // The bar starts at its day offset from StartDate and sits 1/20 of the row height
                // from the top. Example with 31 days, chart width 620 and StartDate Jan 1: a
                // segment Jan 5 to Jan 7 gives x = 4*620/31 = 80.
                var timeLocation = new PointF((float)(abs.StartDate.ToDateTime() - bdh.StartDate.ToDateTime()).Days * chartWidth / days, bdh.HeightContentRow / 20f);
                // EndDate plus one day makes the width inclusive. Jan 5 to Jan 7 counts 3 days,
                // 3*620/31 = 60 units wide; a one-day segment is one day cell wide.
                var timeSize = new SizeF((float)(abs.EndDate.ToDateTime().AddDays(1) - abs.StartDate.ToDateTime()).Days * chartWidth / days, bdh.HeightContentRow / 1.2f);
                var label = AvaReport.InitRectangle(timeLocation, timeSize);
                label.ForeColor = bdh.FontInfoBars.Color;
                label.Font = (DevExpress.Drawing.DXFont)bdh.FontInfoBars.Font.FontValue;
                chart.Controls.Add(label);
                label.BackColor = GetColorFromType(bz.Level);
                label.Text = abs.Text;

                currentCount = abs.RowId;
            }

            // Closes the last or only row of the item. Every row reaches the table only through
            // FinishRow.
            FinishRow(days, chartWidth, chart, row, table);

            // Format additional rows
            if (rowList.Count <= 1) continue;
            // Continuation rows lose their top and side borders, and only the last one keeps a
            // bottom border. A right border on the Stichwort cell keeps the column edge, so the
            // rows of one item look like a single block.
            for (var i = 1; i < rowList.Count; i++)
            {
                foreach (XRTableCell cell in rowList[i].Cells.Cast<XRTableCell>())
                {
                    cell.Borders = i == rowList.Count - 1 ? BorderSide.Bottom : BorderSide.None;
                    if (cell.Name == "Stichwort") cell.Borders |= BorderSide.Right;
                }
            }
        }

        table.BeforePrint += table_BeforePrint;
        table.EndInit();

        return table;
    }

    /// <summary>
    /// Draws the light gray background grid for the chosen GridType and Sunday shading in Day mode
    /// into the chart cell. It then appends the cell to the row and the row to the table. The
    /// position and Stichwort cells must already be in the row so that the chart ends up last, and
    /// each row must pass through here exactly once.
    /// </summary>
    private void FinishRow(int days, int chartWidth, XRTableCell cell, XRTableRow row, XRTable table)
    {
        var date = bdh.StartDate.ToDateTime().AddDays(-1);
        DateTime period;
        switch (bdh.GridType)
        {
            case LayoutParamsBauzeitplan.BauzeitGridType.Year: period = LastDayInYear(bdh.StartDate.ToDateTime()); break;
            case LayoutParamsBauzeitplan.BauzeitGridType.Month: period = LastDayInMonth(bdh.StartDate.ToDateTime()); break;
            case LayoutParamsBauzeitplan.BauzeitGridType.Week: period = LastDayInWeek(bdh.StartDate.ToDateTime()); break;
            // In Day mode, and for any other grid value, each step is one day, since period starts
            // at StartDate and advances one day at a time.
            default: period = bdh.StartDate.ToDateTime(); break;
        }

        int sumPeriod = 0;
        while (date < bdh.EndDate.ToDateTime())
        {
            if (period > bdh.EndDate.ToDateTime()) period = bdh.EndDate.ToDateTime();
            sumPeriod += (period - date).Days;
            if (sumPeriod < days)
            {
                var line = AvaReport.InitVerticalLine(new PointF((float)(sumPeriod * chartWidth) / days, 0), bdh.HeightContentRow);
                line.ForeColor = System.Drawing.Color.LightGray;
                cell.Controls.Add(line);
            }

            if (bdh.GridType == LayoutParamsBauzeitplan.BauzeitGridType.Day && period.DayOfWeek == DayOfWeek.Sunday)
            {
                // In Day mode sumPeriod is the 1-based index of the day just reached, so sumPeriod
                // - 1 gives that Sunday's cell position.
                var sunLabel = AvaReport.InitLabel(new PointF((float)(sumPeriod - 1) * chartWidth / days, 0), new SizeF((float)chartWidth / days, bdh.HeightContentRow), "");
                sunLabel.BackColor = System.Drawing.Color.LightPink;
                cell.Controls.Add(sunLabel);
            }

            date = period;
            switch (bdh.GridType)
            {
                case LayoutParamsBauzeitplan.BauzeitGridType.Year: period = LastDayInYear(date.AddDays(1)); break;
                case LayoutParamsBauzeitplan.BauzeitGridType.Month: period = LastDayInMonth(date.AddDays(1)); break;
                case LayoutParamsBauzeitplan.BauzeitGridType.Week: period = LastDayInWeek(date.AddDays(1)); break;
                default: period = date.AddDays(1); break;
            }
        }

        row.Cells.Add(cell);
        table.Rows.Add(row);
    }

    // Method to create a label for the month name
    internal static XRLabel InitMonthLabel(PointF location, SizeF size, DateTime month, Font font, BrickGraphics graphics)
    {
        // Tries the full month name first, then the abbreviated name, then the two-digit number. A
        // format is kept once its measured width fits within size.Width/2.54. The names follow the
        // current culture.
        var monthLabel = AvaReport.InitLabel(location, size, month.ToString("MMMM"));
        monthLabel.Font = (DevExpress.Drawing.DXFont)font;
        monthLabel.Padding = new PaddingInfo(0, 0, 0, 0, 96);
        monthLabel.WordWrap = false;
        monthLabel.CanGrow = false;
        monthLabel.CanShrink = false;

        if (graphics.MeasureString(monthLabel.Text, (DevExpress.Drawing.DXFont)font).Width > size.Width/2.54f)
            monthLabel.Text = month.ToString("MMM");

        if (graphics.MeasureString(monthLabel.Text, (DevExpress.Drawing.DXFont)font).Width > size.Width/2.54f)
            monthLabel.Text = month.ToString("MM");

        // ShrinkOnly lets the printed text shrink further if the chosen format still does not fit.
        monthLabel.TextFitMode = TextFitMode.ShrinkOnly;

        return monthLabel;
    }

    // Method to check if text fits within the available width
    private bool LabelFits(string text, Font font, float availableWidth)
    {
        // The measured text width is compared with the available width divided by 2.54.
        float availableWidthInCm = availableWidth / 2.54f;
        return PrintingSystem.Graph.MeasureString(text, (DevExpress.Drawing.DXFont)font).Width <= availableWidthInCm;
    }

    private System.Drawing.Color GetColorFromType(int bzLevel)
    {
        // Levels 1 to 4 map to the configured colors; any other level gives a transparent
        // background. Both the Stichwort cell and the bars use this color.
        return bzLevel switch
        {
            1 => bdh.ColorL1,
            2 => bdh.ColorL2,
            3 => bdh.ColorL3,
            4 => bdh.ColorL4,
            _ => System.Drawing.Color.Transparent
        };
    }

    public static DateTime LastDayInYear(DateTime currentDate)
    {
        // Always returns December 31 of the given year.
        return new DateTime(currentDate.Year, 12, 31);
    }

    public static DateTime LastDayInMonth(DateTime currentDate)
    {
        // DaysInMonth handles month lengths and leap years, for example 2024-02-10 gives
        // 2024-02-29.
        return new DateTime(currentDate.Year, currentDate.Month, DateTime.DaysInMonth(currentDate.Year, currentDate.Month));
    }

    public static DateTime LastDayInWeek(DateTime currentDate)
    {
        // Maps Monday..Saturday to 1..6 and Sunday to 7, so the result is always the Sunday ending
        // a Monday-based week. Wednesday (3) moves ahead 4 days; a Sunday returns itself.
        var day = currentDate.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)currentDate.DayOfWeek;
        return currentDate.AddDays(7 - day);
    }

    private void table_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
        var table = ((XRControl)sender);
        // At print time the table is moved to the band's origin and stretched to the page width
        // minus left and right margins, whatever width it was built with.
        table.LocationF = new PointF(0, 0);
        table.WidthF = PageWidth - Margins.Left - Margins.Right;
    }

    private void tableHeader_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
    {
		var table = (XRTable)sender;
		table.LocationF = new PointF(0, 0);
		table.WidthF = PageWidth - Margins.Left - Margins.Right;

        foreach (var row in table.Rows.Cast<XRTableRow>())
        {
            // Apart from the positioning it shares with table_BeforePrint, the header handler
            // examines only the row named "month".
            if (string.IsNullOrEmpty(row.Name) || row.Name != "month") continue; 

            // The last cell of the month row is its chart cell, which holds the month labels and
            // divider lines. Only the labels are examined.
            var yearCell = row.Cells[^1];
            foreach (var ctrl in yearCell.Controls)
            {
                if (ctrl is not XRLabel lbl) continue;

                float cellWidth = yearCell.WidthF;
                cellWidth = GraphicsUnitConverter.Convert(cellWidth, System.Drawing.GraphicsUnit.Millimeter, System.Drawing.GraphicsUnit.Document) / 10;
                
                PrintingSystem.Graph.MeasureString(lbl.Text, (int)cellWidth);
            }
        }
	}
}
