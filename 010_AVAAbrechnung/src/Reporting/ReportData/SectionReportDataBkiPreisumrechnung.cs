/*
 * Turns BKI price conversion results into section data for a section report. Each non-empty entry
 * of the sorted dictionary becomes one section with a title, a header row, one row per
 * LtUrCalcData and two column-width lists. Optional columns for BKI, chaining factor, change,
 * reduced change and conversion percentage appear only when the layout or the collection flags ask
 * for them. The same conditions, in the same order, decide the header cells, row cells, header
 * widths and content widths. Sections, ColumnInfoHeader and ColumnInfo are appended together, so
 * the three lists stay index-aligned in key order.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.BkIndex;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using DevExpress.XtraPrinting;
using System.Text;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.ReportData
{
  public class SectionReportDataBkiPreisumrechnung : SectionReportData
  {
    public SectionReportDataBkiPreisumrechnung(HeaderData hd, SortedDictionary<string, LtUrCalcDataCollection> dataCol, LayoutParamsBkiPreisumrechnung layout)
      : base(hd)
    {
      // HeaderColor comes from the BKI layout; ColumnInfoHeader starts empty and receives one
      // width list per section below.
      this.Sections = new List<SectionData>();

      //Creating Layout
      this.LayoutSection = new LayoutParamsSections(new DruckParamsSections(), this.Resource)
      {
        HeaderColor = layout.HeaderColor,
        ColumnInfoHeader = new List<List<SectionColumnInfo>>(),
      };

      //Data
      //BKI Sections
      foreach (var kvp in dataCol)
      {
        // Skipping empty collections before any list is touched keeps Sections and both
        // column-info lists aligned.
        if (kvp.Value.Count == 0) continue;
        // The key minus its last two characters is the shown index; a key ending in '0' is titled
        // Lohn and any other Sonstiges, so key IDX10 gives 'IDX - Lohn' and IDX11 gives 'IDX -
        // Sonstiges'.
        string index = kvp.Key[..^2];
        bool containsVerkettung = kvp.Value.ContainsVerkettungsfaktor;

        SectionData sectionData = new SectionData()
        {
          HeaderRow = [],
          Title = index + " - " + (kvp.Key.EndsWith('0') ? "Lohn" : "Sonstiges"),
          ColumnContent = [],
        };
        // The empty first header cell sits above both the Leistungsteil index and description
        // columns; its header width 125 equals the content widths 25 + 100.
        sectionData.HeaderRow.Add(new TextContent(""));
        if (layout.PrintBki)
        {
          sectionData.HeaderRow.Add(new TextContent("BKI"));
        }
        sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_LetzteErhoehung", PrintResourceLanguage.First))
         { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
        sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_LetzterWert", PrintResourceLanguage.First))
        { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
        if (containsVerkettung)
        {
          sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_Original", PrintResourceLanguage.First))
          { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
          sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_Verkettungsfaktor", PrintResourceLanguage.First))
          { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
        }
        // The column of current values is headed by the index itself.
        sectionData.HeaderRow.Add(new TextContent(index)
        { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
        if (kvp.Value.ContainsAenderung)
        {
          sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_Aenderung", PrintResourceLanguage.First))
          { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
          if (kvp.Value.ContainsAbminderung)
          {
            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_AenderungAbgemindert", PrintResourceLanguage.First))
            { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
          }
          if (kvp.Value.ContainsUmr)
          {
            sectionData.HeaderRow.Add(new TextContent(Resource.GetString("Bki_Umrechnungsprozente", PrintResourceLanguage.First))
            { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleCenter } });
          }
        }

        //BKI Content
        foreach (LtUrCalcData calcData in kvp.Value)
        {
          List<TextContent> tmpColl = [];
          TextContent ltIndex = new TextContent(calcData.Leistungsteil.Index);
          TextContent ltDescr = new TextContent(calcData.Leistungsteil.Bezeichnung);
          // With SumSameBkiLt the row also lists every Leistungsteil sharing this BKI, joined with
          // ', ' into the index and description cells.
          if (layout.SumSameBkiLt)
          {
            foreach (Leistungsteil lt in calcData.LeistungsteileWithSameBki)
            {
              ltIndex.Text += ", " + lt.Index;
              ltDescr.Text += ", " + lt.Bezeichnung;
            }
          }

          tmpColl.Add(ltIndex);
          tmpColl.Add(ltDescr);
          if (layout.PrintBki)
          {
            tmpColl.Add(new TextContent(calcData.Bki));
          }
          tmpColl.Add(new TextContent(calcData.LastChange.Index));
          tmpColl.Add(new TextContent(ConvertUtils.DecimalToString(calcData.LastValue, layout.NfpMengen))
          { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
          if (containsVerkettung)
          {
            tmpColl.Add(new TextContent(ConvertUtils.DecimalToString(calcData.CurrentValueOriginal, layout.NfpMengen))
            { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
            // The predefined chaining factor shows four decimals; when none was used the cell is
            // empty, so the row still has as many cells as the header.
            tmpColl.Add(new TextContent(calcData.UsedPredefinedVerkettungsfaktor.HasValue
              ? ConvertUtils.DecimalToString(calcData.UsedPredefinedVerkettungsfaktor.Value, new NumberFormatParams(layout.NfpMengen) { DecimalDigits = 4 })
              : "")
            { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
          }
          tmpColl.Add(new TextContent(ConvertUtils.DecimalToString(calcData.CurrentValue, layout.NfpMengen))
          { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
          if (kvp.Value.ContainsAenderung)
          {
            tmpColl.Add(new TextContent(ConvertUtils.DecimalToString(calcData.Change, layout.NfpMengen))
            { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
            if (kvp.Value.ContainsAbminderung)
            {
              tmpColl.Add(new TextContent(ConvertUtils.DecimalToString(calcData.ChangeDeducted, layout.NfpMengen))
              { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
            }
            if (kvp.Value.ContainsUmr)
            {
              // A missing conversion percentage likewise gives an empty cell rather than a missing
              // one.
              tmpColl.Add(new TextContent(calcData.UrPercent.HasValue ? ConvertUtils.DecimalToString(calcData.UrPercent.Value, layout.NfpMengen) : "")
              { Format = new TextContent.FormatInfo() { Alignment = TextAlignment.MiddleRight } });
            }
          }
          sectionData.ColumnContent.Add(tmpColl);
        }

        //Zusammenfassung evtl. eingefügter Zeilen

        if (layout.SumSameBkiLt && sectionData.ColumnContent.Count == 1 && sectionData.ColumnContent[0][0].Text.Contains(','))
        {
          sectionData.ColumnContent[0][0].Text = "";
          sectionData.ColumnContent[0][1].Text = Resource.GetString("Bki_AlleLeistungsteile", PrintResourceLanguage.First);
        }

        this.Sections.Add(sectionData);

        //Column info
        List<SectionColumnInfo> colInfoHeader = [new SectionColumnInfo(125)];
        // Header widths list the optional columns in the same order as the header row; with every
        // option on they are 125, 100 and eight columns of 50, totalling 625.
        if (layout.PrintBki) colInfoHeader.Add(new SectionColumnInfo(100));
        colInfoHeader.Add(new SectionColumnInfo(50));
        colInfoHeader.Add(new SectionColumnInfo(50));
        if (containsVerkettung)
        {
          colInfoHeader.Add(new SectionColumnInfo(50));
          colInfoHeader.Add(new SectionColumnInfo(50));
        }
        colInfoHeader.Add(new SectionColumnInfo(50));
        if (kvp.Value.ContainsAenderung)
        {
          colInfoHeader.Add(new SectionColumnInfo(50));
          if (kvp.Value.ContainsAbminderung)
          {
            colInfoHeader.Add(new SectionColumnInfo(50));
          }
          if (kvp.Value.ContainsUmr)
          {
            colInfoHeader.Add(new SectionColumnInfo(50));
          }
        }
        this.LayoutSection.ColumnInfoHeader.Add(colInfoHeader);

        // Content widths split the first header column into 25 for the index and 100 for the
        // description, so with all options on the sum is again 625 and header and content columns
        // line up.
        List<SectionColumnInfo> columnInfoContent = [];
        columnInfoContent.Add(new SectionColumnInfo(25));
        columnInfoContent.Add(new SectionColumnInfo(100));
        if (layout.PrintBki) columnInfoContent.Add(new SectionColumnInfo(100));
        columnInfoContent.Add(new SectionColumnInfo(50));
        columnInfoContent.Add(new SectionColumnInfo(50));
        if (containsVerkettung)
        {
          columnInfoContent.Add(new SectionColumnInfo(50));
          columnInfoContent.Add(new SectionColumnInfo(50));
        }
        columnInfoContent.Add(new SectionColumnInfo(50));
        if (kvp.Value.ContainsAenderung)
        {
          columnInfoContent.Add(new SectionColumnInfo(50));
          if (kvp.Value.ContainsAbminderung)
          {
            columnInfoContent.Add(new SectionColumnInfo(50));
          }
          if (kvp.Value.ContainsUmr)
          {
            columnInfoContent.Add(new SectionColumnInfo(50));
          }
        }
        this.LayoutSection.ColumnInfo.Add(columnInfoContent);
      }

      // The section table takes the workspace width of the BKI layout and has no margins of its
      // own.
      this.LayoutSection.PageWidth = layout.WorkspaceWidth;
      this.LayoutSection.MarginLeft = this.LayoutSection.MarginRight = 0;
    }
  }
}
