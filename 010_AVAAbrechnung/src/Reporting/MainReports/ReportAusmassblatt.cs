/*
 * Builds the Ausmassblatt report as one combined document. Generate creates an empty container
 * report. For each MblDataCollection it builds a part report from a fresh ReportDataMb, renders it
 * and moves its pages into the container. The overridden band hooks fill the page header with
 * optional headlines, the group header with the MbTitle field and the group footer with an
 * optional total-price row and an optional signature box below it. Layout values come from the
 * LayoutParamsMbProtokoll held by the shared ReportDataMb.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.MainReports;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.Reporting.DataTypes;
using AVAAbrechnung.Reporting.Layout;
using AVAAbrechnung.Reporting.ReportData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Drawing;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace AVAAbrechnung.Reporting.MainReports
{
  public class ReportAusmassblatt : ReportMengenberechnung
  {
    /// <summary>
    /// Calls InitLayout on mpd before the cast below, so Layout is a LayoutParamsMbProtokoll when
    /// it is read; this constructor carries the collections that Generate iterates over.
    /// </summary>
    public ReportAusmassblatt(List<MblDataCollection> amBlData, ReportDataMb mpd)
      : base(mpd)
    {
      _amBlData = amBlData;
      _data = mpd;
      _data.InitLayout();
      _layout = (LayoutParamsMbProtokoll)_data.Layout;
    }

    /// <summary>
    /// Expects mpd.Layout to be initialized already, as Generate does before building each part;
    /// _amBlData stays null here.
    /// </summary>
    public ReportAusmassblatt(ReportDataMb mpd) : base(mpd)
    {
      _data = mpd;
      _layout = (LayoutParamsMbProtokoll)_data.Layout;
    }

    protected override void InitReportFields()
    {
      base.InitReportFieldsCore();
      this.Name = Resource.GetString("Title_Ausmassblatt", PrintResourceLanguage.First);
    }

    public override ReportSingle Generate()
    {
      // Container that receives the pages of all part reports, built from the same collections and
      // data as this instance.
      ReportAusmassblatt reportAusmassblatt = new ReportAusmassblatt(_amBlData, _data);
      reportAusmassblatt.InitializeReport();
      var mbDatColl = _amBlData;
      // Without a page break before the title, several collections are merged by CopyAllInOne;
      // otherwise each collection becomes its own part report with its own page sequence.
      if (!this._layout.PageBreakBeforeTitle && _amBlData.Count > 1)
      {
        mbDatColl = MblDataCollection.CopyAllInOne(mbDatColl);
      }
      foreach (MblDataCollection mbData in mbDatColl)
      {
        // InitLayout must run on the new part data before the constructor on the next line casts
        // its Layout.
        ReportDataMb reportDataMb = new ReportDataMb(_data, mbData, _data.DpProto);
        reportDataMb.InitLayout();
        ReportAusmassblatt partReport = new ReportAusmassblatt(reportDataMb);
        // SwitchMargins is read from the shared data, so a value stored by an earlier Generate
        // call affects the parts built now.
        if (_data.SwitchMargins)
        {
          partReport.Layout.SwitchHorizontalMargins();
        }
        partReport.InitializeReport();
        // CreateDocument fills the part's Pages; only entries that are Page objects are moved into
        // the container.
        partReport.CreateDocument();
        foreach (object entry in partReport.Pages)
        {
          if (entry is Page page)
          {
            reportAusmassblatt.Pages.Add(page);
          }
        }
      }
      // Stores the switch on the shared data, so a later Generate on the same data swaps the
      // horizontal margins of every part report.
      if (base.Layout.MirrorHorizontalMargins && !_data.SwitchMargins)
      {
        _data.SwitchMargins = true;
      }
      return reportAusmassblatt;
    }

    protected override void InitHeader(GroupHeaderBand headerBand)
    {
      CurrentYPosition = 0;
      // Headline y lies below two standard lines and three spacings: with HeightStandardLine 40
      // and SpacingY 10 it is 2*40 + 3*10 = 110. Both optional headlines use this same point.
      int titleY = ( 2 * this.Layout.HeightStandardLine ) + ( 3 * this.Layout.SpacingY );
      if (_layout.PrintHeadlineKollaudierung)
      {
        XRLabel labelKollaudierung = InitHeaderFooterLabelStatic(Resource.GetString("AmBl_TitleKollaudierungsliste", PrintResourceLanguage.First), new Point(0, titleY), this.Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
        this.PageHeader.Controls.Add(labelKollaudierung);
      }
      if (_layout.PrintHeadlineSummenliste)
      {
        XRLabel labelSummenliste = InitHeaderFooterLabelStatic(Resource.GetString("AmBl_TitleSummenliste", PrintResourceLanguage.First), new Point(0, titleY), this.Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
        this.PageHeader.Controls.Add(labelSummenliste);
      }
    }

    protected override void AddContentToReportHeader(GroupHeaderBand ghb)
    {
      XRLabel titleLabel = InitDynamicLabel("MbTitle", new Size(this._layout.WorkspaceWidth, this._layout.HeightStandardLine), this._layout.FontInfoTitelsatz, TextAlignment.MiddleLeft);
      ghb.Controls.Add(titleLabel);
    }

    protected override void AddContentToReportFooter(GroupFooterBand gfb)
    {
      CurrentYPosition = 0;

      //InitGesamtwert
      if (_layout.LengthPreis > 0)
      {
        // The total-price row is built only when a price length is configured; label and bound
        // Gesamtpreis value split the row by weight 50 each, at double line height with a bottom
        // rule.
        XRTable table = InitTable(1, _layout.WorkspaceWidth);
        XRTableRow tableRow = InitTableRow();
        table.Rows.Add(tableRow);
        tableRow.Height = this._layout.HeightStandardLine * 2;
        XRTableCell tableCellLabel = InitTableContentCellStatic(tableRow, this._layout.LengthSignatureCell, Resource.GetString("AmBl_Gesamtpreis", PrintResourceLanguage.First), TextAlignment.BottomLeft);
        tableCellLabel.Padding = new PaddingInfo(9, 254);
        tableCellLabel.Weight = 50;
        tableCellLabel.Borders = BorderSide.Bottom;
        XRTableCell tableCellValueGesamtpreis = InitTableContentCell(tableRow, this._layout.LengthSignatureCell, "Gesamtpreis", TextAlignment.BottomRight);
        tableCellValueGesamtpreis.Padding = new PaddingInfo(9, 254);
        tableCellValueGesamtpreis.Weight = 50;
        tableCellValueGesamtpreis.Borders = BorderSide.Bottom;
        tableCellValueGesamtpreis.BeforePrint += CellGpValueOnBeforePrint;

        gfb.Controls.Add(table);

        // Advancing CurrentYPosition places the signature table directly below the price row;
        // without that row it starts at 0.
        CurrentYPosition += tableRow.Height;
      }

      //InitUnterschriftsfeld
      if (_layout.PrintSignatureLine)
      {
        XRTable table = InitTable(1, _layout.WorkspaceWidth);
        table.Top = CurrentYPosition;
        table.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
        XRTableRow tableRow = InitTableRow();
        table.Rows.Add(tableRow);
        // Four standard lines give room above the bottom-aligned captions; the four cells of
        // weight 25 each take a quarter of the width, paired as creator and contractor on the left
        // and checker and client on the right, each pair framed by its outer border.
        tableRow.Height = this._layout.HeightStandardLine * 4;

        XRTableCell tableCellErfasst = InitTableContentCellStatic(tableRow, this._layout.LengthSignatureCell, Resource.GetString("AmBl_erstellt", PrintResourceLanguage.First), TextAlignment.BottomLeft);
        tableCellErfasst.Padding = new PaddingInfo(9, 254);
        tableCellErfasst.Weight = 25;
        tableCellErfasst.Borders = BorderSide.Left | BorderSide.Bottom;

        XRTableCell tableCellErfasstName = InitTableContentCellStatic(tableRow, this._layout.LengthSignatureCell, Resource.GetString("AmBl_Autragnehmer", PrintResourceLanguage.First), TextAlignment.BottomRight);
        tableCellErfasstName.Padding = new PaddingInfo(9, 254);
        tableCellErfasstName.Weight = 25;
        tableCellErfasstName.Borders = BorderSide.Right | BorderSide.Bottom;

        XRTableCell tableCellGeprueft = InitTableContentCellStatic(tableRow, this._layout.LengthSignatureCell, Resource.GetString("AmBl_geprueft", PrintResourceLanguage.First), TextAlignment.BottomLeft);
        tableCellGeprueft.Padding = new PaddingInfo(9, 254);
        tableCellGeprueft.Weight = 25;
        tableCellGeprueft.Borders = BorderSide.Left | BorderSide.Bottom;

        XRTableCell tableCellGeprueftName = InitTableContentCellStatic(tableRow, this._layout.LengthSignatureCell, Resource.GetString("AmBl_Autraggeber", PrintResourceLanguage.First), TextAlignment.BottomRight);
        tableCellGeprueftName.Padding = new PaddingInfo(9, 254);
        tableCellGeprueftName.Weight = 25;
        tableCellGeprueftName.Borders = BorderSide.Right | BorderSide.Bottom;

        gfb.Controls.Add(table);
      }
    }

    private void CellGpValueOnBeforePrint(object sender, CancelEventArgs e)
    {
    }

    public override void GenerateReport()
    {
      FinalizeReport();
    }

    private readonly List<MblDataCollection> _amBlData;

    private readonly ReportDataMb _data;

    private readonly LayoutParamsMbProtokoll _layout;
  }
}
