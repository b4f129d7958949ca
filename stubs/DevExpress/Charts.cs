// Stands in for DevExpress (DevExpress.XtraCharts and its native namespaces): a plain chart that
// holds the series the code fills and draws them as bars, with the constant lines of the value axis.
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public enum ViewType { Bar }
	public enum LegendDirection { TopToBottom, BottomToTop }
	public enum DashStyle { Empty, Solid, Dash, Dot, DashDot, DashDotDot }

	public abstract class ChartElement { public object Tag { get; set; } }
	public abstract class ChartElementNamed : ChartElement { public string Name { get; set; } = ""; }

	public class SeriesPoint : ChartElement
	{
		public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values; }
		public object Argument { get; }
		public double[] Values { get; }
		public string ToolTipHint { get; set; }
		public Color Color { get; set; } = Color.Empty;
	}

	public class SeriesPointCollection : List<SeriesPoint> { }

	public class SeriesViewBase { public Color Color { get; set; } = Color.Empty; }

	public class Series : ChartElementNamed
	{
		/// <summary>Every series is drawn as bars, the one view the code asks for.</summary>
		public Series(string name, ViewType viewType) { Name = name; }
		/// <summary>
		/// A plain list: adding or removing points does not repaint the chart here, whereas a
		/// DevExpress chart updates when its points change.
		/// </summary>
		public SeriesPointCollection Points { get; } = new SeriesPointCollection();
		public SeriesViewBase View { get; } = new SeriesViewBase();
	}

	/// <summary>The chart's series; a change lets the chart that holds them draw anew.</summary>
	public class SeriesCollection : System.Collections.ObjectModel.Collection<Series>
	{
		internal Action Changed;
		protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); Changed?.Invoke(); }
		protected override void SetItem(int index, Series item) { base.SetItem(index, item); Changed?.Invoke(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
		protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
	}

	public class ChartTitle : ChartElement
	{
		public string Text { get; set; } = "";
		public bool Visible { get; set; } = true;
		public DefaultBoolean Visibility { get; set; }
		public StringAlignment Alignment { get; set; }
		public Font Font { get; set; } = new Font("Tahoma", 10f);
	}

	public class ChartTitleCollection : List<ChartTitle> { }

	public class LineStyle { public DashStyle DashStyle { get; set; } = DashStyle.Solid; public int Thickness { get; set; } = 1; }

	public class ConstantLine : ChartElementNamed
	{
		public ConstantLine(string name) { Name = name; }
		public object AxisValue { get; set; }
		public bool ShowBehind { get; set; }
		public Color Color { get; set; } = Color.Black;
		public bool ShowInLegend { get; set; } = true;
		public LineStyle LineStyle { get; } = new LineStyle();
		public ChartTitle Title { get; } = new ChartTitle();
	}

	public class ConstantLineCollection : List<ConstantLine> { }
	public class Tickmarks { public bool Visible { get; set; } = true; public bool MinorVisible { get; set; } = true; }
	public class WholeAxisRange { public double SideMarginsValue { get; set; } }

	public class Axis : ChartElement
	{
		public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
		public Tickmarks Tickmarks { get; } = new Tickmarks();
		public WholeAxisRange WholeRange { get; } = new WholeAxisRange();
		public ChartTitle Title { get; } = new ChartTitle();
		public DefaultBoolean Visibility { get; set; }
	}

	public class AxisX : Axis { }
	public class AxisY : Axis { }

	public abstract class Diagram : ChartElement { }

	public class XYDiagram : Diagram
	{
		public AxisX AxisX { get; } = new AxisX();
		public AxisY AxisY { get; } = new AxisY();
		public bool Rotated { get; set; }
	}

	public class Legend : ChartElementNamed
	{
		public double MaxHorizontalPercentage { get; set; } = 100;
		public LegendDirection Direction { get; set; }
	}

	public class AxisLabelItem { public Axis Axis { get; internal set; } public string Text { get; set; } }

	public class CustomDrawSeriesPointEventArgs : EventArgs
	{
		public Series Series { get; internal set; }
		public SeriesPoint SeriesPoint { get; internal set; }
		public string LabelText { get; set; }
	}

	public class CustomDrawAxisLabelEventArgs : EventArgs { public AxisLabelItem Item { get; internal set; } }
	public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);
	public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);

	/// <summary>
	/// Draws series as bars into a rectangle: labels from the draw events, constant lines across.
	/// The bars lie across (the rotated view the callers set), the first point nearest the axis
	/// origin, i.e. at the bottom; the constant lines' titles stand each on a text line of its own above the bars.
	/// </summary>
	static class ChartPainter
	{
		/// <summary>Each drawn point with the row it takes in the rectangle.</summary>
		internal static List<(Series s, SeriesPoint p, RectangleF row)> Rows(Rectangle area, SeriesCollection series, XYDiagram diagram, Font font)
		{
			// Only the first value of each point is drawn, and points without values are left out.
			var points = series.SelectMany(s => s.Points.Select(p => (s, p))).Where(x => x.p.Values.Length > 0).ToList();
			int titles = diagram.AxisY.ConstantLines.Count(c => c.AxisValue != null && c.Title.Visible);
			float top = area.Top + titles * font.Height, rowH = (area.Bottom - top) / Math.Max(1, points.Count);
			return points.Select((x, i) => (x.s, x.p, new RectangleF(area.Left, top + (points.Count - 1 - i) * rowH, area.Width, rowH))).ToList();
		}

		internal static void Paint(Graphics g, Rectangle area, object sender, SeriesCollection series, XYDiagram diagram, CustomDrawSeriesPointEventHandler pointHandler, CustomDrawAxisLabelEventHandler labelHandler, Font font)
		{
			var rows = Rows(area, series, diagram, font);
			if (rows.Count == 0) return;
			var lines = diagram.AxisY.ConstantLines.Where(c => c.AxisValue != null).Select(c => (c, v: Convert.ToDouble(c.AxisValue))).ToList();
			double max = Math.Max(0, rows.Max(x => x.p.Values[0])), min = Math.Min(0, rows.Min(x => x.p.Values[0]));
			foreach (var l in lines) { max = Math.Max(max, l.v); min = Math.Min(min, l.v); }
			if (max - min <= 0) max = min + 1;
			int labelWidth = area.Width / 4, barArea = area.Width - labelWidth;
			float X(double v) => area.Left + labelWidth + (float)((v - min) / (max - min) * Math.Max(10, barArea - 70));
			foreach (var (s, p, row) in rows)
			{
				var pe = new CustomDrawSeriesPointEventArgs { Series = s, SeriesPoint = p, LabelText = p.Values[0].ToString("N2") };
				pointHandler?.Invoke(sender, pe);
				var le = new CustomDrawAxisLabelEventArgs { Item = new AxisLabelItem { Axis = diagram.AxisX, Text = Convert.ToString(p.Argument) } };
				labelHandler?.Invoke(sender, le);
				float y = row.Top, rowH = row.Height;
				Color c = !p.Color.IsEmpty ? p.Color : !s.View.Color.IsEmpty ? s.View.Color : Color.SteelBlue;
				using (var b = new SolidBrush(c)) g.FillRectangle(b, Math.Min(X(0), X(p.Values[0])), y + rowH * 0.2f, Math.Abs(X(p.Values[0]) - X(0)), rowH * 0.6f);
				g.DrawString(s.Name + " " + le.Item.Text, font, Brushes.Black, new RectangleF(area.Left, y, labelWidth, rowH));
				g.DrawString(pe.LabelText, font, Brushes.Black, X(Math.Max(0, p.Values[0])) + 2, y + rowH * 0.25f);
			}
			float titleY = area.Top, barsTop = rows.Min(r => r.row.Top);
			foreach (var (cl, v) in lines)
			{
				// ShowBehind and ShowInLegend are not read: every constant line is drawn over the
				// bars, while DevExpress draws it behind the series when ShowBehind is true.
				using var pen = new Pen(cl.Color, Math.Max(1, cl.LineStyle.Thickness));
				pen.DashStyle = cl.LineStyle.DashStyle switch
				{
					DashStyle.Dash => System.Drawing.Drawing2D.DashStyle.Dash,
					DashStyle.Dot => System.Drawing.Drawing2D.DashStyle.Dot,
					DashStyle.DashDot => System.Drawing.Drawing2D.DashStyle.DashDot,
					DashStyle.DashDotDot => System.Drawing.Drawing2D.DashStyle.DashDotDot,
					_ => System.Drawing.Drawing2D.DashStyle.Solid
				};
				if (!cl.Title.Visible) { g.DrawLine(pen, X(v), barsTop, X(v), area.Bottom); continue; }
				// the title on its own text line, beside the line's top (left of it where the right edge is near)
				float w = g.MeasureString(cl.Title.Text, font).Width;
				g.DrawString(cl.Title.Text, font, Brushes.Black, X(v) + 2 + w > area.Right ? X(v) - 2 - w : X(v) + 2, titleY);
				g.DrawLine(pen, X(v), titleY, X(v), area.Bottom);
				titleY += font.Height;
			}
		}
	}

	/// <summary>A chart control that draws its bar series.</summary>
	public class ChartControl : Control
	{
		public ChartControl() { DoubleBuffered = true; BackColor = Color.White; Series.Changed = Invalidate; }
		public SeriesCollection Series { get; } = new SeriesCollection();
		public Diagram Diagram { get; } = new XYDiagram();
		/// <summary>
		/// Kept but never drawn: unlike DevExpress, this chart shows no legend at all.
		/// </summary>
		public Legend Legend { get; } = new Legend();
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		public DevExpress.Utils.DefaultBoolean ToolTipEnabled { get; set; }
		public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
		public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;

		SeriesPoint _hovered;

		/// <summary>With tooltips on, the bar under the mouse gets its point's hint (set while drawing) through the tooltip controller.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SeriesPoint hit = ToolTipEnabled == DefaultBoolean.True && Diagram is XYDiagram d
				? ChartPainter.Rows(Rectangle.Inflate(ClientRectangle, -8, -8), Series, d, Font).FirstOrDefault(r => r.row.Contains(e.Location)).p
				: null;
			if (hit == _hovered) return;
			_hovered = hit;
			(ToolTipController ?? DevExpress.Utils.ToolTipController.DefaultController).ShowHintFor(this, hit, hit?.ToolTipHint, e.Location);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (_hovered == null) return;
			_hovered = null;
			(ToolTipController ?? DevExpress.Utils.ToolTipController.DefaultController).ShowHintFor(this, null, null, Point.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// No axes, tick marks, axis titles or grid lines are drawn, and Rotated is not read,
			// so bars always lie across; DevExpress draws the axes and turns the bars only when
			// Rotated is true.
			if (Diagram is XYDiagram d) ChartPainter.Paint(e.Graphics, Rectangle.Inflate(ClientRectangle, -8, -8), this, Series, d, CustomDrawSeriesPoint, CustomDrawAxisLabel, Font);
		}
	}
}

namespace DevExpress.XtraReports.UI
{
	public partial class XRChart
	{
		public event DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
		public event DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;

		/// <summary>A chart prints as a picture of its bars.</summary>
		internal override DevExpress.XtraPrinting.Brick CreateBrick()
		{
			int w = Math.Max(1, (int)(WidthF * 96f / Dpi)), h = Math.Max(1, (int)(HeightF * 96f / Dpi));
			var bmp = DevExpress.XtraPrinting.UiThread.Run(() =>
			{
				var image = new Bitmap(w, h);
				using (Graphics g = Graphics.FromImage(image))
				{
					g.Clear(Color.White);
					if (Diagram is DevExpress.XtraCharts.XYDiagram d)
						DevExpress.XtraCharts.ChartPainter.Paint(g, new Rectangle(4, 4, w - 8, h - 8), this, Series, d, CustomDrawSeriesPoint, CustomDrawAxisLabel, SystemFonts.DefaultFont);
				}
				return image;
			});
			return new DevExpress.XtraPrinting.ImageBrick { Image = bmp };
		}
	}
}
