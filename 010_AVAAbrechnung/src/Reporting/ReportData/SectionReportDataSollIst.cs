/*
 * Builds a single table section for the target/actual overview, holding one row per overview entry
 * under a coloured five-cell header. Column widths come from the passed layout, and the page width
 * is set to the layout's workspace width with zero side margins. Amount and percent cells are
 * right-aligned, while the title cell keeps its default alignment.
 */
using System.Drawing;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraPrinting;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData;

public class SectionReportDataSollIst : SectionReportData
{
    public SectionReportDataSollIst(HeaderData hd, List<SollIstOverviewData> upd, LayoutParamsPositionSollIst layout) : base(hd)
    {
        Sections = new();
        // A fresh default section print setup is used, so only the header colour, widths and
        // margins set here differ from it.
        LayoutSection = new LayoutParamsSections(new DruckParamsSections(), Resource);
        SectionData currSec = new SectionData()
        {
            HeaderRow = new List<TextContent>()
        };
        LayoutSection.HeaderColor = ColorTranslator.FromHtml("#e2ccf7");
        // The title and amount columns get empty header cells; only the three percent and
        // difference columns are labelled.
        currSec.HeaderRow.Add(new TextContent(""));
        currSec.HeaderRow.Add(new TextContent(""));
        currSec.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_IstPercent")));
        currSec.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DifferenzBetrag")));
        currSec.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_DifferenzBetragGesamtPercent")));
        // A single set of five widths, matching the five cells in the header and in every row.
        LayoutSection.ColumnInfo.AddRange(new List<List<SectionColumnInfo>>()
        {
            new()
            {
                new SectionColumnInfo(layout.LengthOverviewTitle),
                new SectionColumnInfo(layout.LengthOverviewBetrag),
                new SectionColumnInfo(layout.LengthOverviewPercent),
                new SectionColumnInfo(layout.LengthOverviewDifferenzbetrag),
                new SectionColumnInfo(layout.LengthOverviewGesamtPercent)
            }
        });
        currSec.ColumnContent = new List<List<TextContent>>();
        // An empty list produces a section with the header and no data rows.
        foreach (SollIstOverviewData data in upd)
        {
            List<TextContent> currRow = new()
            {
                new TextContent(data.Title),
                new TextContent(data.Betrag) { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } },
                new TextContent(data.Percent) { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } },
                new TextContent(data.Differenzbetrag) { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } },
                new TextContent(data.Gesamtprozent) { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } }
            };
            currSec.ColumnContent.Add(currRow);
        }
        LayoutSection.PageWidth =layout.WorkspaceWidth;
        // Zero side margins make the table span the full workspace width set just above.
        LayoutSection.MarginLeft = LayoutSection.MarginRight = 0;
        Sections.Add(currSec);
    }
}
