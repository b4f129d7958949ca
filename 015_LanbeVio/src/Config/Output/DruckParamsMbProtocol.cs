/*
 * Keeps the print settings of the quantity calculation protocol in public fields for serialization
 * and for the print code. The defaults come from InitializeDefaultParam in the parameterless
 * constructor. The copy constructor, called by Copy, takes every field from a source after passing
 * it to the base class, and IsEqual compares the base part and then every field. The three
 * background colours are stored as HTML strings, and the read-only Color properties at the end
 * parse them on each read, so only the strings take part in copying, comparing and XML output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using System.Xml.Serialization;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the quantity calculation protocol: the formats of lines, sums and corrected
	/// values, which lines are printed (mode, address range, line range) and the background colours.
	/// </summary>
	[Serializable]
	public class DruckParamsMbProtocol : DruckParams
	{
		public bool PrintBorder;
		public PrintFormatObject FContent;
		public PrintFormatObject FTitelsatz;
		public PrintFormatObject FStichwort;
		public PrintFormatObject FKommentar;
		public PrintFormatObject FSum;
		/// <summary>
		/// Each correction format matches the plain format of the same kind in font, size and style
		/// and by default differs only in its dark red colour.
		/// </summary>
		public PrintFormatObject FContentCorrection;
		public PrintFormatObject FStichwortCorrection;
		public PrintFormatObject FKommentarCorrection;
		public PrintFormatObject FSumCorrection;
		public PrintFormatObject FPreis;
		/// <summary>
		/// Defaults: Mode is Position, SelectedAkz an empty string rather than null, FromLine and
		/// ToLine 0, StartLine and LineJump 1.
		/// </summary>
		public PE.MbProtocolMode Mode;
		/// <summary>
		/// Compared with == in IsEqual, which is ordinal and case-sensitive, so values that differ
		/// only in letter case count as different.
		/// </summary>
		public string SelectedAkz;
		public int FromLine;
		public int ToLine;
		public int StartLine;
		public int LineJump;
		/// <summary>
		/// Of these switches and PageBreakTitelsatz, PrintTitelSatzColumn, the two component
		/// switches, PrintPreise and PageBreakTitelsatz start as false; the rest start as true.
		/// </summary>
		public bool PrintTitelSatz;
		public bool PrintTitelSatzColumn;
		public bool PrintFormelKommentare;
		public bool PrintKommentar;
		public bool PrintFormulaName;
		public bool PrintFormulaComments;
		public bool PrintElementFormulaComponents;
		public bool PrintCatalogueFormulaComponents;
		public bool PrintPreise;
		public bool PageBreakTitelsatz;
		/// <summary>
		/// Read through BgColorTitel, which turns the default null into Color.Empty; a value such
		/// as #FF0000 becomes the colour with red 255, green 0 and blue 0.
		/// </summary>
		public string BgColorTitelHtml;
		public string BgColorPositionHtml;
		public string BgColorSumHtml;

		public DruckParamsMbProtocol()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Does not run InitializeDefaultParam; every field has to be listed here, or the copy
		/// keeps null, false or 0 for it.
		/// </summary>
		public DruckParamsMbProtocol(DruckParamsMbProtocol source) : base(source)
		{
			PrintBorder = source.PrintBorder;
			FContent = source.FContent;
			FTitelsatz = source.FTitelsatz;
			FStichwort = source.FStichwort;
			FKommentar = source.FKommentar;
			FSum = source.FSum;
			FContentCorrection = source.FContentCorrection;
			FStichwortCorrection = source.FStichwortCorrection;
			FKommentarCorrection = source.FKommentarCorrection;
			FSumCorrection = source.FSumCorrection;
			FPreis = source.FPreis;
			Mode = source.Mode;
			SelectedAkz = source.SelectedAkz;
			FromLine = source.FromLine;
			ToLine = source.ToLine;
			StartLine = source.StartLine;
			LineJump = source.LineJump;
			PrintTitelSatz = source.PrintTitelSatz;
			PrintTitelSatzColumn = source.PrintTitelSatzColumn;
			PrintFormelKommentare = source.PrintFormelKommentare;
			PrintKommentar = source.PrintKommentar;
			PrintFormulaName = source.PrintFormulaName;
			PrintFormulaComments = source.PrintFormulaComments;
			PrintElementFormulaComponents = source.PrintElementFormulaComponents;
			PrintCatalogueFormulaComponents = source.PrintCatalogueFormulaComponents;
			PrintPreise = source.PrintPreise;
			PageBreakTitelsatz = source.PageBreakTitelsatz;
			BgColorTitelHtml = source.BgColorTitelHtml;
			BgColorPositionHtml = source.BgColorPositionHtml;
			BgColorSumHtml = source.BgColorSumHtml;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsMbProtocol(this);
		}

		private void InitializeDefaultParam()
		{
			// Every default format is 8 pt Arial with the same five trailing numbers; the plain
			// ones are black, the correction ones Color.DarkRed.
			PrintBorder = true;
			FContent = new PrintFormatObject("Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTitelsatz = new PrintFormatObject("Titelsatz", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FKommentar = new PrintFormatObject("Kommentar", new Font("Arial", 8f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FSum = new PrintFormatObject("Summe", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FContentCorrection = new PrintFormatObject("Inhalt Korrektur", new Font("Arial", 8f), Color.DarkRed, 10f, 10f, 6f, 3f, 2f);
			FStichwortCorrection = new PrintFormatObject("Stichwort Korrektur", new Font("Arial", 8f, FontStyle.Bold), Color.DarkRed, 10f, 10f, 6f, 3f, 2f);
			FKommentarCorrection = new PrintFormatObject("Kommentar Korrektur", new Font("Arial", 8f, FontStyle.Italic), Color.DarkRed, 10f, 10f, 6f, 3f, 2f);
			FSumCorrection = new PrintFormatObject("Summe Korrektur", new Font("Arial", 8f, FontStyle.Bold), Color.DarkRed, 10f, 10f, 6f, 3f, 2f);
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			Mode = PE.MbProtocolMode.Position;
			SelectedAkz = "";
			FromLine = 0;
			ToLine = 0;
			StartLine = 1;
			LineJump = 1;
			PrintTitelSatz = true;
			PrintTitelSatzColumn = false;
			PrintFormelKommentare = true;
			PrintKommentar = true;
			PrintFormulaName = true;
			PrintFormulaComments = true;
			PrintElementFormulaComponents = false;
			PrintCatalogueFormulaComponents = false;
			PrintPreise = false;
			PageBreakTitelsatz = false;
			BgColorTitelHtml = null;
			BgColorPositionHtml = null;
			BgColorSumHtml = null;
		}

		/// <summary>
		/// Returns false at the first difference and is chosen only when both sides are statically
		/// typed as DruckParamsMbProtocol. The background colours are compared as strings, so null
		/// and an empty string count as different although both give Color.Empty, and #ff0000
		/// differs from #FF0000 though both give the same colour.
		/// </summary>
		public bool IsEqual(DruckParamsMbProtocol dp)
		{
			return base.IsEqual(dp)
				&& PrintBorder == dp.PrintBorder
				&& FContent.IsEqual(dp.FContent)
				&& FTitelsatz.IsEqual(dp.FTitelsatz)
				&& FStichwort.IsEqual(dp.FStichwort)
				&& FKommentar.IsEqual(dp.FKommentar)
				&& FSum.IsEqual(dp.FSum)
				&& FContentCorrection.IsEqual(dp.FContentCorrection)
				&& FStichwortCorrection.IsEqual(dp.FStichwortCorrection)
				&& FKommentarCorrection.IsEqual(dp.FKommentarCorrection)
				&& FSumCorrection.IsEqual(dp.FSumCorrection)
				&& FPreis.IsEqual(dp.FPreis)
				&& Mode == dp.Mode
				&& SelectedAkz == dp.SelectedAkz
				&& FromLine == dp.FromLine
				&& ToLine == dp.ToLine
				&& StartLine == dp.StartLine
				&& LineJump == dp.LineJump
				&& PrintTitelSatz == dp.PrintTitelSatz
				&& PrintTitelSatzColumn == dp.PrintTitelSatzColumn
				&& PrintFormelKommentare == dp.PrintFormelKommentare
				&& PrintKommentar == dp.PrintKommentar
				&& PrintFormulaName == dp.PrintFormulaName
				&& PrintFormulaComments == dp.PrintFormulaComments
				&& PrintElementFormulaComponents == dp.PrintElementFormulaComponents
				&& PrintCatalogueFormulaComponents == dp.PrintCatalogueFormulaComponents
				&& PrintPreise == dp.PrintPreise
				&& PageBreakTitelsatz == dp.PageBreakTitelsatz
				&& BgColorTitelHtml == dp.BgColorTitelHtml
				&& BgColorPositionHtml == dp.BgColorPositionHtml
				&& BgColorSumHtml == dp.BgColorSumHtml;
		}

		/// <summary>
		/// The background colours are kept as HTML strings; an empty string means no colour.
		/// </summary>
		[XmlIgnore]
		public Color BgColorTitel => !string.IsNullOrEmpty(BgColorTitelHtml) ? ColorTranslator.FromHtml(BgColorTitelHtml) : Color.Empty;
		/// <summary>
		/// XmlIgnore keeps the parsed colour out of the XML, so only the string field is written
		/// and read back; the colour is parsed anew on every access.
		/// </summary>
		[XmlIgnore]
		public Color BgColorPosition => !string.IsNullOrEmpty(BgColorPositionHtml) ? ColorTranslator.FromHtml(BgColorPositionHtml) : Color.Empty;
		/// <summary>
		/// Same rule as the other two colours: a null or empty string gives Color.Empty.
		/// </summary>
		[XmlIgnore]
		public Color BgColorSum => !string.IsNullOrEmpty(BgColorSumHtml) ? ColorTranslator.FromHtml(BgColorSumHtml) : Color.Empty;
	}
}
