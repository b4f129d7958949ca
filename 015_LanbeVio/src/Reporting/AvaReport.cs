/*
 * Base class for the program's printed reports, built on the DevExpress XtraReport. The
 * constructor sets the units to tenths of a millimeter and a custom paper size, then picks a
 * watermark from the license mode in the parameters. Subclasses call InitializeReport, which
 * stores the arguments and runs the virtual hooks InitReportFields and then InitMainReport. The
 * many protected Init helpers create bands, labels, lines, tables, cells and rich text at 254 dpi,
 * so one unit is 0.1 mm, and take fonts and sizes from Layout when none are passed. Rich text gets
 * its variable placeholders replaced with values read from the properties of Globals.Tv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics.Parser;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using LineDirection = DevExpress.XtraReports.UI.LineDirection;

namespace LanbeVio.Reporting
{
	/// <summary>
	/// An empty designer category makes Visual Studio open this class as code instead of in the
	/// visual designer.
	/// </summary>
	[DesignerCategory("")]
	public class AvaReport : XtraReport
	{
		/// <summary>
		/// Receives the error raised when the closing text file cannot be loaded, and is passed on
		/// to string list subreports.
		/// </summary>
		protected readonly AvaError Ae;
		protected readonly AvaReportParams AvaRp;
		/// <summary>
		/// Supplies the localized column captions used in CreateSpiegelHeader.
		/// </summary>
		protected readonly AvaResource Resource;
		/// <summary>
		/// Holds whatever InitializeReport received, so the hooks it calls can read the arguments.
		/// </summary>
		protected object[] Args;
		/// <summary>
		/// Holds the sizes and fonts that the helpers fall back on whenever a caller passes no
		/// width, height or format.
		/// </summary>
		public LayoutParams Layout { get; set; }

		#region Konstruktoren

		/// <summary>
		/// Leaves every field unset, so any helper that reads Layout, Resource or Ae throws a
		/// NullReferenceException on a report built this way.
		/// </summary>
		public AvaReport() { }

		protected AvaReport(AvaReportParams avaRp, LayoutParams layout, AvaResource resource, AvaError? ae)
		{
			AvaRp = avaRp;
			Ae = ae;
			Layout = layout;
			Resource = resource;

			ReportUnit = ReportUnit.TenthsOfAMillimeter;
			PaperKind = DXPaperKind.Custom;

			// Student and Schule get a gray fixed text at transparency 200. Voll shows only the
			// watermark configured in the layout, if that is switched on. Any other mode gets a
			// red demo text at 75.
			switch (AvaRp.License)
			{
				case AvaReportParams.LicenseMode.Student:
					SetTextWatermark(this, Properties.Resources.Studentenversion, Color.Gray,
						200);
					break;

				case AvaReportParams.LicenseMode.Schule:
					SetTextWatermark(this, Properties.Resources.Schulversion, Color.Gray,
						200);
					break;

				case AvaReportParams.LicenseMode.Voll:
					if (layout.PrintWatermark)
					{
						SetTextWatermark(this, layout.WatermarkText, layout.WatermarkFont.Color,
							layout.WatermarkTransparency, layout.WatermarkFont.Font, layout.WatermarkDirection);
					}
					break;

				default:
					SetTextWatermark(this, Properties.Resources.Demoversion, Color.Red, 75);
					break;
			}

			// Runs after the switch, and SetTextWatermark overwrites every watermark property, so
			// read-only mode replaces any license watermark.
			if (AvaRp.ReadOnlyMode)
			{
				SetTextWatermark(this, Properties.Resources.GesperrteVollversion, Color.Red, 75);
			}
		}

		/// <summary>
		/// Fields are set up before the main report, so InitMainReport can rely on controls that
		/// InitReportFields created.
		/// </summary>
		public virtual void InitializeReport(params object[] args)
		{
			Bookmark = Name;
			Args = args;
			InitReportFields();
			InitMainReport();
		}

		#endregion Konstruktoren

		#region Init-Subroutinen

		/// <summary>
		/// Sets the unit again together with Dpi 254; both describe the same 0.1 mm grid that the
		/// control helpers use.
		/// </summary>
		protected virtual void InitMainReport()
		{
			ReportUnit = ReportUnit.TenthsOfAMillimeter;
			Dpi = 254;
			PaperKind = DXPaperKind.Custom;
		}

		protected virtual void InitReportFields()
		{
		}

		#endregion Init-Subroutinen

		#region Wasserzeichen

		/// <summary>
		/// With no font given, the current watermark font name is kept at size 60. Transparency is
		/// clamped to 0–255, so 300 becomes 255 and -5 becomes 0. ShowBehind false draws the text
		/// over the page content.
		/// </summary>
		protected static void SetTextWatermark(XtraReport report, string text, Color color,
			int transparency, Font font = null, WatermarkDirection dir = WatermarkDirection.Diagonal)
		{
			report.Watermark.Text = text;
			report.Watermark.TextDirection = WatermarkDirectionToDirectionMode(dir);

			if (font == null)
			{
				font = new(report.Watermark.Font.Name, 60);
			}

			report.Watermark.Font = font;
			report.Watermark.ForeColor = color;
			report.Watermark.TextTransparency = Math.Clamp(transparency, 0, 255);
			report.Watermark.ShowBehind = false;
		}

		/// <summary>
		/// Any WatermarkDirection value that has no mapping falls back to ForwardDiagonal, the same
		/// as Diagonal.
		/// </summary>
		private static DirectionMode WatermarkDirectionToDirectionMode(WatermarkDirection dir)
		{
			return dir switch
			{
				WatermarkDirection.Horizontal => DirectionMode.Horizontal,
				WatermarkDirection.Diagonal => DirectionMode.ForwardDiagonal,
				WatermarkDirection.Vertical => DirectionMode.Vertical,
				_ => DirectionMode.ForwardDiagonal
			};
		}

		#endregion Wasserzeichen

		#region Labelersetzung

		/// <summary>
		/// Reflects over every public property of Globals.Tv and skips null ones. A single
		/// VariableItem is used only if its Value is set. Each item of a VariableCollection is
		/// passed on without that check.
		/// </summary>
		protected static void ReplaceVariableFields(RichEditDocumentServer server)
		{
			foreach (PropertyInfo pi in Globals.Tv.GetType().GetProperties())
			{
				object? val = pi.GetValue(Globals.Tv);
				if (val == null)
					continue;

				if (val is VariableItem item && item.Value != null)
				{
					ParseVariables(server, item);
				}

				if (val is VariableCollection collection)
				{
					foreach (VariableItem varItem in collection)
					{
						ParseVariables(server, varItem);
					}
				}
			}
		}

		/// <summary>
		/// Formats the value once. Headers and footers are separate subdocuments, so each section's
		/// First, Even and Primary header and footer are processed before the body. Matching is
		/// case-sensitive on the cleaned key.
		/// </summary>
		private static void ParseVariables(RichEditDocumentServer richEditControl, VariableItem vi)
		{
			string formattedValue = TextVariables.FormatVariableValue(vi.Value, vi.DataType);

			foreach (Section section in richEditControl.Document.Sections)
			{
				ChangeSectionHeader(section, HeaderFooterType.First, vi, formattedValue);
				ChangeSectionHeader(section, HeaderFooterType.Even, vi, formattedValue);
				ChangeSectionHeader(section, HeaderFooterType.Primary, vi, formattedValue);
			}

			richEditControl.Document.ReplaceAll(
				TextVariables.CleanVariableKey(vi.Kennung, true),
				formattedValue,
				SearchOptions.CaseSensitive);
		}

		/// <summary>
		/// Each Begin call is closed by its End call before the next subdocument is opened, so the
		/// header edit is committed before the footer edit starts.
		/// </summary>
		private static void ChangeSectionHeader(
			Section section,
			HeaderFooterType headerFooterType,
			VariableItem vi, string formattedValue)
		{
			SubDocument? document = section.BeginUpdateHeader(headerFooterType);
			document.ReplaceAll(TextVariables.CleanVariableKey(vi.Kennung, true),
				formattedValue, SearchOptions.CaseSensitive);
			section.EndUpdateHeader(document);

			document = section.BeginUpdateFooter(headerFooterType);
			document.ReplaceAll(TextVariables.CleanVariableKey(vi.Kennung, true),
				formattedValue, SearchOptions.CaseSensitive);
			section.EndUpdateFooter(document);
		}

		/// <summary>
		/// Round-trips the control's RTF through a temporary server that the using statement
		/// disposes. The replaced text is written back to the control.
		/// </summary>
		protected static void ReplaceVariableFields(XRRichText richText)
		{
			using RichEditDocumentServer server = new();
			server.RtfText = richText.Rtf;
			ReplaceVariableFields(server);
			richText.Rtf = server.RtfText;
		}

		#endregion Labelersetzung

		#region Control-Init

		#region Control-Init-Subs

		/// <summary>
		/// A hidden 30×30 label at the origin, bound to the given data member in the layout font.
		/// </summary>
		protected XRLabel InitParameterLabel(string dataBindName)
		{
			XRLabel label = new();
			ReportUtils.InitDynamicLabel(label, dataBindName, new Point(0, 0), new Size(30, 30),
				Layout.FontInfo, TextAlignment.MiddleLeft);
			label.Visible = false;
			return label;
		}

		/// <summary>
		/// A hidden static label whose text is the number, sized by default(Size).
		/// </summary>
		protected XRLabel InitParameterLabel(int value)
		{
			XRLabel label = new();
			ReportUtils.InitStaticLabel(label, value.ToString(), new Point(0, 0), Layout.FontInfo, default(Size));
			label.Visible = false;
			return label;
		}

		/// <summary>
		/// Detail, sub, group and report bands from these helpers all start at 254 dpi with zero
		/// height.
		/// </summary>
		protected static DetailBand InitDetailBand() =>
			new()
			{
				Dpi = 254f,
				Height = 0
			};

		/// <summary>
		/// The filter is applied only when the string is not empty, and the data source only when
		/// it is not null. Otherwise the band keeps its defaults.
		/// </summary>
		protected static DetailReportBand InitDetailReportBand(string filterString = "", object dataSource = null,
			bool keepTogether = false)
		{
			DetailReportBand d = new()
			{
				Dpi = 254f,
				Height = 0
			};

			if (!string.IsNullOrEmpty(filterString))
			{
				d.FilterString = filterString;
			}

			if (dataSource != null)
			{
				d.DataSource = dataSource;
			}

			d.KeepTogether = keepTogether;
			return d;
		}

		protected static SubBand InitTextSubBand() =>
			new()
			{
				Dpi = 254f,
				Height = 0
			};

		/// <summary>
		/// An empty label of the given size is what gives the band its height. The default width of
		/// 100 is 1 cm.
		/// </summary>
		protected SubBand InitSpaceSubBand(int height, int width = 100)
		{
			SubBand sb = InitTextSubBand();
			XRLabel l = InitStaticLabel("", new Size(width, height), Layout.FontInfo);
			l.Tag = "Header";
			sb.Controls.Add(l);
			return sb;
		}

		protected static GroupFooterBand InitGroupFooter() =>
			new()
			{
				Dpi = 254f,
				Height = 0
			};

		/// <summary>
		/// Repeats on every page and carries the same "Header" tag as header cells.
		/// </summary>
		protected static GroupHeaderBand InitGroupHeader() =>
			new()
			{
				Dpi = 254f,
				Height = 0,
				RepeatEveryPage = true,
				Tag = "Header"
			};

		/// <summary>
		/// Height 1 makes a 0.1 mm line in dark gray.
		/// </summary>
		protected static XRLine InitSolidLine(int yLocation, int width, int xLocation = 0) =>
			new()
			{
				Dpi = 254f,
				Height = 1,
				Width = width,
				Location = new(xLocation, yLocation),
				ForeColor = Color.DarkGray
			};

		/// <summary>
		/// Word wrap is off, so text longer than the label does not break into extra lines. Right
		/// alignment is the default.
		/// </summary>
		protected virtual XRLabel InitStaticLabel(string caption, Size size, PrintFormatObject pfo,
			TextAlignment ta = TextAlignment.MiddleRight) =>
			new()
			{
				Dpi = 254,
				Size = size,
				Text = caption,
				Location = new(0, 0),
				Font = pfo.Font.FontValue,
				ForeColor = pfo.Color,
				TextAlignment = ta,
				WordWrap = false
			};

		protected static void UpdateFont(XRLabel label, PrintFormatObject pfo)
		{
			label.Font = pfo.Font.FontValue;
			label.ForeColor = pfo.Color;
		}

		/// <summary>
		/// Binds the label's Text to the data member, with the same styling as InitStaticLabel.
		/// </summary>
		protected virtual XRLabel InitDynamicLabel(string dataBindName, Size size,
			PrintFormatObject pfo, TextAlignment textAlignment = TextAlignment.MiddleRight) =>
			new()
			{
				DataBindings = { new XRBinding("Text", null, dataBindName) },
				Dpi = 254,
				Size = size,
				WordWrap = false,
				TextAlignment = textAlignment,
				Font = pfo.Font.FontValue,
				ForeColor = pfo.Color
			};

		/// <summary>
		/// A hidden check box whose CheckState is bound to the data member.
		/// </summary>
		protected static XRCheckBox InitParameterCheckBox(string dataBindName) =>
			new()
			{
				Dpi = 254f,
				DataBindings = { new XRBinding("CheckState", null, dataBindName) },
				Visible = false
			};

		protected static ReportHeaderBand InitReportHeader() =>
			new()
			{
				Dpi = 254f,
				Height = 0
			};

		protected static ReportFooterBand InitReportFooter() =>
			new()
			{
				Dpi = 254f,
				Height = 0
			};

		/// <summary>
		/// When a collection is given, the subreport is added to it before its source is set. With
		/// null, the caller must place it.
		/// </summary>
		protected static XRSubreport InitSubReport(AvaReport source, XRControlCollection? controls = null)
		{
			XRSubreport sr = new()
			{
				Dpi = 254f
			};
			controls?.Add(sr);
			sr.ReportSource = source;
			return sr;
		}

		protected SubReports.ReportStringList InitStringListReport(int length,
					  TextAlignment ta, PrintFormatObject pfo, int height, int spacingY = 0, bool header = false)
		{
			return new(AvaRp, pfo, length, height, spacingY, Resource, Ae, ta, header);
		}

		/// <summary>
		/// With bold set, a new bold Font is made from the format's font. The enum name of
		/// rtContent is used as the bound property, and only when a data member is given.
		/// </summary>
		protected static XRRichText InitRichTextBox(string dataBindName, ReportUtils.RichTextContent rtContent,
			Point location, Size size, PrintFormatObject font, bool bold = false)
		{
			XRRichText richText = new()
			{
				Dpi = 254,
				Location = location,
				Size = size,
				Borders = DevExpress.XtraPrinting.BorderSide.None,
				Font = bold ? new Font(font.Font.FontValue, FontStyle.Bold) : font.Font.FontValue,
				ForeColor = font.Color
			};

			if (!string.IsNullOrEmpty(dataBindName))
			{
				richText.DataBindings.Add(new XRBinding(rtContent.ToString(), null, dataBindName));
			}

			return richText;
		}

		/// <summary>
		/// A load failure is only reported through Ae. Variables are still replaced and the control
		/// is still returned, holding whatever content it had. The box is one standard line high
		/// and as wide as the workspace.
		/// </summary>
		protected XRRichText InitRichTextBoxSchlusstext(string schlusstextPath,
			PrintFormatObject pfo)
		{
			XRRichText richText = InitRichTextBox("", ReportUtils.RichTextContent.Rtf, new(0, 0),
					new(Layout.WorkspaceWidth, Layout.HeightStandardLine), pfo, false);

			try
			{
				richText.LoadFile(schlusstextPath);
			}
			catch (Exception)
			{
				Ae.OnError(schlusstextPath, ErrorType.Error,
					"Fehler beim Laden des Schlußtextes, die Datei ist fehlerhaft!");
			}

			ReplaceVariableFields(richText);
			return richText;
		}

		/// <summary>
		/// Zero padding at 254 dpi, with the layout font and color.
		/// </summary>
		protected XRTable InitTable()
		{
			XRTable t = new()
			{
				Dpi = 254f,
				Height = 0,
				Padding = new(0, 254),
				Font = Layout.FontInfo.Font.FontValue,
				ForeColor = Layout.FontInfo.Color
			};
			return t;
		}

		/// <summary>
		/// -1 means "use the layout value". For example, 3 rows at 45 give a height of 135 at the
		/// full workspace width.
		/// </summary>
		protected virtual XRTable InitTable(int rowCount, int width = -1, int rowHeight = -1)
		{
			XRTable t = InitTable();

			if (width == -1)
			{
				width = Layout.WorkspaceWidth;
			}

			if (rowHeight == -1)
			{
				rowHeight = Layout.HeightStandardLine;
			}

			t.Size = new(width, rowHeight * rowCount);
			return t;
		}

		protected XRTable InitTable(Size size)
		{
			XRTable table = InitTable();
			table.Size = size;
			return table;
		}

		/// <summary>
		/// -1 takes the layout's standard line height. CanGrow false keeps the row at that height.
		/// </summary>
		protected virtual XRTableRow InitTableRow(int height = -1, string? name = null)
		{
			XRTableRow xtr = new()
			{
				Dpi = 254f,
				Height = height == -1 ? Layout.HeightStandardLine : height
			};

			if (!string.IsNullOrEmpty(name))
			{
				xtr.Name = name;
			}

			xtr.CanGrow = false;
			return xtr;
		}

		/// <summary>
		/// Padding is 3 left and 3 right at 96 dpi. With no format given, the layout font is used.
		/// Name and text are set only when not empty.
		/// </summary>
		protected XRTableCell InitTableCell(string? name = null, string? text = null, float width = 0,
			PrintFormatObject? pfo = null, TextAlignment alignment = TextAlignment.MiddleLeft)
		{
			XRTableCell cell = new()
			{
				Dpi = 254,
				WidthF = width
			};

			if (!string.IsNullOrEmpty(name))
			{
				cell.Name = name;
			}

			if (!string.IsNullOrEmpty(text))
			{
				cell.Text = text;
			}

			cell.Font = pfo != null ? pfo.Font.FontValue : Layout.FontInfo.Font.FontValue;
			cell.ForeColor = pfo?.Color ?? Layout.FontInfo.Color;
			cell.CanGrow = cell.CanShrink = false;
			cell.Padding = new(3, 3, 0, 0, 96);
			cell.TextAlignment = alignment;
			return cell;
		}

		/// <summary>
		/// Builds the cell through InitTableContentCellStatic, then adds borders and tags it
		/// "headerPermanent" or "Header".
		/// </summary>
		protected XRTableCell InitTableStaticHeaderCell(XRTableRow row, int length, string text,
			bool permanent = true, TextAlignment alignment = TextAlignment.MiddleLeft,
			PrintFormatObject? fontInfo = null, BorderSide borders = BorderSide.None)
		{
			XRTableCell cell = InitTableContentCellStatic(row, length, text, alignment, fontInfo);
			cell.Borders = borders;
			cell.Tag = permanent ? "headerPermanent" : "Header";
			return cell;
		}

		/// <summary>
		/// Adds the cell to the row before returning it. The Text binding is added only when the
		/// data member is not empty.
		/// </summary>
		protected virtual XRTableCell InitTableContentCell(XRTableRow row, int width, string? dataBinding,
			TextAlignment ta = TextAlignment.MiddleLeft, PrintFormatObject? pfo = null)
		{
			XRTableCell cell = new()
			{
				Dpi = 254,
				Padding = new(0, 254),
				Width = width,
				Font = pfo != null ? pfo.Font.FontValue : Layout.FontInfo.Font.FontValue,
				ForeColor = pfo?.Color ?? Layout.FontInfo.Color,
				TextAlignment = ta,
				CanGrow = false
			};

			if (!string.IsNullOrEmpty(dataBinding))
			{
				cell.DataBindings.Add(new("Text", null, dataBinding));
			}

			row.Cells.Add(cell);
			return cell;
		}

		/// <summary>
		/// Always uses the layout font. Unlike InitTableStaticHeaderCell, the default tag here is
		/// "Header".
		/// </summary>
		protected virtual XRTableCell InitTableHeaderCell(XRTableRow xtr, int length, string text,
			TextAlignment ta = TextAlignment.MiddleLeft, bool permanent = false)
		{
			XRTableCell cell = new()
			{
				Dpi = 254,
				Padding = new(0, 254),
				Width = length,
				Text = text,
				TextAlignment = ta,
				CanGrow = false,
				Tag = permanent ? "headerPermanent" : "Header",
				Font = Layout.FontInfo.Font.FontValue,
				ForeColor = Layout.FontInfo.Color
			};

			xtr.Cells.Add(cell);
			return cell;
		}

		protected XRTableCell InitTableContentCellStatic(XRTableRow xtr, int length, string text,
			TextAlignment ta = TextAlignment.MiddleLeft, PrintFormatObject? fontInfo = null)
		{
			XRTableCell cell = new()
			{
				Dpi = 254f,
				Padding = new(0, 254),
				Width = length,
				TextAlignment = ta,
				CanGrow = false,
				Text = text,
				Font = (fontInfo ?? Layout.FontInfo).Font.FontValue,
				ForeColor = (fontInfo ?? Layout.FontInfo).Color
			};

			xtr.Cells.Add(cell);
			return cell;
		}

		protected static XRLine InitVerticalLine(PointF location, float length) =>
			new()
			{
				Dpi = 254f,
				LineDirection = LineDirection.Vertical,
				LocationF = new(location.X - 10, location.Y),
				SizeF = new(20, length),
				Borders = DevExpress.XtraPrinting.BorderSide.None
			};

		protected static XRLabel InitLabel(PointF location, SizeF size, string text) =>
			new()
			{
				Dpi = 254f,
				LocationF = location,
				SizeF = size,
				Borders = DevExpress.XtraPrinting.BorderSide.None,
				Text = text,
				TextAlignment = TextAlignment.MiddleCenter
			};

		/// <summary>
		/// A rectangle is drawn as an empty label with borders on all sides and a fixed size.
		/// </summary>
		protected static XRLabel InitRectangle(PointF location, SizeF size) =>
			new()
			{
				Dpi = 254,
				LocationF = location,
				SizeF = size,
				Borders = DevExpress.XtraPrinting.BorderSide.All,
				CanGrow = false,
				CanShrink = false
			};

		#endregion Control-Init-Subs

		/// <summary>
		/// Cells are appended left to right. First an optional blank position-number cell. Then, if
		/// enabled, the average, min and max cells. Then a filler cell, the bidder columns and a
		/// closing spacer. The filler gets the workspace width minus the full position-number
		/// length, the bidder block width and, when printed, the stats width.
		/// </summary>
		protected void CreateSpiegelHeader(XRTableRow headerRow, List<string?> headerBieterMultiData,
					  LayoutParamsPositionSpiegel layout, bool posNumberExisting = true)
		{
			LayoutParamsSpiegelStats l = layout.StatsLayout;

			if (posNumberExisting == false)
			{
				InitTableHeaderCell(headerRow, layout.LengthFullPosNumber, "");
			}

			if (layout.PrintMittelMinMax)
			{
				InitTableHeaderCell(headerRow, l.LengthAverage + l.SpacingX,
					layout.PrintMittelMinMax ? Resource.GetString("ColHeader_Mittel") : "", TextAlignment.MiddleCenter);
				InitTableHeaderCell(headerRow, l.LengthStatsMin + l.LengthStatsPercent + l.SpacingX,
					layout.PrintMittelMinMax ? Resource.GetString("ColHeader_Min") : "", TextAlignment.MiddleCenter);
				InitTableHeaderCell(headerRow, l.LengthStatsMax + l.LengthStatsPercent,
					layout.PrintMittelMinMax ? Resource.GetString("ColHeader_Max") : "", TextAlignment.MiddleCenter);
			}

			InitTableHeaderCell(headerRow,
				layout.WorkspaceWidth - (layout.LengthFullPosNumber + layout.BieterPreiseLayout.PageWidth +
				(layout.PrintMittelMinMax ? l.PageWidth : 0)), "",
				TextAlignment.MiddleRight);

			// A null or empty list adds no bidder cells and no closing spacer. For spacing 40 and
			// column width 300 with three headers, the widths are 320, 340 and 340, then a closing
			// 20.
			if (headerBieterMultiData is { Count: > 0 })
			{
				bool isFirst = true;
				foreach (string? columnHeader in headerBieterMultiData)
				{
					int width = (isFirst ? layout.BieterPreiseLayout.SpacingBetweenColumns / 2 : layout.BieterPreiseLayout.SpacingBetweenColumns) +
								layout.BieterPreiseLayout.ColumnWidth;
					isFirst = false;

					InitTableHeaderCell(headerRow, width, columnHeader, TextAlignment.MiddleRight);
				}

				// Letzter rechter Abstand
				InitTableHeaderCell(headerRow, layout.BieterPreiseLayout.SpacingBetweenColumns / 2, "", TextAlignment.MiddleRight);
			}
		}

		#endregion Control-Init
	}
}
