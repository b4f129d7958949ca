/*
 * Draws a horizontal bar chart of summary values into either a report chart or an interactive
 * chart control. Each Draw call picks a number format and statistic line styles, scans the bars
 * for minimum, maximum and mean, and chooses a power-of-thousand scale factor. It then hooks the
 * label handlers, builds one series per bar and sets up the diagram. The statistics and the scale
 * factor live in fields that DrawSeries and DrawDiagram read, so the two calculation steps must
 * run before them. Point labels show the unscaled value, and axis labels show each bar's
 * percentage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Reporting.Layout;
using LanbeVio.Config.Output;
using DevExpress.Spreadsheet;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;
using LayoutParams = LanbeVio.Reporting.Layout.LayoutParams;
using LanbeVio.Logics;

namespace LanbeVio.UiControls.ChartControl;

public partial class AvaChartControlDevX
{
    /// <summary>
    /// Starts at the smallest value so the first bar always replaces it; reset at the start of
    /// each calculation so a second Draw on the same instance uses only its own data.
    /// </summary>
    private decimal _max = decimal.MinValue;
    /// <summary>
    /// Starts at the largest value so the first bar always replaces it; like the maximum it
    /// is reset for each Draw call.
    /// </summary>
    private decimal _min = decimal.MaxValue;
    /// <summary>
    /// Plain mean of all bar values, set by CalculateStaticalValues and drawn as the middle
    /// statistic line.
    /// </summary>
    private decimal _average;
    /// <summary>
    /// Divisor for bar values and statistic lines: 1, 1000, 1,000,000 or 1,000,000,000, as chosen
    /// by CalculateScaleFactor from the largest absolute value.
    /// </summary>
    private decimal _scaleFactor = 1;
    private NumberFormatParams _nfi;
    /// <summary>
    /// Line styles for the minimum, mean and maximum lines, taken from the overview layout when one
    /// is given and otherwise built with fixed defaults.
    /// </summary>
    private StatLineFormat _statLineMin;
    private StatLineFormat _statLineMittel;
    private StatLineFormat _statLineMax;


    /// <summary>
    /// Bars of the current Draw call, kept so CalculateStaticalValues can scan them.
    /// </summary>
    private List<SummaryBarChart>? _sbcList;

    public void Draw(List<SummaryBarChart> sbcList, XRChart host, LayoutParams layout, bool showStatisticLines = true)
    {
        _nfi = layout.NfpPreise;
        // Only the overview layout carries its own statistic line styles; every other layout falls
        // back to black lines of thickness 2 with dash-dot, solid and dash patterns.
        if (layout is LayoutParamsSpiegelOverview castedLayout)
        {
            _statLineMin = castedLayout.StatLineMinimum;
            _statLineMittel = castedLayout.StatLineMittelwert;
            _statLineMax = castedLayout.StatLineMaximum;
        }
        else
        {
            _statLineMin = new StatLineFormat(true, DashStyle.DashDot, 2, "Minimum", true, Color.Black);
            _statLineMittel = new StatLineFormat(true, DashStyle.Solid, 2, "Mittelwert", true, Color.Black);
            _statLineMax = new StatLineFormat(true, DashStyle.Dash, 2, "Maximum", true, Color.Black);
        }

        _sbcList = sbcList;

        // Order matters: the scale factor is derived from the extremes, and both drawing steps
        // below divide by it.
        CalculateStaticalValues();
        CalculateScaleFactor();

        // Copied into locals so the handlers keep this call's format and factor, even if a later
        // Draw on the same instance changes the fields.
        NumberFormatParams numberFormat = _nfi;
        decimal scaleFactorLocal = _scaleFactor;

        host.CustomDrawSeriesPoint += (sender, e) =>
        {
            // The point holds the scaled value, so multiplying back gives the original: a bar
            // drawn as 2.5 with factor 1,000,000 is labelled as 2,500,000 in the price format.
            decimal value = ConvertUtils.DoubleToDecimal(e.SeriesPoint.Values[0]) * scaleFactorLocal;
            e.LabelText = ConvertUtils.DecimalToString(value, numberFormat);
        };

        host.CustomDrawAxisLabel += (sender, e) =>
        {
            // X-axis labels are the bar indices set in DrawSeries. A label that parses as an index
            // is replaced by the Tag percentage of the point with that argument, so 12.345 becomes
            // "12.35%". The # placeholder drops a leading zero, so 0.5 shows as ".50%".
            if (e.Item.Axis is AxisX && int.TryParse(e.Item.Text, out int index))
            {
                XRChart chart = (XRChart)sender;

                foreach (Series series in chart.Series.Cast<Series>())
                {
                    SeriesPoint? point = series.Points.Cast<SeriesPoint>().FirstOrDefault(p => p.Argument != null && p.Argument.ToString() == index.ToString());
                    if (point?.Tag is decimal percentage)
                    {
                        e.Item.Text = $"{percentage:#.00}%";
                        break;
                    }
                }
            }
        };

        // Caps the legend at half of the chart's width.
        host.Legend.MaxHorizontalPercentage = 50;

        DrawSeries(sbcList, host.Series);
        DrawDiagram((XYDiagram)host.Diagram, host.Legend, showStatisticLines);
    }

    /// <summary>
    /// Same flow as the report overload, but it always uses the default statistic line styles and
    /// adds a tooltip to each bar.
    /// </summary>
    public void Draw(List<SummaryBarChart> sbcList, DevExpress.XtraCharts.ChartControl host, ParamsUi uip, bool showStatisticLines = true)
    {
        _nfi = uip.NfpPreise;
        _statLineMin = new StatLineFormat(true, DashStyle.DashDot, 2, "Minimum", true, Color.Black);
        _statLineMittel = new StatLineFormat(true, DashStyle.Solid, 2, "Mittelwert", true, Color.Black);
        _statLineMax = new StatLineFormat(true, DashStyle.Dash, 2, "Maximum", true, Color.Black);

        _sbcList = sbcList;

        CalculateStaticalValues();
        CalculateScaleFactor();

        NumberFormatParams numberFormat = _nfi;
        decimal scaleFactorLocal = _scaleFactor;

        host.CustomDrawSeriesPoint += (sender, e) =>
        {
            decimal value = ConvertUtils.DoubleToDecimal(e.SeriesPoint.Values[0]) * scaleFactorLocal;
            e.LabelText = ConvertUtils.DecimalToString(value, numberFormat);
            if (e.SeriesPoint.Values.Length != 0)
            {
                string txt = ConvertUtils.DecimalToString(value, numberFormat);
                // The tooltip is the series name, which is the bar name, followed directly by the
                // formatted value with no separator.
                e.SeriesPoint.ToolTipHint = e.Series.Name + txt;
            }
        };

        host.CustomDrawAxisLabel += (sender, e) =>
        {
            if (e.Item.Axis is AxisX && int.TryParse(e.Item.Text, out int index))
            {
                DevExpress.XtraCharts.ChartControl chart = (DevExpress.XtraCharts.ChartControl)sender;

                foreach (Series series in chart.Series.Cast<Series>())
                {
                    SeriesPoint? point = series.Points.Cast<SeriesPoint>()
                                               .FirstOrDefault(p => p.Argument?.ToString() == index.ToString());

                    if (point?.Tag is decimal percentage)
                    {
                        e.Item.Text = $"{percentage:#.00}%";
                        break;
                    }
                }
            }
        };

        // Turns tooltips on so the per-point hints set in the draw handler are displayed.
        host.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.True;
        host.ToolTipController = new DevExpress.Utils.ToolTipController();

        DrawSeries(sbcList, host.Series);
        DrawDiagram((XYDiagram)host.Diagram, host.Legend, showStatisticLines);
    }

    /// <summary>
    /// Uses the larger absolute extreme so that large negative values also scale. For example, max
    /// 2,500,000 and min -300 give n = 2,500,000 and a factor of 1,000,000, while values under 1000
    /// keep factor 1.
    /// </summary>
    private void CalculateScaleFactor()
    {
        decimal n = Math.Max(Math.Abs(_max), Math.Abs(_min));

        if (n >= 1000000000)
        {
            _scaleFactor = 1000000000;
        }
        else if (n >= 1000000)
        {
            _scaleFactor = 1000000;
        }
        else if (n >= 1000)
        {
            _scaleFactor = 1000;
        }
        else
        {
            _scaleFactor = 1;
        }
    }

    /// <summary>
    /// One series per bar, so every bar has its own legend entry and colour. The argument is the
    /// bar's position, which the axis label swaps for the percentage kept in the point's Tag; the
    /// value is divided by the scale factor.
    /// </summary>
    private void DrawSeries(List<SummaryBarChart> sbcList, SeriesCollection seriesCollection)
    {
        // Cleared so each Draw replaces the bars rather than adding to them.
        seriesCollection.Clear();
        for (int i = 0; i < sbcList.Count; i++)
        {
            SummaryBarChart sbc = sbcList[i];
            var series = new Series(sbc.Name, ViewType.Bar);
            // The colour is set on the point and on the series view alike, and the percentage
            // rides in Tag for the axis label handler.
            series.Points.Add(new SeriesPoint(i.ToString(), (double)(sbc.DecimalVal / _scaleFactor)) { Tag = sbc.PercentVal, Color = sbc.Color });
            series.View.Color = sbc.Color;
            seriesCollection.Add(series);
        }
    }

    private void DrawDiagram(XYDiagram diagram, Legend legend, bool showStatisticLines)
    {
        // Rotated makes the bars run horizontally, so AxisY is the value axis that carries the
        // scale title and the statistic lines.
        diagram.Rotated = true;
        diagram.AxisX.WholeRange.SideMarginsValue = 0.3;
        diagram.AxisX.Tickmarks.Visible = false;
        diagram.AxisX.Tickmarks.MinorVisible = false;
        // Cleared first so that drawing again on the same diagram does not stack statistic lines
        // from an earlier call.
        diagram.AxisY.ConstantLines.Clear();
        // The value axis is shown only together with a scale title; unscaled charts hide it and
        // rely on the value labels.
        if (_scaleFactor > 1)
        {
            string title = _scaleFactor switch
            {
                1000 => "Skala in Tausend",
                1000000 => "Skala in Millionen",
                1000000000 => "Skala in Milliarden",
                _ => ""
            };

            diagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisY.Title.Text = title;
            diagram.AxisY.Title.Alignment = StringAlignment.Center;
            diagram.AxisY.Title.Font = new Font(diagram.AxisY.Title.Font.FontFamily, 9f, FontStyle.Regular);
        }
        else
        {
            diagram.AxisY.Visibility = DevExpress.Utils.DefaultBoolean.False;
        }

        legend.Direction = LegendDirection.BottomToTop;

        // Each line sits at its statistic divided by the scale factor so it lines up with the
        // scaled bars. A format with ShowText off passes an empty name, which hides the line's
        // title.
        if (showStatisticLines && _statLineMin.Show)
        {
            InsertConstantLine(
                diagram, _statLineMin.ShowText ? _statLineMin.Text : "", _min / _scaleFactor,
                _statLineMin.DashStyle, _statLineMin.Thickness, _statLineMin.LineColor
            );
        }

        if (showStatisticLines && _statLineMittel.Show)
        {
            InsertConstantLine(diagram, _statLineMittel.ShowText ? _statLineMittel.Text : "", _average / _scaleFactor,
                _statLineMittel.DashStyle, _statLineMittel.Thickness, _statLineMittel.LineColor
            );
        }

        if (showStatisticLines && _statLineMax.Show)
        {
            InsertConstantLine(diagram, _statLineMax.ShowText ? _statLineMax.Text : "", _max / _scaleFactor,
                _statLineMax.DashStyle, _statLineMax.Thickness, _statLineMax.LineColor
            );
        }
    }

    private static void InsertConstantLine(XYDiagram diagram, string name, decimal value, DashStyle ds, int thickness, Color color)
    {
        // Drawn in front of the bars and kept out of the legend, which then lists only the bar
        // series.
        ConstantLine constantLine = new ConstantLine(name)
        {
            AxisValue = (double)value,
            ShowBehind = false,
            Color = color,
            ShowInLegend = false,

            LineStyle =
            {
                DashStyle = ds,
                Thickness = thickness
            }
        };

        constantLine.Title.Visible = !string.IsNullOrEmpty(name);
        constantLine.Title.Text = name;

        diagram.AxisY.ConstantLines.Add(constantLine);
    }


    /// <summary>
    /// Resets the extremes before scanning the bars, and gives the plain mean of all
    /// bars including negative ones.
    /// </summary>
    private void CalculateStaticalValues()
    {
        // For bars 100, -50 and 250 this gives max 250, min -50, sum 300 and average 100.
        decimal summe = 0;
        _max = decimal.MinValue;
        _min = decimal.MaxValue;

        // decimal.Add is ordinary addition; it throws OverflowException rather than wrapping if
        // the sum leaves the decimal range.
        foreach (decimal val in _sbcList.Select(s => s.DecimalVal))
        {
            if (val > _max)
            {
                _max = val;
            }

            if (val < _min)
            {
                _min = val;
            }

            summe = decimal.Add(summe, val);
        }

        _average = summe / _sbcList.Count;
    }
}
