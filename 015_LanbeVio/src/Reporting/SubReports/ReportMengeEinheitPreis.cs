/*
 * Container report for a position's quantity and price-bar area. Its detail band holds sub-bands
 * that carry sub-reports, each tied to this report's PosId through a ParameterBinding.
 * InitMainReport sizes the page, then creates a normal sub-band. When OG single quantities,
 * two-part price bars or Akz quantities are printed, it also creates an extended sub-band placed
 * before the normal one. Quantity sub-reports go into this first pair. Price-bar sub-reports go
 * into the same pair or into a second, separate pair, and a second-currency set is added when
 * enabled. BeforePrint handlers cancel the sub-bands for positions without a price-bar entry. In
 * the combined-OG mode, the extended band's handler bottom-aligns the price bar with the quantity
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
// ReSharper disable AssignNullToNotNullAttribute

namespace LanbeVio.Reporting.SubReports;

public class ReportMengeEinheitPreis : AvaReport
{
    public Parameter PosId { get; set; }
    private PositionReportDataLv _posData;
    private LayoutParamsPositionLv _layout;

    public ReportMengeEinheitPreis(PositionReportDataLv posData, LayoutParamsPositionLv layout, LanbeVio.DataTypes.Localization.AvaResource resource, LanbeVio.DataTypes.Error.AvaError ae)
        : base(posData.AvaRp, layout, resource, ae)
    {
        _posData = posData;
        _layout = layout;
    }

    protected override void InitReportFields()
    {
        PosId = new Parameter { Visible = false, Name = "PosId", Value = 0 };
        Parameters.Add(PosId);
    }

    protected override void InitMainReport()
    {
        base.InitMainReport();

        // Width is LengthMengePreis. Height is the price-bar block height plus one standard line
        // plus SpacingY, e.g. 300 + 50 + 20 = 370.
        PageSize = new(_layout.LengthMengePreis, _layout.LayoutParamsPreisleiste.HeightBlock + _layout.LayoutParamsPreisleiste.HeightStandardLine + _layout.SpacingY);
        Margins = new DXMargins(0, 0, 0, 0);

        var detailband = InitDetailBand();
        Bands.AddRange(new Band[] { detailband });

        // The first pair of sub-bands is always created and holds the quantity sub-reports.
        InitSubBands(detailband, out SubBand mengePreisleiste, out SubBand mengePreisleisteExt);
        if (_layout.PrintMenge)
        {
            PrintMenge(mengePreisleisteExt, mengePreisleiste);
        }

        if (!_layout.PrintPreisleiste)
        {
            return;
        }
        SubBand mengePreisleisteSeparate = null, mengePreisleisteSeparateExt = null;
        // A second InitSubBands call appends another pair after the first, so separate price bars
        // print below the quantities.
        if (_layout.MengePreisleisteSeparate)
        {
            InitSubBands(detailband, out mengePreisleisteSeparate, out mengePreisleisteSeparateExt);
        }
        PrintPreisleisten(_layout.MengePreisleisteSeparate ? mengePreisleisteSeparateExt : mengePreisleisteExt, _layout.MengePreisleisteSeparate ? mengePreisleisteSeparate : mengePreisleiste, false);

        // The second currency reuses the same sub-bands and adds another set of sub-reports bound
        // to PreisleistePreisCur2, offset from the first set.
        if (_layout.PrintSecondCurrency && _layout.PrintSecondCurrencyPreisleisten)
        {
            PrintPreisleisten(_layout.MengePreisleisteSeparate ? mengePreisleisteSeparateExt : mengePreisleisteExt, _layout.MengePreisleisteSeparate ? mengePreisleisteSeparate : mengePreisleiste, true);
        }
    }

    private void PrintPreisleisten(SubBand sbExt, SubBand sb, bool secondCurrency)
    {
        // The extended part is built only in two-part modes. InitSubBands creates sbExt in exactly
        // those modes, so it is not null here.
        if (_layout.PrintPreisleistenArt >= PreisleistenMode.TwoParts)
        {
            var srBezeichnung0 = new ReportPreisleisteExt(_posData.AvaRp,
                Resource, Ae, _layout.LayoutParamsPreisleiste)
            {
                DataSource = secondCurrency ? _posData.PreisleistePreisCur2.Values.ToList() : _posData.PreisleistePreis.Values.ToList()
            };
            srBezeichnung0.InitializeReport();

            var srBezeichnungExtReport = InitSubReport(srBezeichnung0, sbExt.Controls);
            // MengePreisleisteExtBeforePrint looks up this name to find the sub-report.
            srBezeichnungExtReport.Name = "srPreisleisteExt";
            // The sub-report is right-aligned in the container: 1000 - 400 = 600. For the second
            // currency in two-part mode, it moves further left by width plus spacing: 600 - (400 +
            // 30) = 170.
            srBezeichnungExtReport.Left = _layout.LengthMengePreis - _layout.LayoutParamsPreisleiste.PageWidth;
            if (secondCurrency && _layout.LayoutParamsPreisleiste.Mode >= PreisleistenMode.TwoParts)
            {
                srBezeichnungExtReport.Left -= _layout.LayoutParamsPreisleiste.PageWidth + _layout.SpacingEinheitPreisleiste;
            }
            srBezeichnungExtReport.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
            srBezeichnungExtReport.Top = _layout.LayoutParamsPreisleiste.SpacingBeforePreisleiste;
        }

        //SUBREPORT PREISLEISTE

        var srBezeichnung = new ReportPreisleiste(_posData.AvaRp,
            Resource, Ae, _layout.LayoutParamsPreisleiste)
        {
            DataSource = secondCurrency ? _posData.PreisleistePreisCur2.Values.ToList() : _posData.PreisleistePreis.Values.ToList()
        };
        srBezeichnung.InitializeReport();
        var srBezeichnungReport = InitSubReport(srBezeichnung, sb.Controls);
        srBezeichnungReport.Left = _layout.LengthMengePreis - _layout.LayoutParamsPreisleiste.PageWidth;
        if (secondCurrency && _layout.LayoutParamsPreisleiste.Mode >= PreisleistenMode.TwoParts)
        {
            srBezeichnungReport.Left -= _layout.LayoutParamsPreisleiste.PageWidth + _layout.SpacingEinheitPreisleiste;
        }

        // In one-line modes, the second currency sits one block lower: with HeightBlock 120 and
        // spacing 10, Top is 130 instead of 10. In two-part modes, Top is left unchanged.
        if (_layout.LayoutParamsPreisleiste.Mode < PreisleistenMode.TwoParts)
        {
            srBezeichnungReport.Top = (secondCurrency ? _layout.LayoutParamsPreisleiste.HeightBlock : 0) + _layout.LayoutParamsPreisleiste.SpacingBeforePreisleiste;
        }
        srBezeichnungReport.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
    }

    private void PrintMenge(SubBand sbExt, SubBand sb)
    {
        XRSubreport srMengeExt = null;
        // This condition is a subset of the one in InitSubBands, so sbExt exists whenever it is
        // used here.
        if (_layout.PrintAkzMengen || _layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen)
        {
            var srMengeEinheitOgExt = new ReportMengeEinheitOgExt(_posData.AvaRp,
                                                                  Resource, Ae, _layout.MengeEinheit)
            {
                DataSource = _posData.MengeEinheit.Values.ToList()
            };
            srMengeEinheitOgExt.InitializeReport();

            srMengeExt = InitSubReport(srMengeEinheitOgExt, sbExt.Controls);
            srMengeExt.Name = "srMengeExt";
            // When the area is separate, the block is aligned to the right edge of the container;
            // otherwise it starts at x 0.
            srMengeExt.Left = _layout.MengePreisleisteSeparate ? _layout.LengthMengePreis - _layout.MengeEinheit.PageWidth : 0;
            srMengeExt.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
        }

        var srMengeEinheit = new ReportMengeEinheit(_posData.AvaRp, Resource, Ae, _layout.MengeEinheit)
        {
            DataSource = _posData.MengeEinheit.Values.ToList()
        };
        srMengeEinheit.InitializeReport();
        var srMenge = InitSubReport(srMengeEinheit, sb.Controls);
        // In one-line price-bar modes, the quantity moves down by SpacingBeforePreisleiste so it
        // lines up with the price bar that shares its sub-band.
        srMenge.Top = _layout.PrintPreisleiste && (_layout.PrintPreisleistenArt == PreisleistenMode.OneLine || _layout.PrintPreisleistenArt == PreisleistenMode.OneLineWithoutParts) ? _layout.LayoutParamsPreisleiste.SpacingBeforePreisleiste : 0;
        srMenge.Left = _layout.MengePreisleisteSeparate ? _layout.LengthMengePreis - _layout.MengeEinheit.PageWidth : 0;
        srMenge.ParameterBindings.Add(new ParameterBinding("PosId", PosId));
    }

    /// <summary>
    /// The extended band is added before the normal one, so it prints above it. It exists only in
    /// the listed modes and is otherwise null.
    /// </summary>
    private void InitSubBands(DetailBand detail, out SubBand sbMengePreisleiste, out SubBand sbMengePreisleisteExt)
    {
        sbMengePreisleiste = InitTextSubBand();
        sbMengePreisleiste.BeforePrint += MengePreisleisteBeforePrint;
        sbMengePreisleisteExt = null;
        if (_layout.PrintModeOg == PrintContentOGs.OgZusammengefasstWithEinzelmengen || _layout.PrintPreisleistenArt >= PreisleistenMode.TwoParts || _layout.PrintAkzMengen)
        {
            sbMengePreisleisteExt = InitTextSubBand();
            sbMengePreisleisteExt.BeforePrint += MengePreisleisteExtBeforePrint;
            detail.SubBands.Add(sbMengePreisleisteExt);
        }
        detail.SubBands.Add(sbMengePreisleiste);
    }

    private void MengePreisleisteBeforePrint(object sender, CancelEventArgs e)
    {
        var posId = (int)PosId.Value;
        // A position with no main-currency price-bar entry cancels the whole band, including the
        // quantity sub-report inside it.
        if (!_posData.PreisleistePreis.ContainsKey(posId))
        {
            e.Cancel = true;
        }
    }
    private void MengePreisleisteExtBeforePrint(object sender, CancelEventArgs e)
    {
        var posId = (int)PosId.Value;
        if (!_posData.PreisleistePreis.ContainsKey(posId))
        {
            e.Cancel = true;
            return;
        }
        // Outside the combined-OG mode, the band prints with the sub-reports' own positions and
        // heights.
        if (_layout.PrintModeOg != PrintContentOGs.OgZusammengefasstWithEinzelmengen)
        {
            return;
        }
        XRSubreport srPreisleiste = null, srMenge = null;

        var subBand = (SubBand)sender;
        if (subBand == null)
        {
            return;
        }

        // The two sub-reports are found by the names given in PrintPreisleisten and PrintMenge;
        // any other control is ignored.
        foreach (XRControl control in subBand.Controls)
        {
            if (!(control is XRSubreport subreport))
            {
                continue;
            }

            if (subreport.Name == "srPreisleisteExt")
            {
                srPreisleiste = subreport;
            }
            else if (subreport.Name == "srMengeExt")
            {
                srMenge = subreport;
            }
        }

        // The alignment needs both sub-reports. In other combinations, the band keeps its default
        // layout.
        if (srPreisleiste == null || srMenge == null)
        {
            return;
        }
        srPreisleiste.Top = 0;

        var mengeEinheit = _posData.MengeEinheit[((int)PosId.Value)];
        // Price-bar height is (line + 2 * SpacingY) * PaCount, e.g. (50 + 2 * 5) * 3 = 180.
        var preisleisteHeightExt = (_layout.LayoutParamsPreisleiste.HeightStandardLine + 2 * _layout.LayoutParamsPreisleiste.SpacingY) * _layout.PaCount;
        //Jeder Zeilenumbruch erschaffte einen Eintrag im Array
        var mengeHeight = _layout.MengeEinheit.HeightStandardLine * mengeEinheit.OgMengen.Split('\n').Length;

        // Quantity height counts the lines of OgMengen: two '\n' give 3 lines, so 3 * 50 = 150.
        // Growth is switched off so these fixed heights hold.
        subBand.CanGrow = srPreisleiste.CanGrow = srMenge.CanGrow = false;
        srMenge.Height = mengeHeight;
        srPreisleiste.Height = preisleisteHeightExt;

        // A taller quantity block pushes the price bar down so the bottoms align: 240 vs 180 gives
        // Top 60 and a band height of 240. Otherwise the band takes the price-bar height and Top
        // stays 0.
        if (mengeHeight > preisleisteHeightExt)
        {
            srPreisleiste.Top = mengeHeight - preisleisteHeightExt;
            subBand.Height = srMenge.Height;
            return;
        }
        subBand.Height = srPreisleiste.Height;
    }
}
