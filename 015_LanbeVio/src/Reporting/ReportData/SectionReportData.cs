/*
 * Builds a table-style report made of titled sections. Each section has a header row, rows of
 * TextContent cells and a matching column-width entry in LayoutSection.ColumnInfo. The error
 * protocol uses it through InitErrorDataSections, which groups error contents by severity and adds
 * one section per non-empty severity.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.ReportData;

public class SectionReportData : HeaderData
{
    // Konstruktor, wenn die komplette HeaderData übernommen werden kann (aber keine Dp)
    public SectionReportData(HeaderData hd) : base(hd)
    {
    }

    public string Name { get; set; }

    /// <summary>
    /// Sections[i] and LayoutSection.ColumnInfo[i] describe the same section, because
    /// AddErrorSection appends to both together.
    /// </summary>
    public List<SectionData> Sections;
    public LayoutParamsSections LayoutSection;

    /// <summary>
    /// Starts with no sections and an empty Header1. The HeaderData-only constructor leaves
    /// Sections and LayoutSection null, so sections can be added only after this constructor has
    /// run.
    /// </summary>
    protected SectionReportData(DataControl dc, PrintOutputType ptt, DruckParamsSections dp, HeaderFooterInfo hfi, AvaError ae)
        : base(dc, ptt, dp, hfi, ae)
    {
        Sections = new List<SectionData>();
        LayoutSection = new LayoutParamsSections(dp, Resource);
        Header1 = "";
    }

    /// <summary>
    /// errorProtocol picks PrintOutputType.Error instead of SektionsProtokoll. The header lines are
    /// read from hfi, so hfi must not be null.
    /// </summary>
    public SectionReportData(DataControl dc, string reportTitle, DruckParamsSections dp, HeaderFooterInfo hfi, AvaError ae, bool errorProtocol = false)
        : this(dc, errorProtocol ? PrintOutputType.Error : PrintOutputType.SektionsProtokoll, dp, hfi, ae)
    {
        Name = reportTitle;
        Header1 = hfi.Kopfzeile1;
        Header2 = hfi.Kopfzeile2;
    }
    #region SiGe-Sections


    /// <summary>
    /// The aliases share the underlying value: Fristenliste and TableTimeFrames equal SiGeZeit (0),
    /// and Betroffenheitsliste and TableInvolvement equal SiGeBetroffenheit (1).
    /// </summary>
    public enum Content
    {
        SiGeZeit,
        SiGeBetroffenheit,

        // Other names the callers use for the same contents.
        Fristenliste = SiGeZeit,
        TableTimeFrames = SiGeZeit,
        Betroffenheitsliste = SiGeBetroffenheit,
        TableInvolvement = SiGeBetroffenheit
    }

    #endregion

    #region ErrorProtocol
    public void InitErrorDataSections(IEnumerable<IErrorContent> edCol, string workPath, AvaError ae)
    {
        // Sections are added in the order Fatal, Error, Warning, Information. A severity with no
        // entries produces no section.
        AddErrorSection(edCol, ErrorType.Fatal, "Schwerwiegende Fehler", "Ort", "Fehler");
        AddErrorSection(edCol, ErrorType.Error, "Fehler", "Ort", "Fehler");
        AddErrorSection(edCol, ErrorType.Warning, "Warnungen", "Ort", "Warnung");
        AddErrorSection(edCol, ErrorType.Information, "Informationen", "Ort", "Nachricht");
    }

    private void AddErrorSection(IEnumerable<IErrorContent> edCol, ErrorType errorType, string title, string header2, string header2Text)
    {
        // Anzahl Elemente im Layout pro Kopfzeile
        var has2columns = edCol.Any(x => x.Type == errorType && !string.IsNullOrEmpty(x.Place2));

        // If any entry of this type has a Place2, the whole section uses three columns, and
        // entries without one get an empty middle cell. For example, three warnings of which one
        // has Place2 give three rows of three cells.
        var errors = edCol.Where(e => e.Type == errorType).ToList();
        if (errors.Count > 0)
        {
            // Section erstellen:
            var secs = new SectionData { Title = title };

            // The header row's cell count matches each data row: header2, then an empty middle
            // header when needed, then header2Text.
            secs.HeaderRow = has2columns
                ? new List<TextContent> { new TextContent(header2), new TextContent(""), new TextContent(header2Text) }
                : new List<TextContent> { new TextContent(header2), new TextContent(header2Text) };


            secs.ColumnContent = new List<List<TextContent>>();
            foreach (var e in errors)
            {
                // The error text cell uses Dp.FStandard as its font and goes through the XML path
                // when e.IsXml is set.
                secs.ColumnContent.Add(has2columns
                    ? new List<TextContent> { new TextContent(e.Place), new TextContent(e.Place2), new TextContent(e.Error, e.IsXml, Dp.FStandard) }
                    : new List<TextContent> { new TextContent(e.Place), new TextContent(e.Error, e.IsXml, Dp.FStandard) });
            }

            Sections.Add(secs);
            // The widths are 100/100/400 for three columns and 100/400 for two, so the error text
            // gets the widest column.
            LayoutSection.ColumnInfo.Add(has2columns
                ? new List<SectionColumnInfo> { new SectionColumnInfo(100), new SectionColumnInfo(100), new SectionColumnInfo(400) }
                : new List<SectionColumnInfo> { new SectionColumnInfo(100), new SectionColumnInfo(400) });
        }
    }
    #endregion
}

public class TextContent
{
    public TextContent(string text)
    {
        Text = text;
        Format = new FormatInfo();
    }

    /// <summary>
    /// A plain string stands for a cell with the default format.
    /// </summary>
    public static implicit operator TextContent(string text) => new(text);

    /// <summary>
    /// When xml is true, the stored Text is the result of ReportUtils.AdeptXmlString on text with
    /// pfo, not text itself.
    /// </summary>
    public TextContent(string text, bool xml, Config.Datatypes.PrintFormatObject pfo)
    {
        Text = text;
        Format = new FormatInfo
        {
            IsXml = xml,
            FontInfo = pfo
        };
        if (xml)
        {
            Text = Reporting.Logics.ReportUtils.AdeptXmlString(pfo, text);
        }
    }

    public string Text;
    public FormatInfo Format;

    public class FormatInfo
    {
        public bool IsXml;
        public Config.Datatypes.PrintFormatObject FontInfo;
        /// <summary>
        /// By default a cell is aligned middle-left with a border on all four sides. Neither
        /// constructor changes these values.
        /// </summary>
        public DevExpress.XtraPrinting.TextAlignment Alignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
        public DevExpress.XtraPrinting.BorderSide Border = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
    }
}

public class SectionData
{
    public string Title { get; set; }
    public string Description { get; set; }
    public List<TextContent> HeaderRow { get; set; }
    public List<List<TextContent>> ColumnContent { get; set; }
}
