/*
 * Works out the page geometry for a schedule chart with date scales along the top and one content
 * row per line. The constructor copies fonts, colours and numbering mode from the print
 * parameters. It keeps one flag per date scale in EnableTableHeaderRow, and picks the finest
 * enabled scale as GridType. It also sizes the header and content rows from font heights.
 * SetStartAndEndDate has to run once the real dates are known: it turns off scales that no longer
 * fit and recomputes HeaderRowCount and GridType. Read those two fields only after that call.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using System;
using System.Drawing;
using System.Linq;

namespace LanbeVio.Reporting.Layout;

public class LayoutParamsBauzeitplan : LayoutParams
{
    public bool StichwortCapitalized;

    public AvaDateTime StartDate;
    public AvaDateTime EndDate;

    public PrintFormatObject FontInfoTitle;
    public PrintFormatObject FontInfoDate;
    public PrintFormatObject FontInfoPosNumber;
    public PrintFormatObject FontInfoStichwort;
    public PrintFormatObject FontInfoBars;

    public Color ColorL1;
    public Color ColorL2;
    public Color ColorL3;
    public Color ColorL4;

    public PrintEnums.PrintContentNummerierung NumberingMode;

    public int HeightContentRow;
    public int HeightHeaderRow;
    public int HeaderRowCount;

    /// <summary>
    /// Subtracted once from the usable height in GetMaxRowCount and once from the chart width in
    /// GetChartWidth.
    /// </summary>
    public const int DevxPrintSecurityGap = 10;  //to avoid device specific sporadic errors

    /// <summary>
    /// These four properties are views onto slots of EnableTableHeaderRow, so the array has to
    /// exist before any of them is set.
    /// </summary>
    public bool PrintYear
    {
        get { return EnableTableHeaderRow[(int)BauzeitGridType.Year]; }
        set { EnableTableHeaderRow[(int)BauzeitGridType.Year] = value; }
    }
    public bool PrintMonth
    {
        get { return EnableTableHeaderRow[(int)BauzeitGridType.Month]; }
        set { EnableTableHeaderRow[(int)BauzeitGridType.Month] = value; }
    }
    public bool PrintWeek
    {
        get { return EnableTableHeaderRow[(int)BauzeitGridType.Week]; }
        set { EnableTableHeaderRow[(int)BauzeitGridType.Week] = value; }
    }
    public bool PrintDay
    {
        get { return EnableTableHeaderRow[(int)BauzeitGridType.Day]; }
        set { EnableTableHeaderRow[(int)BauzeitGridType.Day] = value; }
    }

    public int MinWidthGridCell;
    public int MaxWidthGridCell;

    public int WidthColPosition;

    public bool PrintColStichwort;
    public int WidthColStichwort;

    /// <summary>
    /// Indexed by (int)BauzeitGridType; each true slot is one header row to draw.
    /// </summary>
    public bool[] EnableTableHeaderRow;
    /// <summary>
    /// This is the finest enabled scale, which is the last true slot, because the enum runs from
    /// Year (0) to Day (3).
    /// </summary>
    public BauzeitGridType GridType;

    public enum BauzeitGridType
    {
        Year = 0,
        Month = 1,
        Week = 2,
        Day = 3,
    }

    public LayoutParamsBauzeitplan(DruckParamsBauzeitplan dp, AvaResource resource) : base(dp, resource)
    {
        StichwortCapitalized = dp.StichwortCapitalized;

        FontInfoTitle = dp.FTitle;
        FontInfoDate = dp.FDate;
        FontInfoPosNumber = dp.FPositionsnummer;
        FontInfoStichwort = dp.FStichwort;
        FontInfoBars = dp.FBars;

        ColorL1 = dp.ColorL1;
        ColorL2 = dp.ColorL2;
        ColorL3 = dp.ColorL3;
        ColorL4 = dp.ColorL4;

        NumberingMode = dp.PrintModeNummer;

        // Without a user-defined duration, both dates stay unset until SetStartAndEndDate replaces
        // them.
        StartDate = dp.ShowUserDefinedDuration ? dp.UserDefinedStartDate : new AvaDateTime(false);
        EndDate = dp.ShowUserDefinedDuration ? dp.UserDefinedEndDate : new AvaDateTime(false);

        // The length is the largest enum value plus one, which gives 4 slots, one per scale.
        int gridTypes = (int)Enum.GetValues(typeof(BauzeitGridType)).Cast<BauzeitGridType>().Max() + 1;
        EnableTableHeaderRow = new bool[gridTypes];

        PrintYear = dp.PrintYear;
        PrintMonth = dp.PrintMonth;
        PrintWeek = dp.PrintWeek;
        PrintDay = dp.PrintDay;

        // If no scale is chosen, Year is forced on so that at least one header row exists and
        // LastIndexOf cannot return -1.
        HeaderRowCount = EnableTableHeaderRow.Count(c => c);
        if (HeaderRowCount == 0)
        {
            PrintYear = true;
            HeaderRowCount = 1;
        }
        // Example: with Year and Week enabled the flags are [true,false,true,false], so
        // LastIndexOf gives 2, which is Week.
        GridType = (BauzeitGridType)Array.LastIndexOf(EnableTableHeaderRow, true);

        MinWidthGridCell = 50;
        MaxWidthGridCell = 200;
        WidthColPosition = 250;
        PrintColStichwort = dp.PrintStichwortColumn;
        WidthColStichwort = dp.PrintStichwortColumn ? 500 : 200;

        HeightHeaderRow = Math.Max(PrintUtils.GetStringHeight(dp.FTitle.Font), PrintUtils.GetStringHeight(dp.FDate.Font));
        HeightContentRow = PrintUtils.GetStringHeight(dp.FStichwort.Font);
        // When numbers are printed, the row must fit the taller of the keyword and number fonts.
        // With no numbers but a keyword column, half the position width moves to the keyword
        // column (500 + 125 = 625) and the position column becomes 0.
        if (NumberingMode != PrintEnums.PrintContentNummerierung.NoNumber)
        {
            HeightContentRow = Math.Max(HeightContentRow, PrintUtils.GetStringHeight(dp.FPositionsnummer.Font));
        }
        else if (PrintColStichwort)
        {
            WidthColStichwort += WidthColPosition / 2;
            WidthColPosition = 0;
        }
        // Header rows get three vertical spacings and content rows get one.
        HeightHeaderRow += (3 * SpacingY);
        HeightContentRow += SpacingY;
    }

    public int GetMaxRowCount()
    {
        int innerHeight = PageHeight - MarginTop - MarginBottom - HeightPageHeader - HeightPageFooter - DevxPrintSecurityGap;
        int heightHeader = HeightHeaderRow * HeaderRowCount;
        // The division truncates, so a partial row is dropped. Example: inner height 2000 minus 2
        // header rows of 60 leaves 1880, and 1880 / 40 gives 47 rows.
        return (innerHeight - heightHeader) / HeightContentRow;  //Max number of possible lines
    }

    public int GetChartWidth()
    {
        return PageWidth - MarginLeft - MarginRight - WidthColPosition - WidthColStichwort - DevxPrintSecurityGap;
    }

    public int GetMaxDateColCount()
    {
        // Rounds down, so every column is at least MinWidthGridCell wide; a chart width of 1230
        // gives 24.
        return GetChartWidth() / MinWidthGridCell; // Max number of possible columns
    }

    public int GetMinDateColCount()
    {
        // Rounds up, so no column exceeds MaxWidthGridCell; 1230 / 200 = 6.15 gives 7.
        return (int)Math.Ceiling((decimal)GetChartWidth() / MaxWidthGridCell);
    }

    public void SetStartAndEndDate(AvaDateTime startDate, AvaDateTime endDate, AvaError ae)
    {
        // A plan without dates gives unset dates, which stand for today; an unset date answers the
        // current time at each call, so the header's loops up to EndDate never reached it. Both
        // are taken as dates once here.
        StartDate = new AvaDateTime(startDate.ToDateTime());
        EndDate = new AvaDateTime(endDate.ToDateTime());

        // The day count includes both ends, so equal start and end dates count as 1 day.
        int daysDuration = (EndDate.ToDateTime() - StartDate.ToDateTime()).Days + 1;
        int maxDateColCount = GetMaxDateColCount();

        // Each scale stays on only if the duration is strictly below the column count times the
        // days per unit (30, 7, 1). Example: with 24 columns and 200 days, Month (720) stays while
        // Week (168) and Day (24) are dropped. A warning goes to ae only for a scale that was on
        // and got switched off; Year is never dropped.
        bool prevPrintMonth = PrintMonth;
        PrintMonth = PrintMonth && daysDuration < maxDateColCount * 30;
        if (prevPrintMonth != PrintMonth)
            ae.OnError("Bauzeit-Skalen", ErrorType.Warning, "Skala Monat wurde aufgrund von Platzmangel nicht gedruckt!");

        bool prevPrintWeek = PrintWeek;
        PrintWeek = PrintWeek && daysDuration < maxDateColCount * 7;
        if (prevPrintWeek != PrintWeek)
            ae.OnError("Bauzeit-Skalen", ErrorType.Warning, "Skala Woche wurde aufgrund von Platzmangel nicht gedruckt!");

        bool prevPrintDay = PrintDay;
        PrintDay = PrintDay && daysDuration < maxDateColCount;
        if (prevPrintDay != PrintDay)
            ae.OnError("Bauzeit-Skalen", ErrorType.Warning, "Skala Tag wurde aufgrund von Platzmangel nicht gedruckt!");

        // Recounted after the drops, using the same fallback to Year as the constructor.
        HeaderRowCount = EnableTableHeaderRow.Count(c => c);
        if (HeaderRowCount == 0)
        {
            PrintYear = true;
            HeaderRowCount = 1;
        }

        GridType = (BauzeitGridType)Array.LastIndexOf(EnableTableHeaderRow, true);
    }
}
