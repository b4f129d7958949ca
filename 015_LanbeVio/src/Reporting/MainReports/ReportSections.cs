/*
 * Builds a paginated report that shows each section of a SectionReportData as a heading, a header
 * table and a content table. Layout runs once: each section gets its own detail report band, with
 * a group header (optional title, spacer, header table) and a detail band (content table, spacer).
 * Labels and cells are created empty and named with their section (and row) index. Their
 * BeforePrint handlers parse those names back and read the text from _data at print time. In
 * subreport mode the page header, page footer, titles and margins are dropped so the report can be
 * embedded.
 */
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;
using DalneTra;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.MainReports
{
  [DesignerCategory("")]
  public sealed class ReportSections : ReportSingle
  {
    private GroupFooterBand _groupFooter;
    private LayoutParamsSections _layout;
    private SectionReportData _data;
    private readonly bool _subreport;

    /// <summary>
    /// When errorProtocol is set, a gray diagonal watermark is added and Header2 is replaced by the
    /// version from srd.AvaRp.
    /// </summary>
    public ReportSections(SectionReportData srd, bool subReport = false, bool errorProtocol = false)
      : base(srd)
    {
      if (errorProtocol)
      {
        AvaReport.SetTextWatermark(this, "", Color.Gray, 200, null, PrintEnums.WatermarkDirection.Diagonal);
        srd.Header2 = srd.AvaRp.Version;
      }
      this.Name = srd.Name;
      this._layout = srd.LayoutSection;
      this._subreport = subReport;
      // Without a section layout from the data, a default one is built and stored both in the base
      // Layout and in _layout.
      if (this._layout == null)
        this.Layout = this._layout = new LayoutParamsSections(new DruckParamsSections(), this.Resource);
      this._data = srd;
    }

    /// <summary>
    /// Swaps data and layout without rebuilding bands; print handlers read _data later, so the new
    /// sections must match the indices baked into control names. A null argument leaves everything
    /// unchanged.
    /// </summary>
    public void AssignSections(SectionReportData rd)
    {
      if (rd == null)
        return;
      this.Layout = rd.LayoutSection;
      // The cast requires rd.LayoutSection to be a LayoutParamsSections.
      this._layout = (LayoutParamsSections) this.Layout;
      this._data = rd;
    }

    public override void FinalizeReport()
    {
      base.FinalizeReport();
      ReportUtils.FinalizeReport(this.Pages, this.Layout.FirstPage);
    }

    protected override void InitReportFields()
    {
      base.InitReportFields();
      // Placeholder only; InitMainReport replaces it with the configured group footer.
      this._groupFooter = new GroupFooterBand();
    }

    protected override void InitMainReport()
    {
      base.InitMainReport();
      // Only a standalone report gets report header and footer bands.
      if (!this._subreport)
      {
        ReportHeaderBand band1 = AvaReport.InitReportHeader();
        ReportFooterBand band2 = AvaReport.InitReportFooter();
        this.CreateReportBand(this.Bands);
        this._groupFooter = AvaReport.InitGroupFooter();
        this.Bands.AddRange(new Band[3]{ band1, band2, this._groupFooter });
      }
      else
      {
        this.CreateReportBand(this.Bands);
        this._groupFooter = AvaReport.InitGroupFooter();
        this.Bands.AddRange(new Band[1]{ this._groupFooter });
        // A subreport drops page header, page footer and margins so its content fits flush inside
        // the host report.
        this.Bands.Remove(this.PageHeader);
        this.Bands.Remove(this.PageFooter);
        this.Margins = new DXMargins(0.0f, 0.0f, 0.0f, 0.0f);
      }
    }

    private void CreateReportBand(BandCollection parentBandCollection)
    {
      this.InitReportBandContents(parentBandCollection);
    }

    private void InitReportBandContents(BandCollection parentBandCollection)
    {
      // One detail report band per section, using the loop index as the section key; an empty
      // Sections list yields no section bands.
      for (int index = 0; index < this._data.Sections.Count; ++index)
      {
        DetailReportBand detailReportBand = new DetailReportBand()
        {
          Dpi = 254f
        };
        // Forces the band to print even when its data source is empty, since content comes from
        // handlers, not binding.
        detailReportBand.ReportPrintOptions.PrintOnEmptyDataSource = true;
        parentBandCollection.Add(detailReportBand);
        DetailBand detailBand = AvaReport.InitDetailBand();
        GroupHeaderBand groupHeader = AvaReport.InitGroupHeader();
        // The title label is only added for standalone reports.
        if (!this._subreport)
        {
          SubBand titleSubBand = AvaReport.InitTextSubBand();
          // The label is named by section index so its handler can find the title at print time.
          XRLabel xrLabel = this.InitStichwortLabel(index);
          xrLabel.BeforePrint += this.LabelStichwortOnBeforePrint;
          titleSubBand.Controls.AddRange(new XRControl[1]
          {
            xrLabel
          });
          titleSubBand.KeepTogether = true;
          groupHeader.SubBands.AddRange(new SubBand[1]
          {
            titleSubBand
          });
        }
        // A spacer one standard line high separates the title from the header table.
        SubBand headerSpaceSubBand = this.InitSpaceSubBand(this._layout.HeightStandardLine);
        SubBand headerTableSubBand = AvaReport.InitTextSubBand();
        // If the section has no HeaderRow, this table stays without rows.
        headerTableSubBand.Controls.Add(this.InitTable(index, true));
        groupHeader.SubBands.AddRange(new SubBand[2]
        {
          headerSpaceSubBand,
          headerTableSubBand
        });
        detailReportBand.Bands.Add(groupHeader);
        SubBand contentTableSubBand = AvaReport.InitTextSubBand();
        // The content table gets one row per entry in ColumnContent.
        XRTable contentTable = this.InitTable(index, false);
        contentTableSubBand.Controls.Add(contentTable);
        SubBand contentSpaceSubBand = this.InitSpaceSubBand(this._layout.HeightStandardLine);
        detailBand.SubBands.AddRange(new SubBand[2]
        {
          contentTableSubBand,
          contentSpaceSubBand
        });
        detailReportBand.Bands.Add(detailBand);
      }
    }

    private void LabelStichwortOnBeforePrint(object sender, CancelEventArgs e)
    {
      XRLabel xrLabel = sender as XRLabel;
      if (xrLabel == null)
        return;
      // Title labels are named with the bare section index, so the first split part is the whole
      // name.
      int section = ReportSections.GetSectionFromControlName(xrLabel.Name);
      xrLabel.Text = this._data.Sections[section].Title;
    }

    private XRTable InitTable(int section, bool header)
    {
      SectionData sectionData = this._data.Sections[section];
      XRTable xrTable = this.InitTable();
      // Padding is in the 254-dpi unit of the report.
      xrTable.Padding = new PaddingInfo(8f, 254f);
      // Height starts at zero and CanGrow lets the rows determine the real height.
      xrTable.Size = new Size(this._layout.WorkspaceWidth, 0);
      xrTable.CanGrow = true;
      xrTable.BeginInit();
      if (header)
      {
        if (sectionData.HeaderRow != null)
          xrTable.Rows.Add(this.CreateTableRowHeader(section, sectionData.HeaderRow));
      }
      else
      {
        for (int index = 0; index < sectionData.ColumnContent.Count; ++index)
          xrTable.Rows.Add(this.CreateTableRow(section, index, sectionData.ColumnContent[index]));
      }
      xrTable.EndInit();
      return xrTable;
    }

    private void TableCellHeaderOnBeforePrint(object sender, CancelEventArgs e)
    {
      XRTableCell xrTableCell = sender as XRTableCell;
      if (xrTableCell == null)
        return;
      int section = ReportSections.GetSectionFromControlName(xrTableCell.Name);
      // The cell's Index is its position in the row, which matches HeaderRow because cells were
      // created one per entry in the same order.
      TextContent textContent = this._data.Sections[section].HeaderRow[xrTableCell.Index];
      bool? isXml = textContent.Format?.IsXml;
      // A missing Format gives null here, which falls to the plain text branch.
      if (isXml == true)
      {
        // HTML text is shown through a rich text control covering the whole cell instead of the
        // cell's own Text.
        XRRichText richTextBox = AvaReport.InitRichTextBox("", ReportUtils.RichTextContent.Html, new Point(0, 0), xrTableCell.Size, this._layout.FontInfo, false);
        xrTableCell.Controls.Add(richTextBox);
        richTextBox.Html = textContent.Text;
      }
      else
        xrTableCell.Text = textContent.Text;
      if (textContent.Format != null)
        xrTableCell.TextAlignment = textContent.Format.Alignment;
      // Header cells always get borders on all sides; content cells only take borders from their
      // format.
      xrTableCell.Borders = BorderSide.All;
    }

    private void TableCellContentOnBeforePrint(object sender, CancelEventArgs e)
    {
      XRTableCell xrTableCell = sender as XRTableCell;
      if (xrTableCell == null)
        return;
      int section = ReportSections.GetSectionFromControlName(xrTableCell.Name);
      // Content cells carry the row in the second part of their name, e.g. "2|5" gives section 2,
      // row 5.
      int row = ReportSections.GetRowFromCellName(xrTableCell.Name);
      TextContent textContent = this._data.Sections[section].ColumnContent[row][xrTableCell.Index];
      bool? isXml = textContent.Format?.IsXml;
      if (isXml == true)
      {
        XRRichText richTextBox = AvaReport.InitRichTextBox("", ReportUtils.RichTextContent.Html, new Point(0, 0), xrTableCell.Size, this._layout.FontInfo, false);
        xrTableCell.Controls.Add(richTextBox);
        richTextBox.Html = textContent.Text;
      }
      else
        xrTableCell.Text = textContent.Text;
      if (textContent.Format != null)
      {
        // Without a Format, borders and alignment stay as set when the cell was created.
        xrTableCell.Borders = textContent.Format.Border;
        xrTableCell.TextAlignment = textContent.Format.Alignment;
      }
    }

    private static int GetSectionFromControlName(string name)
    {
      // Parses the part before the first '|', e.g. "3|0" or "3" both give 3.
      return ConvertUtils.StringToInt(name.Split('|')[0]);
    }

    private static int GetRowFromCellName(string name)
    {
      // Requires a '|' in the name, which only table cells have.
      return ConvertUtils.StringToInt(name.Split('|')[1]);
    }

    private XRTableRow CreateTableRowHeader(int section, System.Collections.Generic.List<TextContent> content)
    {
      XRTableRow xrTableRow = ReportSections.InitTableRow();
      for (int index = 0; index < content.Count; ++index)
      {
        // Header widths come from ColumnInfoHeader when present, otherwise from ColumnInfo; both
        // are indexed by section, then column, and must have at least as many columns as the row
        // has entries.
        System.Collections.Generic.List<System.Collections.Generic.List<SectionColumnInfo>> list = this._layout.ColumnInfoHeader ?? this._layout.ColumnInfo;
        // Header cells all use row 0 in their name.
        xrTableRow.Cells.Add(this.InitTableCell(section, 0, list[section][index], true));
      }
      return xrTableRow;
    }

    private XRTableRow CreateTableRow(int section, int row, System.Collections.Generic.List<TextContent> content)
    {
      XRTableRow xrTableRow = ReportSections.InitTableRow();
      for (int index = 0; index < content.Count; ++index)
        xrTableRow.Cells.Add(this.InitTableCell(section, row, this._layout.ColumnInfo[section][index], false));
      return xrTableRow;
    }

    private static XRTableRow InitTableRow()
    {
      // Borders start off; cells set their own borders in the print handlers.
      return new XRTableRow() { Dpi = 254f, Weight = 1.0, Borders = BorderSide.None };
    }

    private XRTableCell InitTableCell(
      int section,
      int row,
      SectionColumnInfo colInfo,
      bool header)
    {
      // Weight makes widths relative within the row, e.g. widths 1 and 3 give a quarter and three
      // quarters of the table width.
      XRTableCell xrTableCell = new XRTableCell()
      {
        Dpi = 254f,
        Weight = colInfo.Width,
        TextAlignment = TextAlignment.MiddleLeft,
        Name = header
          ? $"{section}|{0}"
          : $"{section}|{row}",
        Font = (DXFont) (header
          ? this._layout.FontInfoTableHeader.Font.FontValue
          : this._layout.FontInfo.Font.FontValue),
        ForeColor = header
          ? this._layout.FontInfoTableHeader.Color
          : this._layout.FontInfo.Color,
        BackColor = header
          ? this._layout.HeaderColor
          : Color.Empty
      };
      if (header)
        xrTableCell.BeforePrint += this.TableCellHeaderOnBeforePrint;
      else
      {
        xrTableCell.BeforePrint += this.TableCellContentOnBeforePrint;
        // The Tag distinguishes content cells from header cells.
        xrTableCell.Tag = "Content";
      }
      return xrTableCell;
    }

    protected override void InitHeader()
    {
      base.InitHeader();
      GroupHeaderBand groupHeaderBand = AvaReport.InitGroupHeader();
      int currentYposition = this.CurrentYPosition = 0;
      this.CurrentYPosition = currentYposition + (2 * this.Layout.HeightStandardLine + 3 * this.Layout.SpacingY);
      // The caption shows the report Name across the full workspace width.
      XRLabel reportCaption = this.InitHeaderFooterLabelStatic(this.Name, new Point(0, this.CurrentYPosition), this.Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
      this.PageHeader.Controls.Add(reportCaption);
      this.Bands.Add(groupHeaderBand);
    }

    private XRLabel InitStichwortLabel(int section)
    {
      XRLabel xrLabel = new XRLabel();
      // The label starts 30 units high with empty text; WordWrap lets long titles wrap.
      ReportUtils.InitDynamicLabel(xrLabel, "", new Point(0, 0), new Size(this._layout.WorkspaceWidth, 30), this._layout.FontInfo, TextAlignment.MiddleLeft);
      xrLabel.Font = (DXFont) this._layout.FontInfoTitle.Font.FontValue;
      xrLabel.ForeColor = this._layout.FontInfoTitle.Color;
      xrLabel.WordWrap = true;
      // Named by the bare section index, without a row part.
      xrLabel.Name = section.ToString();
      return xrLabel;
    }
  }
}
