/*
 * Holds one bar for the summary chart: its value, its percentage shown as the axis label, an
 * identifier, the name used for its series and legend, and its colour.
 */
using System.Drawing;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting.Layout;
using LanbeVio.Config.Output;
using DevExpress.Spreadsheet;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using LanbeVio.Logics;

namespace LanbeVio.UiControls.ChartControl;

public class SummaryBarChart
{
    public decimal DecimalVal;
    /// <summary>
    /// Shown with two decimals and a percent sign in place of the bar's index label.
    /// </summary>
    public decimal PercentVal;
    public string Identifier;
    public string Name;
    public Color Color;

    public SummaryBarChart(string i, string n, decimal decimalVal, decimal percentVal, Color color)
    {
        DecimalVal = decimalVal;
        PercentVal = percentVal;
        Identifier = i;
        Name = n;
        Color = color;
    }
}
