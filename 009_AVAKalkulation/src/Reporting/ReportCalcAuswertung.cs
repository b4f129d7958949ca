/*
 * Builds a printable cost overview of a calculation result as a DevExpress report. The constructor
 * stores the layout parameters and the print header data, and InitializeReport takes the
 * CalcAuswertung result from its first argument before it hands over to the base class. InitHeader
 * fills the page header with a page counter and a three-row project table. InitMainReport then
 * adds up to four sections, each switched on by its own layout flag: surcharges, resources, hours
 * and service groups. Each section builds a bold caption, one table and a spacer. Every table is
 * made by one of the Init…Table methods, which add a gray header row, one row per data item and a
 * sum row, with all cells made through InitCell.
 */
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Kalkulation.Auswertung;
using LanbeVio.Reporting;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.MainReports;
using AVAKalkulation.Auswertung;
using CalcAuswertung = AVAKalkulation.Auswertung.CalcAuswertung;
using AVAKalkulation.Reporting.Layout;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
namespace AVAKalkulation.Reporting;

/// <summary>
/// An empty DesignerCategory stops Visual Studio from opening this class in the form designer, so
/// it is edited as plain code. The class renders only what it gets from the three constructor
/// arguments and the first InitializeReport argument.
/// </summary>
[DesignerCategory("")]
internal class ReportCalcAuswertung : ReportSingle
{
	/// <summary>
	/// Only stores references. Nothing is built here, and the calculation data comes later through
	/// InitializeReport, so the header data and layout must be complete before the report is
	/// initialized.
	/// </summary>
	public ReportCalcAuswertung(HeaderData hd, LayoutParamsCalcAuswertung layout, CalcPrintHeaderData cp) : base(hd)
	{
		// The layout parameters give the widths, row heights, fonts, section flags and resource
		// filter that all the table builders read.
		this._layout = layout;
		// The print header data fills the project, company, reference and date cells in
		// InitPageHeaderTable.
		this._printHeader = cp;
	}

	/// <summary>
	/// The first argument must be a CalcAuswertung, or the cast throws an InvalidCastException.
	/// Further arguments are not read here and are passed on to the base unchanged.
	/// </summary>
	public override void InitializeReport(params object[] args)
	{
		// With an empty argument list the data field keeps its current value. On a first call that
		// value is null, and InitMainReport then adds no sections.
		if (args.Length != 0)
		{
			// The data is stored before the base call so that it is already set when the base
			// initialization builds the report bands.
			this._reportingData = (CalcAuswertung)args[0];
		}
		base.InitializeReport(args);
	}

	/// <summary>
	/// The base main report is built first. Each enabled section is then appended to Bands in a
	/// fixed order: surcharges, resources, hours and service groups, so that is the order they
	/// print in. Each section is its own DetailReportBand holding one DetailBand with three
	/// sub-bands: the caption, the table and a 30-unit gap.
	/// </summary>
	protected override void InitMainReport()
	{
		// The base part is built even when there is no data, so the report keeps its base content
		// and only the calculation sections are left out.
		base.InitMainReport();
		// Every table builder below reads _reportingData without a null check, so this early
		// return is what keeps them from running when there is no data.
		if (this._reportingData == null)
		{
			return;
		}
		// Surcharge section. It is only added when PrintTabZuschlaege is set in the layout.
		if (this._layout.PrintTabZuschlaege)
		{
			// The detail report band is created through the shared AvaReport helper with an empty
			// name and no data source, so its content comes only from the controls added below.
			DetailReportBand newBand = AvaReport.InitDetailReportBand("", null, true);
			DetailBand detailBand = AvaReport.InitDetailBand();
			// The caption spans the whole workspace width and is one header row high. Dpi 254 puts
			// its size in tenths of a millimeter, and the padding of 5 is given at 96 dpi, which
			// makes a small left indent.
			XRLabel header = new XRLabel
			{
				Text = "ZUSCHLÄGE",
				Font = new Font(this._layout.FontInfoTitle.Font.FontValue, FontStyle.Bold),
				TextAlignment = TextAlignment.MiddleLeft,
				Padding = new PaddingInfo(5f, 0f, 0f, 0f, 96f),
				Dpi = 254f,
				SizeF = new SizeF(this._layout.WorkspaceWidth, this._layout.HeightHeaderRow)
			};
			// The caption sub-band has the same height as the label, so the label fills it
			// exactly.
			SubBand caption = base.InitSpaceSubBand(this._layout.HeightHeaderRow);
			caption.Controls.Add(header);
			detailBand.SubBands.Add(caption);
			// The table goes into a text sub-band of its own, so its height, which depends on the
			// row count, does not affect the caption band.
			SubBand section = AvaReport.InitTextSubBand();
			XRTable zuschlagZusammenstellungTable = this.InitZuschlagZusammenstellungTable();
			section.Controls.Add(zuschlagZusammenstellungTable);
			detailBand.SubBands.Add(section);
			// Adds a 30-unit gap after the table to separate it from the next section.
			SubBand spaceSubBand = base.InitSpaceSubBand(30);
			detailBand.SubBands.Add(spaceSubBand);
			newBand.Bands.Add(detailBand);
			// The finished section is appended to the report's Bands, and that order of appending
			// decides the print order.
			base.Bands.Add(newBand);
		}
		// Resource section. Its caption adds the resource type filter in parentheses, worded by
		// GetBmPrintModeTitle.
		if (this._layout.PrintTabBetriebsmittel)
		{
			// Built the same way as the surcharge section: a detail report band, a caption
			// sub-band, a table sub-band and a spacer.
			DetailReportBand newBand2 = AvaReport.InitDetailReportBand("", null, true);
			DetailBand detailBand2 = AvaReport.InitDetailBand();
			XRLabel header2 = new XRLabel
			{
				Text = "BETRIEBSMITTEL (" + ReportCalcAuswertung.GetBmPrintModeTitle(this._layout.BmPrintMode) + ")",
				Font = new Font(this._layout.FontInfoTitle.Font.FontValue, FontStyle.Bold),
				TextAlignment = TextAlignment.MiddleLeft,
				Padding = new PaddingInfo(5f, 0f, 0f, 0f, 96f),
				Dpi = 254f,
				SizeF = new SizeF(this._layout.WorkspaceWidth, this._layout.HeightHeaderRow)
			};
			SubBand caption2 = base.InitSpaceSubBand(this._layout.HeightHeaderRow);
			caption2.Controls.Add(header2);
			detailBand2.SubBands.Add(caption2);
			SubBand section2 = AvaReport.InitTextSubBand();
			// The table shows only the rows that pass the BmPrintMode filter, and its sums are
			// taken for that same mode.
			XRTable betriebsmittelTable = this.InitBetriebsmittelTable();
			section2.Controls.Add(betriebsmittelTable);
			detailBand2.SubBands.Add(section2);
			SubBand spaceSubBand2 = base.InitSpaceSubBand(30);
			detailBand2.SubBands.Add(spaceSubBand2);
			newBand2.Bands.Add(detailBand2);
			base.Bands.Add(newBand2);
		}
		// Hours section, built from the labor cost summary.
		if (this._layout.PrintTabStunden)
		{
			DetailReportBand newBand3 = AvaReport.InitDetailReportBand("", null, true);
			DetailBand detailBand3 = AvaReport.InitDetailBand();
			XRLabel header3 = new XRLabel
			{
				Text = "STUNDEN",
				Font = new Font(this._layout.FontInfoTitle.Font.FontValue, FontStyle.Bold),
				TextAlignment = TextAlignment.MiddleLeft,
				Padding = new PaddingInfo(5f, 0f, 0f, 0f, 96f),
				Dpi = 254f,
				SizeF = new SizeF(this._layout.WorkspaceWidth, this._layout.HeightHeaderRow)
			};
			SubBand caption3 = base.InitSpaceSubBand(this._layout.HeightHeaderRow);
			caption3.Controls.Add(header3);
			detailBand3.SubBands.Add(caption3);
			SubBand section3 = AvaReport.InitTextSubBand();
			// The hour amounts in this table carry an " h" suffix, both in the rows and in the
			// sum.
			XRTable lohnkostenZusammenstellungTable = this.InitLohnkostenZusammenstellungTable();
			section3.Controls.Add(lohnkostenZusammenstellungTable);
			detailBand3.SubBands.Add(section3);
			SubBand spaceSubBand3 = base.InitSpaceSubBand(30);
			// The DetailBand is added to its report band before its spacer sub-band is attached.
			// The band is the same object, so the spacer still ends up after the table.
			newBand3.Bands.Add(detailBand3);
			detailBand3.SubBands.Add(spaceSubBand3);
			base.Bands.Add(newBand3);
		}
		// Service group section, built from KostenByLg.
		if (this._layout.PrintTabLeistungsgruppen)
		{
			DetailReportBand newBand4 = AvaReport.InitDetailReportBand("", null, true);
			DetailBand detailBand4 = AvaReport.InitDetailBand();
			XRLabel header4 = new XRLabel
			{
				Text = "LEISTUNGSGRUPPEN",
				Font = new Font(this._layout.FontInfoTitle.Font.FontValue, FontStyle.Bold),
				TextAlignment = TextAlignment.MiddleLeft,
				Padding = new PaddingInfo(5f, 0f, 0f, 0f, 96f),
				Dpi = 254f,
				SizeF = new SizeF(this._layout.WorkspaceWidth, this._layout.HeightHeaderRow)
			};
			SubBand caption4 = base.InitSpaceSubBand(this._layout.HeightHeaderRow);
			caption4.Controls.Add(header4);
			detailBand4.SubBands.Add(caption4);
			SubBand section4 = AvaReport.InitTextSubBand();
			// Rows appear in the order KostenByLg gives them, with no sorting.
			XRTable xrtable = this.InitKostenByLgTable();
			section4.Controls.Add(xrtable);
			detailBand4.SubBands.Add(section4);
			SubBand spaceSubBand4 = base.InitSpaceSubBand(30);
			newBand4.Bands.Add(detailBand4);
			detailBand4.SubBands.Add(spaceSubBand4);
			base.Bands.Add(newBand4);
		}
	}

	/// <summary>
	/// Gives the caption text for a resource type filter. The enum name is used as it is for every
	/// value from Lohn to Nachunternehmer inclusive, compared by underlying value. Every other
	/// value becomes "alle".
	/// </summary>
	private static string GetBmPrintModeTitle(BmType bmType)
	{
		string result;
		// The check depends on the enum's numeric order. It holds only while every named single
		// type lies between Lohn and Nachunternehmer. A new member placed outside that range would
		// show as "alle".
		if (BmType.Lohn <= bmType && bmType <= BmType.Nachunternehmer)
		{
			// ToString gives the enum member's name. The caption therefore shows the identifier,
			// not a translated label.
			result = bmType.ToString();
		}
		else
		{
			result = "alle";
		}
		return result;
	}

	/// <summary>
	/// The page header gets a right-aligned page counter in the top line and, on top of it, the
	/// project table from InitPageHeaderTable. Both take their sizes from the base class's Layout
	/// rather than from _layout, except for the table, which uses _layout.
	/// </summary>
	protected override void InitHeader()
	{
		// The format joins a localized word with " {0}/{1}", and NumberOfTotal fills in the
		// current page and the total page count, for example "<word> 3/12". PrintSecondLanguage
		// chooses which resource language gives the word.
		XRPageInfo pageInfo = new XRPageInfo
		{
			Dpi = 254f,
			Format = Resource.GetString("PageHeader_Seite", base.Layout.PrintSecondLanguage ? LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.Second : LanbeVio.Config.Datatypes.PrintEnums.PrintResourceLanguage.First) + " {0}/{1}",
			PageInfo = PageInfo.NumberOfTotal,
			CanGrow = false,
			Font = base.Layout.FontInfo.Font.FontValue,
			ForeColor = base.Layout.FontInfo.Color,
			Location = new Point(base.Layout.WorkspaceWidth - base.Layout.LengthPageInfo, 0),
			StartPageNumber = base.Layout.FirstPage,
			TextAlignment = TextAlignment.MiddleRight,
			Size = new Size(base.Layout.LengthPageInfo, base.Layout.HeightStandardLine),
			Tag = "Header"
		};
		// The page info and the table are both placed at the top of the header. The table is
		// created without an explicit location here, so where it sits depends on the base
		// InitTable.
		this.PageHeader.Controls.Add(pageInfo);
		this.PageHeader.Controls.Add(this.InitPageHeaderTable());
	}

	/// <summary>
	/// Builds the framed header table with three rows. Row one holds the title and the project. Row
	/// two holds the company, the two reference labels and the creation date. Row three holds the
	/// two reference values and the price information.
	/// </summary>
	private XRTable InitPageHeaderTable()
	{
		// The table height is four header rows, for example 4 × 60 = 240 when HeightHeaderRow is
		// 60. The rows themselves are made with fixed heights of 30, 20 and 20.
		int groupHeight = this._layout.HeightHeaderRow;
		int groupCount = 4;
		XRTable ret = base.InitTable(new Size(this._layout.WorkspaceWidth, groupHeight * groupCount));
		ret.Borders = (BorderSide.Bottom | BorderSide.Left | BorderSide.Top | BorderSide.Right);
		// BeginInit and EndInit wrap the adding of rows so the table arranges its cells once, at
		// the end.
		ret.BeginInit();
		XRTableRow headerRow1 = base.InitTableRow(30, "headerRow1");
		headerRow1.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "Kostenübersicht", 450, this._layout.FontInfoTitle, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "Projekt: " + this._printHeader.Projekt, 450, this._layout.FontInfo, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		// The company label and value cells have RowSpan 2, so they reach down into row three.
		XRTableRow headerRow2 = base.InitTableRow(20, "headerRow2");
		headerRow2.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "Unternehmen", 150, this._layout.FontInfo, 2, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom, null, false),
			this.InitCell("", this._printHeader.Unternehmen, 300, this._layout.FontInfoItalic, 2, TextAlignment.TopRight, BorderSide.Right | BorderSide.Bottom, null, false),
			this.InitCell("", "GZ UN: ", 150, this._layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left, null, false),
			this.InitCell("", "GZ AG: ", 150, this._layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left, null, false),
			this.InitCell("", "Erstellt am:", 125, this._layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom, null, false),
			this.InitCell("", this._printHeader.Druckdatum.ToShortDateString(), 125, this._layout.FontInfoItalic, 1, TextAlignment.TopRight, BorderSide.Right | BorderSide.Bottom, null, false)
		});
		// The first two cells are empty and 150 and 300 wide. They are the places in row three
		// covered by the two row-spanning company cells above, which keeps the columns of both
		// rows lined up.
		XRTableRow headerRow3 = base.InitTableRow(20, "headerRow3");
		headerRow3.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "", 150, this._layout.FontInfo, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 300, this._layout.FontInfo, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._printHeader.GzUn, 150, this._layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom, null, false),
			this.InitCell("", this._printHeader.GzAg, 150, this._layout.FontInfo, 1, TextAlignment.TopLeft, BorderSide.Left | BorderSide.Bottom, null, false),
			this.InitCell("", this._printHeader.Preisinformation, 250, this._layout.FontInfo, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		ret.Rows.AddRange(new XRTableRow[]
		{
			headerRow1,
			headerRow2,
			headerRow3
		});
		ret.EndInit();
		return ret;
	}

	/// <summary>
	/// Service group table. There is one header row, one row per KostenByLg entry and a sum row.
	/// Costs, price, surcharge and hours are each formatted with two decimals.
	/// </summary>
	private XRTable InitKostenByLgTable()
	{
		// The height is the content row height times the entry count plus two, for the header and
		// sum rows. For example, 5 groups with HeightContentRow 45 give 45 × 7 = 315.
		XRTable ret = base.InitTable(new Size(this._layout.WorkspaceWidth, this._layout.HeightContentRow * (this._reportingData.KostenByLg.Count + 2)));
		ret.Borders = (BorderSide.Bottom | BorderSide.Left | BorderSide.Top | BorderSide.Right);
		ret.BeginInit();
		XRTableRow headerRow1 = base.InitTableRow(this._layout.HeightContentRow, "KostenByLgHeader");
		headerRow1.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "LG", 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Bezeichnung", 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kosten", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kosten%", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Preis", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag%", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Stunden", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false)
		});
		ret.Rows.Add(headerRow1);
		// Each entry gives one row with eight cells whose widths match the header columns: 50,
		// 200, 100, 80, 100, 100, 80 and 80.
		foreach (KostenZusammenstellung kz in this._reportingData.KostenByLg)
		{
			XRTableRow contentRow = base.InitTableRow(this._layout.HeightContentRow, "KostenByLgRow");
			contentRow.Cells.AddRange(new XRTableCell[]
			{
				this.InitCell("", kz.LgIndex, 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Bezeichnung, 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.LgKosten.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.LgKostenPercent.ToString("N2") + " %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.LgPreis.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Zuschlag.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.ZuschlagPercent.ToString("N2") + " %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.LgStunden.ToString("N2"), 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
			});
			ret.Rows.Add(contentRow);
		}
		// The sums come from properties of the KostenByLg collection itself and are not added up
		// here from the printed rows.
		XRTableRow sumRow = base.InitTableRow(this._layout.HeightSumRow, "KostenByLgSum");
		sumRow.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "", 50, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "Summe", 200, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.KostenByLg.SumLgKosten.ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", 100.ToString("N2") + " %", 80, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.KostenByLg.SumLgPreis.ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.KostenByLg.SumZuschlag.ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.KostenByLg.SumStunden.ToString("N2"), 80, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		ret.Rows.Add(sumRow);
		ret.EndInit();
		return ret;
	}

	/// <summary>
	/// Resource table. Every step applies the same BmPrintMode filter: the height, the row loop and
	/// the three sums. BmType.None lets every entry through.
	/// </summary>
	private XRTable InitBetriebsmittelTable()
	{
		// The height counts only the entries that pass the filter, plus two. For example, 12
		// entries of which 4 match the mode give 6 rows of HeightContentRow.
		XRTable ret = base.InitTable(new Size(this._layout.WorkspaceWidth, this._layout.HeightContentRow * ((from x in this._reportingData.BmZusammenstellung
		where this._layout.BmPrintMode == BmType.None || x.Type == this._layout.BmPrintMode
		select x).Count<BmZusammenstellung>() + 2)));
		ret.Borders = (BorderSide.Bottom | BorderSide.Left | BorderSide.Top | BorderSide.Right);
		ret.BeginInit();
		XRTableRow headerRow1 = base.InitTableRow(this._layout.HeightContentRow, "KostenByLgHeader");
		headerRow1.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "Nr", 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Bezeichnung", 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Einheit", 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kosten", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kosten%", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Preis", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag%", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Stunden", 70, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false)
		});
		ret.Rows.Add(headerRow1);
		// This filter must stay the same as the one in the height count above, or the table's set
		// height no longer matches the number of rows it holds.
		foreach (BmZusammenstellung bm in this._reportingData.BmZusammenstellung)
		{
			if (this._layout.BmPrintMode == BmType.None || bm.Type == this._layout.BmPrintMode)
			{
				XRTableRow contentRow = base.InitTableRow(this._layout.HeightContentRow, "BmZusammenstellungRow");
				contentRow.Cells.AddRange(new XRTableCell[]
				{
					this.InitCell("", bm.Name, 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Bezeichnung, 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Einheit, 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Kosten.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.KostenPercent.ToString("N2") + " %", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Preis.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Zuschlag.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.ZuschlagPercent.ToString("N2") + " %", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
					this.InitCell("", bm.Menge.ToString("N2"), 70, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
				});
				ret.Rows.Add(contentRow);
			}
		}
		// Sums are asked from the collection for the current print mode, so they cover only the
		// rows shown.
		XRTableRow sumRow = base.InitTableRow(this._layout.HeightSumRow, "BmZusammenstellungSum");
		sumRow.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "", 50, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "Summe", 200, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 50, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.BmZusammenstellung.GetSumKosten(this._layout.BmPrintMode).ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", 100.ToString("N2") + " %", 60, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.BmZusammenstellung.GetSumPreis(this._layout.BmPrintMode).ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.BmZusammenstellung.GetSumZuschlag(this._layout.BmPrintMode).ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 70, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		ret.Rows.Add(sumRow);
		ret.EndInit();
		return ret;
	}

	/// <summary>
	/// Surcharge table with six columns: an identifier, the name, the cost base, the surcharge, the
	/// share and the surcharge percentage. It has a header row, the sorted entries and a sum row.
	/// </summary>
	private XRTable InitZuschlagZusammenstellungTable()
	{
		// The height is the entry count plus two rows, in the same way as the other tables.
		XRTable ret = base.InitTable(new Size(this._layout.WorkspaceWidth, this._layout.HeightContentRow * (this._reportingData.ZuschlagZusammenstellung.Count + 2)));
		ret.Borders = (BorderSide.Bottom | BorderSide.Left | BorderSide.Top | BorderSide.Right);
		ret.BeginInit();
		XRTableRow headerRow1 = base.InitTableRow(this._layout.HeightContentRow, "ZuschlagHeader");
		headerRow1.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "K2", 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Bezeichnung", 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kostenbasis", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Anteil %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Zuschlag %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false)
		});
		ret.Rows.Add(headerRow1);
		// Entries are printed sorted by Id using its default comparer. For string Ids that is an
		// ordinal or culture comparison of text, not a numeric one, so "10" can come before "9".
		foreach (ZuschlagZusammenstellung kz in from x in this._reportingData.ZuschlagZusammenstellung
		orderby x.Id
		select x)
		{
			XRTableRow contentRow = base.InitTableRow(this._layout.HeightContentRow, "ZuschlagRow");
			contentRow.Cells.AddRange(new XRTableCell[]
			{
				this.InitCell("", kz.Id, 50, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.K2Index, 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Kostenbasis.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Zuschlag.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Anteil.ToString("N2") + " %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.ZuschlagPercent.ToString("N2") + " %", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
			});
			ret.Rows.Add(contentRow);
		}
		// The cost base and surcharge sums come from the collection. The share column prints a
		// fixed 100 %.
		XRTableRow sumRow = base.InitTableRow(this._layout.HeightSumRow, "ZuschlagSum");
		sumRow.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "", 50, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "Summe", 200, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.ZuschlagZusammenstellung.SumKosten.ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.ZuschlagZusammenstellung.SumZuschlag.ToString("N2"), 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", 100.ToString("N2") + " %", 80, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 80, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		ret.Rows.Add(sumRow);
		ret.EndInit();
		return ret;
	}

	/// <summary>
	/// Labor hours table. Each entry shows its amount in hours, the cost and price per unit, and
	/// the total cost. The sum row shows the total hours and the total cost.
	/// </summary>
	private XRTable InitLohnkostenZusammenstellungTable()
	{
		// The row count is taken from LohnKostenZusammenstellung.Count plus two, and every entry
		// gets a row with no filter.
		XRTable ret = base.InitTable(new Size(this._layout.WorkspaceWidth, this._layout.HeightContentRow * (this._reportingData.LohnKostenZusammenstellung.Count + 2)));
		ret.Borders = (BorderSide.Bottom | BorderSide.Left | BorderSide.Top | BorderSide.Right);
		ret.BeginInit();
		XRTableRow headerRow1 = base.InitTableRow(this._layout.HeightContentRow, "LohnkostenHeader");
		headerRow1.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "Nr", 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Bezeichnung", 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Menge", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Kosten/EH", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Preis/EH", 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false),
			this.InitCell("", "Gesamtkosten", 120, this._layout.FontInfoContent, 1, TextAlignment.MiddleCenter, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, new Color?(Color.LightGray), false)
		});
		ret.Rows.Add(headerRow1);
		foreach (LohnKosten kz in this._reportingData.LohnKostenZusammenstellung)
		{
			XRTableRow contentRow = base.InitTableRow(this._layout.HeightContentRow, "LohnkostenRow");
			contentRow.Cells.AddRange(new XRTableCell[]
			{
				this.InitCell("", kz.Nr, 60, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Bezeichnung, 200, this._layout.FontInfoContent, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Menge.ToString("N2") + " h", 80, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.KostenEinheit.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.PreisEinheit.ToString("N2"), 100, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
				this.InitCell("", kz.Gesamtkosten.ToString("N2"), 120, this._layout.FontInfoContent, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
			});
			ret.Rows.Add(contentRow);
		}
		// The per-unit columns are left empty in the sum row, because adding up unit rates would
		// have no meaning. Only the hours and the total cost are summed.
		XRTableRow sumRow = base.InitTableRow(this._layout.HeightSumRow, "ZuschlagSum");
		sumRow.Cells.AddRange(new XRTableCell[]
		{
			this.InitCell("", "", 60, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "Summe", 200, this._layout.FontInfoSum, 1, TextAlignment.MiddleLeft, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.LohnKostenZusammenstellung.SumMenge.ToString("N2") + " h", 80, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", "", 100, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false),
			this.InitCell("", this._reportingData.LohnKostenZusammenstellung.SumKosten.ToString("N2"), 120, this._layout.FontInfoSum, 1, TextAlignment.MiddleRight, BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, null, false)
		});
		ret.Rows.Add(sumRow);
		ret.EndInit();
		return ret;
	}

	/// <summary>
	/// Makes a table cell through the base InitTableCell and then applies the settings this report
	/// uses for every cell: alignment, multiline text with markup, row span, borders, background
	/// and growth. With no backColor given the cell is white, and header cells pass LightGray.
	/// </summary>
	private XRTableCell InitCell(string name, string title, int colWidth, PrintFormatObject fontInfo, int rowSpan = 1, TextAlignment alignment = TextAlignment.MiddleLeft, BorderSide borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom | BorderSide.Right, Color? backColor = null, bool canGrow = false)
	{
		// MiddleLeft passed here is replaced right away by the alignment argument, so the caller's
		// alignment is the one that counts.
		XRTableCell ret = base.InitTableCell(name, title, colWidth, fontInfo, TextAlignment.MiddleLeft);
		ret.TextAlignment = alignment;
		ret.Multiline = true;
		// With markup allowed, tag-like text inside data values such as names is read as
		// formatting and not printed as it is.
		ret.AllowMarkupText = true;
		ret.RowSpan = rowSpan;
		ret.Borders = borders;
		ret.BackColor = (backColor ?? Color.White);
		// canGrow is false at every call, so each cell keeps its set row height and longer text
		// does not make the row taller.
		ret.CanGrow = canGrow;
		return ret;
	}

	/// <summary>
	/// Layout parameters for this report: widths, row heights, fonts, section flags and the
	/// resource filter mode.
	/// </summary>
	private LayoutParamsCalcAuswertung _layout;

	/// <summary>
	/// Header values for the project table: project, company, the two references, the print date
	/// and the price information.
	/// </summary>
	private CalcPrintHeaderData _printHeader;

	/// <summary>
	/// The calculation result set by InitializeReport. It stays null until an argument is given,
	/// and InitMainReport then builds no sections.
	/// </summary>
	private CalcAuswertung _reportingData;
}
