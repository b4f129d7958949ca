/*
 * Builds a single section of conversion percentages, one row per UmrechnungsprozenteData with five
 * cells: price period, Leistungsteil, two price shares and service periods. Rows form bordered
 * blocks per price period: outer cells get left or right borders and the last row of a block also
 * gets a bottom border.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using DevExpress.XtraPrinting;
using System.Drawing;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData
{
  internal class SectionReportDataUmrechnungsprozente : SectionReportData
  {
    public SectionReportDataUmrechnungsprozente(HeaderData hd, List<UmrechnungsprozenteData> upd, LayoutParamsPositionRechnung layout)
      : base(hd)
    {
      this.Sections = new List<SectionData>();
      this.LayoutSection = new LayoutParamsSections(new DruckParamsSections(), this.Resource);
      this.Header1 = "";
      this.Header2 = "";
      SectionData sectionData = new SectionData() { HeaderRow = new List<TextContent>() };
      this.LayoutSection.HeaderColor = ColorTranslator.FromHtml("#e2ccf7");
      sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Umrechnung_Preisperiode", PrintResourceLanguage.First)));
      sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Umrechnung_Leistungsteil", PrintResourceLanguage.First)));
      // The two price-share headers come from layout.PaNames, which must hold at least two names.
      sectionData.HeaderRow.Add(new TextContent(layout.PaNames[0]));
      sectionData.HeaderRow.Add(new TextContent(layout.PaNames[1]));
      sectionData.HeaderRow.Add(new TextContent(Resource.GetString("ColHeader_Umrechnung_Leistungszeitraeume", PrintResourceLanguage.First)));

      // One width list for the single section; both price-share columns use LengthUrpPa.
      this.LayoutSection.ColumnInfo.AddRange(
      [
        [
          new SectionColumnInfo(layout.LengthUrpPp),
          new SectionColumnInfo(layout.LengthUrpLt),
          new SectionColumnInfo(layout.LengthUrpPa),
          new SectionColumnInfo(layout.LengthUrpPa),
          new SectionColumnInfo(layout.LengthUrpLz)
        ]
      ]);
      sectionData.ColumnContent = [];
      for (int i = 0; i < upd.Count; i++)
      {
        UmrechnungsprozenteData data = upd[i];
        var tmpColls = new List<TextContent>
         {
           new TextContent(data.Preisperiode),
           new TextContent(data.Leistungsteil),
           new TextContent(data.Preisanteil1),
           new TextContent(data.Preisanteil2),
           new TextContent(data.Leistungszeitraum)
         };
        // A row closes its block when it is the last row or the next row starts a different,
        // non-empty price period; the length test comes first, so upd[i + 1] is never read past
        // the end. For periods P1, empty, P2 the first row stays open while the second and third
        // get bottom borders.
        if (upd.Count == i + 1 || (upd[i + 1].Preisperiode != data.Preisperiode && !string.IsNullOrEmpty(upd[i + 1].Preisperiode)))
        {
          tmpColls[0].Format = new TextContent.FormatInfo() { Border = BorderSide.Left | BorderSide.Bottom };
          tmpColls[4].Format = new TextContent.FormatInfo() { Border = BorderSide.Right | BorderSide.Bottom };
        }
        else
        {
          tmpColls[0].Format = new TextContent.FormatInfo() { Border = BorderSide.Left };
          tmpColls[4].Format = new TextContent.FormatInfo() { Border = BorderSide.Right };
        }
        sectionData.ColumnContent.Add(tmpColls);
      }
      // The table width is the conversion overview length, with zero margins.
      this.LayoutSection.PageWidth = layout.LengthTableUrOverview;
      this.LayoutSection.MarginLeft = this.LayoutSection.MarginRight = 0;
      this.Sections.Add(sectionData);
    }
  }
}
