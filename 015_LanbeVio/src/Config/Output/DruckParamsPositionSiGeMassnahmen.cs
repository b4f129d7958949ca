/*
 * Holds the print settings for the site-safety measure plans and lets other code create, duplicate
 * and compare them. A new instance gets fixed values from InitializeDefaultParam. The copy
 * constructor instead takes every value from a source, after base(source) has copied the part held
 * by the base class. Copy lets code that only knows the base type DruckParams duplicate this class
 * without losing fields, and IsEqual reports whether any setting differs. The four heading formats
 * and the eight content formats are also offered as two lists, so they can be edited as groups.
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
	/// Print settings of the site-safety measure plans (plan, common and future measures): the formats
	/// of each part, which columns are printed, the layout and the column widths in cm.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionSiGeMassnahmen : DruckParamsPositionSiGe
	{
		/// <summary>
		/// One format per printed part: the first four style the headings and the other eight the
		/// table cell contents, grouped the same way by StichwortFonts and ContentFonts below.
		/// </summary>
		public PrintFormatObject FBauteile;
		public PrintFormatObject FLeistungen;
		public PrintFormatObject FGefaehrdungen;
		public PrintFormatObject FMassnahmen;
		public PrintFormatObject FGefahren;
		public PrintFormatObject FFirmen;
		public PrintFormatObject FBetroffeneGewerke;
		public PrintFormatObject FBestimmungen;
		public PrintFormatObject FLvPositionen;
		public PrintFormatObject FUnterlagen;
		public PrintFormatObject FBeauftragt;
		public PrintFormatObject FBauzeit;
		/// <summary>
		/// The flags are plain public fields, so nothing in this class checks how they combine; for
		/// example, PrintZeitraumTage can be on while PrintZeitraum is off.
		/// </summary>
		public bool HorizontalLayout;
		public bool PrintStichwort;
		public bool PrintBetroffenheitExtraTable;
		public bool PrintBetroffeneGewerke;
		public bool PrintBetroffeneGewerkeBetroffenheit;
		public bool PrintBetroffeneGewerkeFirma;
		public bool PrintVerantwortlich;
		public bool PrintBestimmungen;
		public bool PrintPlaeneUnterlagen;
		public bool PrintLvPositionen;
		public bool PrintLvPositionenStichwort;
		public bool PrintLangtext;
		public bool PrintHinweise;
		public bool PrintZeitraum;
		public bool PrintZeitraumTage;
		public bool PrintZeitraumAnmerkung;
		public bool PrintDeckblatt;
		/// <summary>
		/// Says which part must not be split across pages; the default keeps a whole position
		/// together.
		/// </summary>
		public PE.PrintFormatGeschuetzterUmbruch PageBreak;
		public bool UseAutoCalcMasCol;
		/// <summary>
		/// Column widths in cm, all 2.5 by default; decimal holds values like 2.5 exactly, so
		/// IsEqual can compare them with ==.
		/// </summary>
		public decimal ColWidthStichwort;
		public decimal ColWidthBestimmung;
		public decimal ColWidthLvPos;
		public decimal ColWidthVerantwortlich;
		public decimal ColWidthUnterlagen;
		public decimal ColWidthHinweise;
		public decimal ColWidthBetrGewerke;
		public decimal ColWidthBetrFirmen;
		public decimal ColWidthBetrBetroffenheit;
		public decimal ColWidthZeitraum;

		/// <summary>
		/// Applies the defaults, so any instance made without arguments starts with complete
		/// settings, including one a serializer creates before it fills in the stored fields.
		/// </summary>
		public DruckParamsPositionSiGeMassnahmen()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Does not run InitializeDefaultParam, and sets every field from source instead. A field
		/// added to the class must also be added here, or copies keep its type default (false, 0 or
		/// null).
		/// </summary>
		public DruckParamsPositionSiGeMassnahmen(DruckParamsPositionSiGeMassnahmen source) : base(source)
		{
			FBauteile = source.FBauteile;
			FLeistungen = source.FLeistungen;
			FGefaehrdungen = source.FGefaehrdungen;
			FMassnahmen = source.FMassnahmen;
			FGefahren = source.FGefahren;
			FFirmen = source.FFirmen;
			FBetroffeneGewerke = source.FBetroffeneGewerke;
			FBestimmungen = source.FBestimmungen;
			FLvPositionen = source.FLvPositionen;
			FUnterlagen = source.FUnterlagen;
			FBeauftragt = source.FBeauftragt;
			FBauzeit = source.FBauzeit;
			HorizontalLayout = source.HorizontalLayout;
			PrintStichwort = source.PrintStichwort;
			PrintBetroffenheitExtraTable = source.PrintBetroffenheitExtraTable;
			PrintBetroffeneGewerke = source.PrintBetroffeneGewerke;
			PrintBetroffeneGewerkeBetroffenheit = source.PrintBetroffeneGewerkeBetroffenheit;
			PrintBetroffeneGewerkeFirma = source.PrintBetroffeneGewerkeFirma;
			PrintVerantwortlich = source.PrintVerantwortlich;
			PrintBestimmungen = source.PrintBestimmungen;
			PrintPlaeneUnterlagen = source.PrintPlaeneUnterlagen;
			PrintLvPositionen = source.PrintLvPositionen;
			PrintLvPositionenStichwort = source.PrintLvPositionenStichwort;
			PrintLangtext = source.PrintLangtext;
			PrintHinweise = source.PrintHinweise;
			PrintZeitraum = source.PrintZeitraum;
			PrintZeitraumTage = source.PrintZeitraumTage;
			PrintZeitraumAnmerkung = source.PrintZeitraumAnmerkung;
			PrintDeckblatt = source.PrintDeckblatt;
			PageBreak = source.PageBreak;
			UseAutoCalcMasCol = source.UseAutoCalcMasCol;
			ColWidthStichwort = source.ColWidthStichwort;
			ColWidthBestimmung = source.ColWidthBestimmung;
			ColWidthLvPos = source.ColWidthLvPos;
			ColWidthVerantwortlich = source.ColWidthVerantwortlich;
			ColWidthUnterlagen = source.ColWidthUnterlagen;
			ColWidthHinweise = source.ColWidthHinweise;
			ColWidthBetrGewerke = source.ColWidthBetrGewerke;
			ColWidthBetrFirmen = source.ColWidthBetrFirmen;
			ColWidthBetrBetroffenheit = source.ColWidthBetrBetroffenheit;
			ColWidthZeitraum = source.ColWidthZeitraum;
		}

		/// <summary>
		/// Overrides the base Copy, so a copy taken through a DruckParams reference keeps this type
		/// and all of its fields.
		/// </summary>
		public override DruckParams Copy()
		{
			return new DruckParamsPositionSiGeMassnahmen(this);
		}

		/// <summary>
		/// PrintLvPositionen, PrintLvPositionenStichwort, PrintLangtext, PrintZeitraumTage,
		/// PrintZeitraumAnmerkung, PrintDeckblatt and PrintBetroffenheitExtraTable start off, and
		/// the other Print flags start on.
		/// </summary>
		private void InitializeDefaultParam()
		{
			// Every default format uses Arial and the same five numeric arguments, and only size,
			// style and colour differ: Bauteile is 12 pt bold, Leistungen 12 pt, Gefährdungen 10
			// pt bold, Maßnahmen 10 pt, and all contents are 8 pt, with Gefahren in dark red and
			// Firmen in dark blue.
			FBauteile = new PrintFormatObject("Bauteile", new Font("Arial", 12f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FLeistungen = new PrintFormatObject("Leistungen", new Font("Arial", 12f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FGefaehrdungen = new PrintFormatObject("Gefährdungen", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FMassnahmen = new PrintFormatObject("Maßnahmen", new Font("Arial", 10f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FGefahren = new PrintFormatObject("Gefahren", new Font("Arial", 8f), Color.DarkRed, 10f, 10f, 6f, 3f, 2f);
			FFirmen = new PrintFormatObject("Firmen", new Font("Arial", 8f), Color.DarkBlue, 10f, 10f, 6f, 3f, 2f);
			FBetroffeneGewerke = new PrintFormatObject("Betroffene Gewerke", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBestimmungen = new PrintFormatObject("Bestimmungen", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FLvPositionen = new PrintFormatObject("LV-Positionen", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FUnterlagen = new PrintFormatObject("Unterlagen", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBeauftragt = new PrintFormatObject("Beauftragt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBauzeit = new PrintFormatObject("Bauzeit", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			HorizontalLayout = true;
			PrintStichwort = true;
			PrintBetroffenheitExtraTable = false;
			PrintBetroffeneGewerke = true;
			PrintBetroffeneGewerkeBetroffenheit = true;
			PrintBetroffeneGewerkeFirma = true;
			PrintVerantwortlich = true;
			PrintBestimmungen = true;
			PrintPlaeneUnterlagen = true;
			PrintLvPositionen = false;
			PrintLvPositionenStichwort = false;
			PrintLangtext = false;
			PrintHinweise = true;
			PrintZeitraum = true;
			PrintZeitraumTage = false;
			PrintZeitraumAnmerkung = false;
			PrintDeckblatt = false;
			PageBreak = PE.PrintFormatGeschuetzterUmbruch.WholePosition;
			UseAutoCalcMasCol = true;
			ColWidthStichwort = 2.5m;
			ColWidthBestimmung = 2.5m;
			ColWidthLvPos = 2.5m;
			ColWidthVerantwortlich = 2.5m;
			ColWidthUnterlagen = 2.5m;
			ColWidthHinweise = 2.5m;
			ColWidthBetrGewerke = 2.5m;
			ColWidthBetrFirmen = 2.5m;
			ColWidthBetrBetroffenheit = 2.5m;
			ColWidthZeitraum = 2.5m;
		}

		/// <summary>
		/// Compares the base part first, then each format through its own IsEqual and each plain
		/// field with ==. The &amp;&amp; chain stops at the first difference. Decimal == compares
		/// values, so widths of 2.5 and 2.50 count as equal. Overload resolution picks this method
		/// only when the argument's static type is DruckParamsPositionSiGeMassnahmen. A field left
		/// out here is ignored when comparing.
		/// </summary>
		public bool IsEqual(DruckParamsPositionSiGeMassnahmen dp)
		{
			return base.IsEqual(dp)
				&& FBauteile.IsEqual(dp.FBauteile)
				&& FLeistungen.IsEqual(dp.FLeistungen)
				&& FGefaehrdungen.IsEqual(dp.FGefaehrdungen)
				&& FMassnahmen.IsEqual(dp.FMassnahmen)
				&& FGefahren.IsEqual(dp.FGefahren)
				&& FFirmen.IsEqual(dp.FFirmen)
				&& FBetroffeneGewerke.IsEqual(dp.FBetroffeneGewerke)
				&& FBestimmungen.IsEqual(dp.FBestimmungen)
				&& FLvPositionen.IsEqual(dp.FLvPositionen)
				&& FUnterlagen.IsEqual(dp.FUnterlagen)
				&& FBeauftragt.IsEqual(dp.FBeauftragt)
				&& FBauzeit.IsEqual(dp.FBauzeit)
				&& HorizontalLayout == dp.HorizontalLayout
				&& PrintStichwort == dp.PrintStichwort
				&& PrintBetroffenheitExtraTable == dp.PrintBetroffenheitExtraTable
				&& PrintBetroffeneGewerke == dp.PrintBetroffeneGewerke
				&& PrintBetroffeneGewerkeBetroffenheit == dp.PrintBetroffeneGewerkeBetroffenheit
				&& PrintBetroffeneGewerkeFirma == dp.PrintBetroffeneGewerkeFirma
				&& PrintVerantwortlich == dp.PrintVerantwortlich
				&& PrintBestimmungen == dp.PrintBestimmungen
				&& PrintPlaeneUnterlagen == dp.PrintPlaeneUnterlagen
				&& PrintLvPositionen == dp.PrintLvPositionen
				&& PrintLvPositionenStichwort == dp.PrintLvPositionenStichwort
				&& PrintLangtext == dp.PrintLangtext
				&& PrintHinweise == dp.PrintHinweise
				&& PrintZeitraum == dp.PrintZeitraum
				&& PrintZeitraumTage == dp.PrintZeitraumTage
				&& PrintZeitraumAnmerkung == dp.PrintZeitraumAnmerkung
				&& PrintDeckblatt == dp.PrintDeckblatt
				&& PageBreak == dp.PageBreak
				&& UseAutoCalcMasCol == dp.UseAutoCalcMasCol
				&& ColWidthStichwort == dp.ColWidthStichwort
				&& ColWidthBestimmung == dp.ColWidthBestimmung
				&& ColWidthLvPos == dp.ColWidthLvPos
				&& ColWidthVerantwortlich == dp.ColWidthVerantwortlich
				&& ColWidthUnterlagen == dp.ColWidthUnterlagen
				&& ColWidthHinweise == dp.ColWidthHinweise
				&& ColWidthBetrGewerke == dp.ColWidthBetrGewerke
				&& ColWidthBetrFirmen == dp.ColWidthBetrFirmen
				&& ColWidthBetrBetroffenheit == dp.ColWidthBetrBetroffenheit
				&& ColWidthZeitraum == dp.ColWidthZeitraum;
		}

		/// <summary>
		/// The heading formats (Bauteile, Leistungen, Gefährdungen, Maßnahmen), which the format tab
		/// changes together.
		/// </summary>
		[XmlIgnore]
		public List<PrintFormatObject> StichwortFonts => [FBauteile, FLeistungen, FGefaehrdungen, FMassnahmen];

		/// <summary>
		/// The content formats of the table cells, which the format tab changes together.
		/// </summary>
		[XmlIgnore]
		public List<PrintFormatObject> ContentFonts => [FGefahren, FFirmen, FBetroffeneGewerke, FBestimmungen, FLvPositionen, FUnterlagen, FBeauftragt, FBauzeit];
	}
}
