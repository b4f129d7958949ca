/*
 * Builds the bidder-gap comparison report for each position. The page header gets a title that
 * names the calculation group. Each position line gets a quantity and unit subreport on its right
 * edge when quantities are printed. Below the line come an optional long-text band, with a
 * second-language column if one is set, and a band holding the comparison detail subreport. Both
 * subreports take the current position id as their "PosId" parameter.
 */
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using LanbeVio.Reporting.SubReports;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LanbeVio.Reporting.MainReports;

[System.ComponentModel.DesignerCategory("")]
public sealed class ReportBieterlueckenVergleich : ReportPositionsBase
{
    /// <summary>
    /// Holds the same object the base constructor received, typed as the bidder-gap data so its
    /// specific members can be reached.
    /// </summary>
    private readonly PositionReportDataBieterLueckenVergleich _data;
    /// <summary>
    /// Cast from the base Layout; an InvalidCastException is thrown if the base produced a layout
    /// of a different type.
    /// </summary>
    private readonly LayoutParamsPositionBieterlueckenVergleich _layout;

    public ReportBieterlueckenVergleich(PositionReportDataBieterLueckenVergleich bvData)
        : base(bvData)
    {
        _data = bvData;
        _layout = (LayoutParamsPositionBieterlueckenVergleich)Layout;
    }

    protected override void InitHeader(GroupHeaderBand groupHeader)
    {
        // Places the title below two standard lines and three spacings, e.g. HeightStandardLine 40
        // and SpacingY 5 give 2*40+3*5 = 95.
        var yPos = 2 * _layout.HeightStandardLine + 3 * _layout.SpacingY;
        var headerTxt = Resource.GetString("Title_Bieterlueckenvergleich", PrintResourceLanguage.First);
        // The calculation-group title is appended after a "- " separator with no space added
        // before it.
        headerTxt = headerTxt + "- " + Resource.GetVarTitleLv(_data.Msp.CalcGroup);

        XRLabel labelNumbers = InitHeaderFooterLabelStatic(headerTxt, new(0, yPos), _layout.WorkspaceWidth);

        // The label goes into the report's PageHeader, not into the groupHeader passed in.
        PageHeader.Controls.AddRange(new XRControl[] { labelNumbers });
    }

    protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
    {
        List<SubBand> subBands = [];

        // Any long-text mode other than FullLangtext adds no text band at all.
        if (_layout.PrintModeLangtext == PrintContentLangtext.FullLangtext)
        {
            var textSubBand = AvaReport.InitTextSubBand();
            var rtbLt = InitRichTextBox("Langtext", RichTextMode.Langtext, _layout.FontInfoLangtext);
            textSubBand.Controls.Add(rtbLt);

            // Zweite Druckspalte
            if (_layout.PrintSecondLanguage && !string.IsNullOrEmpty(_layout.SecondPrintLanguage))
            {
                XRRichText rtbLangtextScdLang = InitRichTextBox("LangtextScdLang", RichTextMode.LangtextScdLng, _layout.FontInfoLangtext);
                // The second column starts right after the first, e.g. IndentLeft 50 +
                // LengthLangtext 800 + SpacingX 10 = 860.
                rtbLangtextScdLang.Left = _layout.IndentLeft + _layout.LengthLangtext + Layout.SpacingX;
                textSubBand.Controls.Add(rtbLangtextScdLang);
            }

            subBands.Add(textSubBand);
        }

        //Mengen-Einheiten
        if (_layout.PrintMenge)
        {
            // Right-aligns the subreport: its left edge is the workspace width minus the
            // subreport's own page width.
            int lxMenge = Layout.WorkspaceWidth - _layout.MengeEinheitLayout.PageWidth;
            ReportMengeEinheit rpMengeEinheit = new(_data.AvaRp, Resource, Ae, _layout.MengeEinheitLayout)
            {
                DataSource = _data.MengeEinheit.Values.ToList()
            };
            rpMengeEinheit.InitializeReport();

            // Attached to the position line's controls, so it prints beside the line instead of in
            // a returned sub band.
            var srMengeEinheit = AvaReport.InitSubReport(rpMengeEinheit, sbPosLine.Controls);
            srMengeEinheit.ParameterBindings.Add(new ParameterBinding("PosId", Id));
            srMengeEinheit.Left = lxMenge;
            srMengeEinheit.Top = Layout.SpacingY;
        }

        var detailSubBand = AvaReport.InitTextSubBand();
        ReportBieterLueckenVergleichDetail rpBieterLueckenVergleichDetail = new(_data.AvaRp, Resource, Ae, _layout)
        {
            DataSource = _data.BieterLueckenData
        };
        rpBieterLueckenVergleichDetail.InitializeReport();

        var srBieterLueckenVergleichDetail = AvaReport.InitSubReport(rpBieterLueckenVergleichDetail, detailSubBand.Controls);
        srBieterLueckenVergleichDetail.ParameterBindings.Add(new ParameterBinding("PosId", Id));
        srBieterLueckenVergleichDetail.Left = 0;
        // Starts below the position line, one pos-line height plus one spacing from the top of the
        // band.
        srBieterLueckenVergleichDetail.Top = _layout.HeightPosLine + Layout.SpacingY;

        subBands.Add(detailSubBand);

        // The detail band is always returned, after the text band when that one exists.
        return subBands;
    }
}
