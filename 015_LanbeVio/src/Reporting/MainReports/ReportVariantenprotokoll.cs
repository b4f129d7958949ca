/*
 * Assembles the complete variant protocol from three datasets: positions switched on, positions
 * switched off and positions with changed quantities. The main detail band gets one sub-band per
 * non-empty dataset, in that order, each hosting its own initialised subreport. A blank line
 * follows the first two sections when they are present. When all three are empty, a fixed message
 * label is shown instead. The page header adds a title naming the compared variants below the base
 * header.
 */
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;

namespace LanbeVio.Reporting.MainReports;

using System.ComponentModel;
using DevExpress.XtraReports.UI;

using Layout;
using ReportData;


[DesignerCategory("")]
public class ReportVariantenprotokoll : ReportSingle
{
    // Postitonsdaten für die Varianten-Protokolle
    private PositionReportDataVarProtokollOnOff _posOutputVarOn;
    /// <summary>
    /// Besides the "on" dataset above, these two feed the "off" and changed-quantity sections.
    /// </summary>
    private PositionReportDataVarProtokollOnOff _posOutputVarOff;
    private PositionReportDataVarProtokollChangedMenge _posOutputVarMenge;

    // Variante 2 Kürzel
    private string _v2K;

    /// <summary>
    /// Kept typed so the section sizes can use protocol-only members such as HeightTitel and
    /// FontInfoTitel.
    /// </summary>
    private LayoutParamsPositionProtokoll _layoutProtokoll;

    /// <summary>
    /// The report pages take the protocol layout, which is measured over the positions of all
    /// three sections; v2K is the title naming the two compared variant groups.
    /// </summary>
    public ReportVariantenprotokoll(PositionReportDataVarProtokollOnOff posOutputVarOn, PositionReportDataVarProtokollOnOff posOutputVarOff,
        PositionReportDataVarProtokollChangedMenge posOutputVarMenge, string v2K, LayoutParamsPositionProtokoll layoutProtokoll) : base(posOutputVarMenge)
    {
        _posOutputVarOn = posOutputVarOn;
        _posOutputVarOff = posOutputVarOff;
        _posOutputVarMenge = posOutputVarMenge;
        _v2K = v2K;
        _layoutProtokoll = layoutProtokoll;
        // Layout is replaced after the base constructor, so every later Init method measures with
        // the protocol layout.
        Layout = layoutProtokoll;
    }



    #region Init-Functions
    protected override void InitReportFields()
    {
        base.InitReportFields();
        // The report name uses the first print language only.
        Name = Resource.GetString("Title_Variantenprotokoll", PrintResourceLanguage.First);
    }

    protected override void InitHeader()
    {
        base.InitHeader();

        // initialize Var protocol top title
        CurrentYPosition = 2 * Layout.HeightStandardLine + 3 * Layout.SpacingY;

        string varTitle =
            $"{Resource.GetString("Title_Variantenprotokoll", PrintResourceLanguage.First)} - {_v2K}";
        XRLabel label = InitHeaderFooterLabelStatic(varTitle, new(0, CurrentYPosition),
            Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
        PageHeader.Controls.Add(label);
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        // The detail report band is bound to the report's DataSource, which comes from the
        // changed-quantity data passed to the base.
        DetailReportBand detailReportBand = AvaReport.InitDetailReportBand("", DataSource, false);
        DetailBand detailBand = AvaReport.InitDetailBand();

        // check if positions present
        var isPosPresent = false;

        // Each section is added only when its dataset holds positions; the same check repeats for
        // the next two sections.
        if (_posOutputVarOn.PositionsPrint.Count > 0)
        {
            SubBand sbPosLine = AvaReport.InitTextSubBand();
            ReportVariantenprotkollOn rptVarOn = new(_posOutputVarOn);
            rptVarOn.InitializeReport();

            AvaReport.InitSubReport(rptVarOn, sbPosLine.Controls);
            detailBand.SubBands.Add(sbPosLine);

            isPosPresent = true;

            // add space band after var output
            detailBand.SubBands.Add(InitSpaceSubBand(_layoutProtokoll.HeightStandardLine));
        }

        if (_posOutputVarOff.PositionsPrint.Count > 0)
        {
            SubBand sbPosLine = AvaReport.InitTextSubBand();
            ReportVariantenprotkollOff rptVarOn = new(_posOutputVarOff);
            rptVarOn.InitializeReport();

            AvaReport.InitSubReport(rptVarOn, sbPosLine.Controls);
            detailBand.SubBands.Add(sbPosLine);

            isPosPresent = true;

            // add space band after var output
            detailBand.SubBands.Add(InitSpaceSubBand(_layoutProtokoll.HeightStandardLine));
        }

        // The changed-quantity section is last, so no space band follows it.
        if (_posOutputVarMenge.PositionsPrint.Count > 0)
        {
            SubBand sbPosLine = AvaReport.InitTextSubBand();
            ReportVariantenprotkollChangedMengen rptVarOn = new(_posOutputVarMenge);
            rptVarOn.InitializeReport();

            AvaReport.InitSubReport(rptVarOn, sbPosLine.Controls);
            detailBand.SubBands.Add(sbPosLine);

            isPosPresent = true;
        }

        // The flag stays false only when all three datasets are empty, and the message then
        // replaces all sections.
        if (!isPosPresent)
        {
            detailBand.Controls.Add(InitStaticLabel("Keine Unterschiede zwischen den Varianten vorhanden!",
                new System.Drawing.Size(_layoutProtokoll.WorkspaceWidth,
                    _layoutProtokoll.HeightTitel), _layoutProtokoll.FontInfoTitel, TextAlignment.MiddleLeft));
        }

        // The detail band has to be placed in the detail report band, and that band in the
        // report's Bands, or nothing prints.
        detailReportBand.Bands.Add(detailBand);
        Bands.Add(detailReportBand);
    }
    #endregion
}
