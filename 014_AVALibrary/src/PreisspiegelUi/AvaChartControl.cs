/*
 * Shows a list of entries as a table of identifier, name and value columns, with a horizontal bar
 * chart to its right that marks the minimum, average and maximum. Draw computes the statistics
 * first, then lays out the table, whose column widths set where the chart image starts. For a
 * non-empty list it builds one chart area and bar per entry, renders the chart to a JPEG image in
 * a PictureBox, and paints the three marker lines onto that image with captions above them. Rows
 * and bars share a 20-pixel pitch, so each bar lines up with its table row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls.ChartControl;

namespace AVALibrary.PreisspiegelUi
{
    public class AvaChartControl : UserControl
    {
        protected const int YAxisPosition1 = 35;        // Y-Position für Zeile 1 der Summary
        /// <summary>
        /// Row pitch in pixels, shared by the table rows, the chart's per-entry height and the
        /// labels' maximum height.
        /// </summary>
        protected const int YSpacing = 20;
        protected const int YAxisPosition2 = 10;        // Y-Position für Headline im unten folgenden BarChart
        protected const int XAxisPosition1 = 0;         // für Id
        protected const int XSpacing = 10;              // für Abstand zwischen Spalten
        protected const int IdMax = 70;                 // In Caption und Summary
        protected const int NameMax = 240;              // In Caption und Summary
        protected const int ValuesMax = 240;            // In Caption und Summary
        protected const int WidthPictureBox = 500;

        private decimal _average;
        private Image _bmp;
        private Chart _chart;
        private string _colIdName;
        private string _colNameName;
        private string _colValueName;
        /// <summary>
        /// Seeded inverted so the first value always replaces them; they are reset on each Draw,
        /// so a second Draw uses only the extremes of the new list.
        /// </summary>
        private decimal _max = decimal.MinValue;
        private decimal _min = decimal.MaxValue;
        private int _pointAvg;
        private int _pointMax;
        private int _pointMin;
        private List<SummaryBarChart> _sbcList;
        private int _xAxisPositionId;
        private int _xAxisPositionName;
        /// <summary>
        /// Left edge of the chart image, one spacing past the value column; it is also added to the
        /// marker positions to place their captions.
        /// </summary>
        private int _xAxisPositionPictureBox;
        private int _xAxisPositionValue;
        private AvaError _ae;

        public void Draw(string colIdName, string colNameName, string colValueName, List<SummaryBarChart> sbcList, AvaError ae)
        {
            _ae = ae;
            _colIdName = colIdName;
            _colNameName = colNameName;
            _colValueName = colValueName;
            _sbcList = sbcList;

            CalculateStatisticalValues();
            DisplayValueTable();

            // _min keeps its seed only when the list is empty, so an empty list shows just the
            // column captions and no chart.
            if (_min == decimal.MaxValue) return;
            {
                InitializeChart();
                DrawChartContent();
                SaveChartToPictureBox();
                DrawLines();
            }
        }

        public void Clear()
        {
            // Only requests a repaint; labels and picture boxes added by Draw stay in Controls.
            Invalidate();
        }

        private void CalculateStatisticalValues()
        {
            decimal sum = 0;
            _max = decimal.MinValue;
            _min = decimal.MaxValue;

            foreach (decimal val in _sbcList.Select(s => s.DecimalVal))
            {
                if (val > _max) _max = val;
                if (val < _min) _min = val;
                sum += val;
            }
            // An empty list gives an average of 0 instead of dividing by zero.
            _average = _sbcList.Count == 0 ? 0 : sum / _sbcList.Count;
        }

        private void InitializeChart()
        {
            _chart = new Chart
            {
                Size = new System.Drawing.Size(WidthPictureBox, _sbcList.Count * YSpacing)
            };

            ChartArea[] chartAreas = new ChartArea[_sbcList.Count];
            // Each entry gets an equal share of the chart height in percent; with 4 entries each
            // area is 25 high at Y 0, 25, 50 and 75, which is 20 pixels of the 80-pixel chart.
            float areaSpacing = (float)(100 / (decimal)_sbcList.Count);

            for (int i = 0; i < _sbcList.Count; i++)
            {
                string chartName = i.ToString();
                // Axes are hidden and every area shares the Y maximum _max, so bar lengths are
                // comparable across entries; the 98 percent width matches the 0.98 factor used for
                // the marker lines.
                chartAreas[i] = new ChartArea(chartName)
                {
                    AxisX = { Enabled = AxisEnabled.False, Maximum = 1.5 },
                    AxisY = { Enabled = AxisEnabled.False, Maximum = Convert.ToDouble(_max) },
                    Position =
                    {
                        Auto = false,
                        X = 0,
                        Y = i * areaSpacing,
                        Width = 98,
                        Height = areaSpacing
                    }
                };

                _chart.ChartAreas.Add(chartAreas[i]);
            }
        }

        private void DrawChartContent()
        {
            Series[] series = new Series[_sbcList.Count];

            try
            {
                for (int i = 0; i < _sbcList.Count; i++)
                {
                    series[i] = new Series
                    {
                        ChartArea = i.ToString(),
                        ChartType = SeriesChartType.StackedBar,
                        Color = System.Drawing.Color.Black,
                        BorderColor = System.Drawing.Color.Black
                    };
                    // Convert.ToInt32 rounds the decimal to a whole number and throws
                    // OverflowException outside the int range; the catch then reports the error,
                    // and the remaining entries get no bar.
                    series[i].Points.Add(Convert.ToInt32(_sbcList[i].DecimalVal));
                    _chart.Series.Add(series[i]);
                }
            }
            catch (Exception ex)
            {
                _ae.OnError("Charterstellung", ErrorType.Error, ex.Message);
            }
        }

        private void SaveChartToPictureBox()
        {
            var ms = new System.IO.MemoryStream();
            // The chart is rendered off-screen to JPEG and read back, giving an image that
            // DrawLines can paint on.
            _chart.SaveImage(ms, ChartImageFormat.Jpeg);
            _bmp = Image.FromStream(ms);

            var pb = new PictureBox
            {
                SizeMode = PictureBoxSizeMode.AutoSize,
                Image = _bmp,
                Location = new System.Drawing.Point(_xAxisPositionPictureBox, YAxisPosition1),
                Width = WidthPictureBox
            };

            Controls.Add(pb);
        }

        private void DrawLines()
        {
            // A maximum of 0 would divide by zero, so all three markers go to the right end.
            if (_max == 0)
            {
                _pointMin = _pointAvg = _pointMax = (int)(_bmp.Width * 0.98);
            }
            else
            {
                // Markers sit at value/max of 98 percent of the image width; e.g. min 50, average
                // 75 and max 100 on a 500-pixel image give x 245, 367 and 490.
                _pointMin = (int)((_min / _max) * _bmp.Width * 0.98M);
                _pointAvg = (int)((_average / _max) * _bmp.Width * 0.98M);
                _pointMax = (int)(_bmp.Width * 0.98);
            }

            var pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1.0f);
            // Lines are painted into the image already assigned to the picture box, each 300
            // pixels tall.
            using (var graphics = System.Drawing.Graphics.FromImage(_bmp))
            {
                graphics.DrawLine(pen, _pointMin, 0, _pointMin, 300);
                graphics.DrawLine(pen, _pointAvg, 0, _pointAvg, 300);
                graphics.DrawLine(pen, _pointMax, 0, _pointMax, 300);
            }

            var l = new Label();
            var a = new Label();
            var h = new Label();
            // Each caption is centred on its marker: the marker x plus the image offset, minus
            // half the measured text width, on the caption row.
            InitializeLabel(l, Properties.Resources.AvaChartControl_Min, 100, (_pointMin + _xAxisPositionPictureBox) - ((int)GetLabelLength(l, Properties.Resources.AvaChartControl_Min) / 2), YAxisPosition2);
            InitializeLabel(a, Properties.Resources.AvaChartControl_Avg, 100, (_pointAvg + _xAxisPositionPictureBox) - ((int)GetLabelLength(a, Properties.Resources.AvaChartControl_Avg) / 2), YAxisPosition2);
            InitializeLabel(h, Properties.Resources.AvaChartControl_Max, 100, (_pointMax + _xAxisPositionPictureBox) - ((int)GetLabelLength(h, Properties.Resources.AvaChartControl_Max) / 2), YAxisPosition2);
        }

        private void DisplayValueTable()
        {
            var lId = new Label[_sbcList.Count];
            var lName = new Label[_sbcList.Count];
            var lValue = new Label[_sbcList.Count];

            // Columns are placed left to right, each starting one spacing after the measured width
            // of the previous one.
            _xAxisPositionId = XAxisPosition1;
            int idMaxLength = GetLabelLength(_sbcList.Select(i => i.Identifier).ToList(), _colIdName, IdMax);
            _xAxisPositionName = _xAxisPositionId + idMaxLength + XSpacing;
            int nameMaxLength = GetLabelLength(_sbcList.Select(i => i.Name).ToList(), _colNameName, NameMax);
            _xAxisPositionValue = _xAxisPositionName + nameMaxLength + XSpacing;
            // The value column is measured on the same two-decimal text the rows display, capped
            // at 200 pixels.
            int valueMaxLength = GetLabelLength(_sbcList.Select(i => ConvertUtils.DecimalToString(i.DecimalVal, 2)).ToList(), _colValueName, 200);
            _xAxisPositionPictureBox = _xAxisPositionValue + valueMaxLength + XSpacing;

            for (int i = 0; i < _sbcList.Count; i++)
            {
                lName[i] = new Label();
                lId[i] = new Label();
                lValue[i] = new Label();
                // Row i sits at 35 + i*20 pixels, the same height as bar i in the chart image.
                InitializeLabel(lId[i], _sbcList[i].Identifier, idMaxLength, _xAxisPositionId, YAxisPosition1 + (i * YSpacing));
                InitializeLabel(lName[i], _sbcList[i].Name, nameMaxLength, _xAxisPositionName, YAxisPosition1 + (i * YSpacing));
                InitializeLabel(lValue[i], ConvertUtils.DecimalToString(_sbcList[i].DecimalVal, 2), valueMaxLength, _xAxisPositionValue, YAxisPosition1 + (i * YSpacing));
            }

            var lIdCap = new Label();
            var lNameCap = new Label();
            var lValueCap = new Label();
            InitializeLabel(lIdCap, _colIdName, idMaxLength, _xAxisPositionId, YAxisPosition2);
            InitializeLabel(lNameCap, _colNameName, nameMaxLength, _xAxisPositionName, YAxisPosition2);
            InitializeLabel(lValueCap, _colValueName, valueMaxLength, _xAxisPositionValue, YAxisPosition2);
        }

        private int GetLabelLength(List<string> values, string caption, int maxLength)
        {
            var l = new Label();
            // Starts from the caption width rounded up, then widens to the widest value, so the
            // column fits both header and values.
            double allocationCaption = Math.Ceiling(l.CreateGraphics().MeasureString(caption, l.Font).Width);
            l.AutoSize = true;

            foreach (string value in values)
            {
                double lengthValue = GetLabelLength(l, value);
                if (allocationCaption < lengthValue)
                    allocationCaption = Math.Ceiling(lengthValue);
            }

            // Adds 6 pixels of margin unless that exceeds the cap; e.g. a widest text of 52.4
            // rounds to 53 and gives 59 under IdMax 70, while a width of 80 would give the cap of
            // 70.
            if (allocationCaption + 6 <= maxLength)
                return (int)allocationCaption + 6;
            return maxLength;
        }

        private double GetLabelLength(Label l, string text)
        {
            return l.CreateGraphics().MeasureString(text, l.Font).Width;
        }

        private void InitializeLabel(Label l, string text, int maxSize, int xAxisPosition, int yAxisPosition)
        {
            l.Text = text;
            // Height is limited to one row pitch and width to the column width, so the label stays
            // within its row and column.
            l.MaximumSize = new System.Drawing.Size(maxSize, YSpacing);
            l.Location = new System.Drawing.Point(xAxisPosition, yAxisPosition);
            l.Padding = new Padding(0, 0, 0, 0);
            l.Margin = new Padding(0, 0, 0, 0);
            Controls.Add(l);
        }
    }
}
