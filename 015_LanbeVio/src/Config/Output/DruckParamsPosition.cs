/*
 * Keeps the settings shared by all printouts that list positions, as public fields that the print
 * code reads and that can be serialized. The parameterless constructor fills them through
 * InitializeDefaultParam. The copy constructor, called by Copy, passes the source to the base
 * class and then takes every field from it, building new objects for the number format, the
 * summary settings and the document list. IsEqual compares the base part and then all fields, the
 * nested objects through their own IsEqual and the document list element by element. PrintOgUnited
 * is derived from PrintModeOg and is neither stored nor compared on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Settings;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings for every printout that lists positions: the position formats, numbering,
	/// long texts, quantities, group sums and summaries, page breaks and cost-group output.
	/// </summary>
	[Serializable]
	public class DruckParamsPosition : DruckParams
	{
		/// <summary>
		/// Default formats are 8 pt black Arial with the same five trailing numbers;
		/// Positionsnummer and Stichwort are bold, Kommentar is italic, and the others are regular.
		/// </summary>
		public PrintFormatObject FPositionsnummer;
		public PrintFormatObject FStichwort;
		public PrintFormatObject FMengeEinheit;
		public PrintFormatObject FKommentar;
		public PrintFormatObject FLangtext;
		public bool PrintPositionen;
		public bool PrintUnusedPositions;
		/// <summary>
		/// Kept as a string, not a number, and an empty string by default; PosRestrictionEnabled,
		/// false by default, is stored beside it as a separate switch.
		/// </summary>
		public string PosRestrictionGroupIndex;
		public bool PosRestrictionEnabled;
		public bool PrintGroupHeadlines;
		public bool PrintOnlyWesentliche;
		public bool UnderlineWesentliche;
		/// <summary>
		/// A string, so a separator of more than one character can be stored; it defaults to a dot.
		/// </summary>
		public string PosTrennzeichen;
		public PrintPositionNumberFormat PosNumberFormat;
		/// <summary>
		/// Defaults to Z; Vorbemerkungskennzeichen defaults to V, and PrintVorbemerkungskennzeichen
		/// to false.
		/// </summary>
		public string ZusatzpositionsKennzeichen;
		public bool PrintVorbemerkungskennzeichen;
		public string Vorbemerkungskennzeichen;
		/// <summary>
		/// The three PE modes default to PosNumber, OgGetrennt and FullLangtext.
		/// </summary>
		public PE.PrintContentNummerierung PrintModeNummer;
		public bool PrintHgInNumber;
		public bool PrintOgInNumber;
		/// <summary>
		/// Any value other than OgGetrennt makes PrintOgUnited true; with the default OgGetrennt it
		/// is false.
		/// </summary>
		public PE.PrintContentOGs PrintModeOg;
		public bool PrintOgEinzelmengenOgNumber;
		public PE.PrintContentLangtext PrintModeLangtext;
		/// <summary>
		/// Of the text and quantity switches, only PrintLueckentexte and PrintMenge start as true.
		/// </summary>
		public bool PrintKommentar;
		public bool PrintNotiz;
		public bool PrintLueckentexte;
		public bool PrintMenge;
		public bool PrintAkzMengen;
		public bool PrintMengeMb;
		/// <summary>
		/// No table of contents by default, and PrintTocSecondLevel starts as false.
		/// </summary>
		public PE.PrintInhaltsverzeichnis PrintToc;
		public bool PrintTocSecondLevel;
		/// <summary>
		/// Built new in both constructors, so a copy never holds the source's object; compared
		/// through its own IsEqual.
		/// </summary>
		public SettingsEndZusammenstellung SettingsEndZus;
		/// <summary>
		/// Sum switches by group level: Hg, Og, Lg and Ulg each have Summe, Zusammenstellung and
		/// Nachlass, L3 and L4 only Summe and Zusammenstellung, and L5 only Summe. By default every
		/// Hg, Og and Lg switch is true, Ulg has Summe and Nachlass but no Zusammenstellung, and
		/// every L3 to L5 switch is false.
		/// </summary>
		public bool PrintHgSumme;
		public bool PrintHgZusammenstellung;
		public bool PrintHgNachlass;
		public bool PrintOgSumme;
		public bool PrintOgZusammenstellung;
		public bool PrintOgNachlass;
		public bool PrintLgSumme;
		public bool PrintLgZusammenstellung;
		public bool PrintLgNachlass;
		public bool PrintUlgSumme;
		public bool PrintUlgZusammenstellung;
		public bool PrintUlgNachlass;
		public bool PrintL3Summe;
		public bool PrintL3Zusammenstellung;
		public bool PrintL4Summe;
		public bool PrintL4Zusammenstellung;
		public bool PrintL5Summe;
		public bool SummarizeNachlass;
		/// <summary>
		/// Page breaks default to true for Hg, Og and Lg and to false for Ulg.
		/// </summary>
		public bool PageBreakHg;
		public bool PageBreakOg;
		public bool PageBreakLg;
		public bool PageBreakUlg;
		/// <summary>
		/// PrintByKgs starts as false. Of the cost-group settings that follow, every switch starts
		/// as true except PrintKgL2Zusammenstellung and the three PageBreakKg switches.
		/// </summary>
		public bool PrintByKgs;
		public bool PrintKgL1Sum;
		public bool PrintKgL1Zusammenstellung;
		public bool PrintKgL2Sum;
		public bool PrintKgL2Zusammenstellung;
		public bool PrintKgL3Sum;
		public bool PrintKgBold;
		public bool PrintSumKgLevel1;
		public bool PrintSumKgLevel2;
		public bool PrintSumKgLevel3;
		public bool PageBreakKg1;
		public bool PageBreakKg2;
		public bool PageBreakKg3;
		/// <summary>
		/// Starts as an empty list rather than null, which the copy constructor and IsEqual both
		/// rely on.
		/// </summary>
		public bool PrintDocuments;
		public List<string> Documents;

		/// <summary>
		/// True when the OGs are printed united (together, with or without their single quantities)
		/// instead of apart.
		/// </summary>
		public bool PrintOgUnited => PrintModeOg != PE.PrintContentOGs.OgGetrennt;

		/// <summary>
		/// The base class's parameterless constructor runs first; this body then sets every field
		/// declared here.
		/// </summary>
		public DruckParamsPosition()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Formats are shared with the source; the number format, the summary settings and the
		/// document list are copied, so the copy can change them on its own.
		/// </summary>
		public DruckParamsPosition(DruckParamsPosition source) : base(source)
		{
			FPositionsnummer = source.FPositionsnummer;
			FStichwort = source.FStichwort;
			FMengeEinheit = source.FMengeEinheit;
			FKommentar = source.FKommentar;
			FLangtext = source.FLangtext;
			PrintPositionen = source.PrintPositionen;
			PrintUnusedPositions = source.PrintUnusedPositions;
			PosRestrictionGroupIndex = source.PosRestrictionGroupIndex;
			PosRestrictionEnabled = source.PosRestrictionEnabled;
			PrintGroupHeadlines = source.PrintGroupHeadlines;
			PrintOnlyWesentliche = source.PrintOnlyWesentliche;
			UnderlineWesentliche = source.UnderlineWesentliche;
			PosTrennzeichen = source.PosTrennzeichen;
			// A new number format built from the source's, so the copy holds its own object
			// instead of the source's.
			PosNumberFormat = new PrintPositionNumberFormat(source.PosNumberFormat);
			ZusatzpositionsKennzeichen = source.ZusatzpositionsKennzeichen;
			PrintVorbemerkungskennzeichen = source.PrintVorbemerkungskennzeichen;
			Vorbemerkungskennzeichen = source.Vorbemerkungskennzeichen;
			PrintModeNummer = source.PrintModeNummer;
			PrintHgInNumber = source.PrintHgInNumber;
			PrintOgInNumber = source.PrintOgInNumber;
			PrintModeOg = source.PrintModeOg;
			PrintOgEinzelmengenOgNumber = source.PrintOgEinzelmengenOgNumber;
			PrintModeLangtext = source.PrintModeLangtext;
			PrintKommentar = source.PrintKommentar;
			PrintNotiz = source.PrintNotiz;
			PrintLueckentexte = source.PrintLueckentexte;
			PrintMenge = source.PrintMenge;
			PrintAkzMengen = source.PrintAkzMengen;
			PrintMengeMb = source.PrintMengeMb;
			PrintToc = source.PrintToc;
			PrintTocSecondLevel = source.PrintTocSecondLevel;
			// The summary settings are rebuilt the same way.
			SettingsEndZus = new SettingsEndZusammenstellung(source.SettingsEndZus);
			PrintHgSumme = source.PrintHgSumme;
			PrintHgZusammenstellung = source.PrintHgZusammenstellung;
			PrintHgNachlass = source.PrintHgNachlass;
			PrintOgSumme = source.PrintOgSumme;
			PrintOgZusammenstellung = source.PrintOgZusammenstellung;
			PrintOgNachlass = source.PrintOgNachlass;
			PrintLgSumme = source.PrintLgSumme;
			PrintLgZusammenstellung = source.PrintLgZusammenstellung;
			PrintLgNachlass = source.PrintLgNachlass;
			PrintUlgSumme = source.PrintUlgSumme;
			PrintUlgZusammenstellung = source.PrintUlgZusammenstellung;
			PrintUlgNachlass = source.PrintUlgNachlass;
			PrintL3Summe = source.PrintL3Summe;
			PrintL3Zusammenstellung = source.PrintL3Zusammenstellung;
			PrintL4Summe = source.PrintL4Summe;
			PrintL4Zusammenstellung = source.PrintL4Zusammenstellung;
			PrintL5Summe = source.PrintL5Summe;
			SummarizeNachlass = source.SummarizeNachlass;
			PageBreakHg = source.PageBreakHg;
			PageBreakOg = source.PageBreakOg;
			PageBreakLg = source.PageBreakLg;
			PageBreakUlg = source.PageBreakUlg;
			PrintByKgs = source.PrintByKgs;
			PrintKgL1Sum = source.PrintKgL1Sum;
			PrintKgL1Zusammenstellung = source.PrintKgL1Zusammenstellung;
			PrintKgL2Sum = source.PrintKgL2Sum;
			PrintKgL2Zusammenstellung = source.PrintKgL2Zusammenstellung;
			PrintKgL3Sum = source.PrintKgL3Sum;
			PrintKgBold = source.PrintKgBold;
			PrintSumKgLevel1 = source.PrintSumKgLevel1;
			PrintSumKgLevel2 = source.PrintSumKgLevel2;
			PrintSumKgLevel3 = source.PrintSumKgLevel3;
			PageBreakKg1 = source.PageBreakKg1;
			PageBreakKg2 = source.PageBreakKg2;
			PageBreakKg3 = source.PageBreakKg3;
			PrintDocuments = source.PrintDocuments;
			// The list constructor copies the entries into a new list, so adding or removing
			// documents on one side leaves the other unchanged; source.Documents must not be null,
			// since that constructor throws ArgumentNullException.
			Documents = new List<string>(source.Documents);
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPosition(this);
		}

		/// <summary>
		/// Runs only from the parameterless constructor; the copy constructor sets every field
		/// itself, so a new field needs a line in both.
		/// </summary>
		private void InitializeDefaultParam()
		{
			FPositionsnummer = new PrintFormatObject("Positionsnummer", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FMengeEinheit = new PrintFormatObject("Menge/Einheit", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FKommentar = new PrintFormatObject("Kommentar", new Font("Arial", 8f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FLangtext = new PrintFormatObject("Langtext", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintPositionen = true;
			PrintUnusedPositions = true;
			PosRestrictionGroupIndex = "";
			PosRestrictionEnabled = false;
			PrintGroupHeadlines = true;
			PrintOnlyWesentliche = false;
			UnderlineWesentliche = false;
			PosTrennzeichen = ".";
			PosNumberFormat = new PrintPositionNumberFormat();
			ZusatzpositionsKennzeichen = "Z";
			PrintVorbemerkungskennzeichen = false;
			Vorbemerkungskennzeichen = "V";
			PrintModeNummer = PE.PrintContentNummerierung.PosNumber;
			PrintHgInNumber = true;
			PrintOgInNumber = true;
			PrintModeOg = PE.PrintContentOGs.OgGetrennt;
			PrintOgEinzelmengenOgNumber = false;
			PrintModeLangtext = PE.PrintContentLangtext.FullLangtext;
			PrintKommentar = false;
			PrintNotiz = false;
			PrintLueckentexte = true;
			PrintMenge = true;
			PrintAkzMengen = false;
			PrintMengeMb = false;
			PrintToc = PE.PrintInhaltsverzeichnis.None;
			PrintTocSecondLevel = false;
			SettingsEndZus = new SettingsEndZusammenstellung();
			PrintHgSumme = true;
			PrintHgZusammenstellung = true;
			PrintHgNachlass = true;
			PrintOgSumme = true;
			PrintOgZusammenstellung = true;
			PrintOgNachlass = true;
			PrintLgSumme = true;
			PrintLgZusammenstellung = true;
			PrintLgNachlass = true;
			PrintUlgSumme = true;
			PrintUlgZusammenstellung = false;
			PrintUlgNachlass = true;
			PrintL3Summe = false;
			PrintL3Zusammenstellung = false;
			PrintL4Summe = false;
			PrintL4Zusammenstellung = false;
			PrintL5Summe = false;
			SummarizeNachlass = false;
			PageBreakHg = true;
			PageBreakOg = true;
			PageBreakLg = true;
			PageBreakUlg = false;
			PrintByKgs = false;
			PrintKgL1Sum = true;
			PrintKgL1Zusammenstellung = true;
			PrintKgL2Sum = true;
			PrintKgL2Zusammenstellung = false;
			PrintKgL3Sum = true;
			PrintKgBold = true;
			PrintSumKgLevel1 = true;
			PrintSumKgLevel2 = true;
			PrintSumKgLevel3 = true;
			PageBreakKg1 = false;
			PageBreakKg2 = false;
			PageBreakKg3 = false;
			PrintDocuments = false;
			Documents = new List<string>();
		}

		/// <summary>
		/// Returns false at the first difference and is chosen only when both sides are statically
		/// typed as DruckParamsPosition. The document lists are compared in order with ordinal
		/// string equality, so [a, b] and [b, a] count as different. String fields such as
		/// PosTrennzeichen are compared the same way, so . and , differ.
		/// </summary>
		public bool IsEqual(DruckParamsPosition dp)
		{
			return base.IsEqual(dp)
				&& FPositionsnummer.IsEqual(dp.FPositionsnummer)
				&& FStichwort.IsEqual(dp.FStichwort)
				&& FMengeEinheit.IsEqual(dp.FMengeEinheit)
				&& FKommentar.IsEqual(dp.FKommentar)
				&& FLangtext.IsEqual(dp.FLangtext)
				&& PrintPositionen == dp.PrintPositionen
				&& PrintUnusedPositions == dp.PrintUnusedPositions
				&& PosRestrictionGroupIndex == dp.PosRestrictionGroupIndex
				&& PosRestrictionEnabled == dp.PosRestrictionEnabled
				&& PrintGroupHeadlines == dp.PrintGroupHeadlines
				&& PrintOnlyWesentliche == dp.PrintOnlyWesentliche
				&& UnderlineWesentliche == dp.UnderlineWesentliche
				&& PosTrennzeichen == dp.PosTrennzeichen
				&& PosNumberFormat.IsEqual(dp.PosNumberFormat)
				&& ZusatzpositionsKennzeichen == dp.ZusatzpositionsKennzeichen
				&& PrintVorbemerkungskennzeichen == dp.PrintVorbemerkungskennzeichen
				&& Vorbemerkungskennzeichen == dp.Vorbemerkungskennzeichen
				&& PrintModeNummer == dp.PrintModeNummer
				&& PrintHgInNumber == dp.PrintHgInNumber
				&& PrintOgInNumber == dp.PrintOgInNumber
				&& PrintModeOg == dp.PrintModeOg
				&& PrintOgEinzelmengenOgNumber == dp.PrintOgEinzelmengenOgNumber
				&& PrintModeLangtext == dp.PrintModeLangtext
				&& PrintKommentar == dp.PrintKommentar
				&& PrintNotiz == dp.PrintNotiz
				&& PrintLueckentexte == dp.PrintLueckentexte
				&& PrintMenge == dp.PrintMenge
				&& PrintAkzMengen == dp.PrintAkzMengen
				&& PrintMengeMb == dp.PrintMengeMb
				&& PrintToc == dp.PrintToc
				&& PrintTocSecondLevel == dp.PrintTocSecondLevel
				&& SettingsEndZus.IsEqual(dp.SettingsEndZus)
				&& PrintHgSumme == dp.PrintHgSumme
				&& PrintHgZusammenstellung == dp.PrintHgZusammenstellung
				&& PrintHgNachlass == dp.PrintHgNachlass
				&& PrintOgSumme == dp.PrintOgSumme
				&& PrintOgZusammenstellung == dp.PrintOgZusammenstellung
				&& PrintOgNachlass == dp.PrintOgNachlass
				&& PrintLgSumme == dp.PrintLgSumme
				&& PrintLgZusammenstellung == dp.PrintLgZusammenstellung
				&& PrintLgNachlass == dp.PrintLgNachlass
				&& PrintUlgSumme == dp.PrintUlgSumme
				&& PrintUlgZusammenstellung == dp.PrintUlgZusammenstellung
				&& PrintUlgNachlass == dp.PrintUlgNachlass
				&& PrintL3Summe == dp.PrintL3Summe
				&& PrintL3Zusammenstellung == dp.PrintL3Zusammenstellung
				&& PrintL4Summe == dp.PrintL4Summe
				&& PrintL4Zusammenstellung == dp.PrintL4Zusammenstellung
				&& PrintL5Summe == dp.PrintL5Summe
				&& SummarizeNachlass == dp.SummarizeNachlass
				&& PageBreakHg == dp.PageBreakHg
				&& PageBreakOg == dp.PageBreakOg
				&& PageBreakLg == dp.PageBreakLg
				&& PageBreakUlg == dp.PageBreakUlg
				&& PrintByKgs == dp.PrintByKgs
				&& PrintKgL1Sum == dp.PrintKgL1Sum
				&& PrintKgL1Zusammenstellung == dp.PrintKgL1Zusammenstellung
				&& PrintKgL2Sum == dp.PrintKgL2Sum
				&& PrintKgL2Zusammenstellung == dp.PrintKgL2Zusammenstellung
				&& PrintKgL3Sum == dp.PrintKgL3Sum
				&& PrintKgBold == dp.PrintKgBold
				&& PrintSumKgLevel1 == dp.PrintSumKgLevel1
				&& PrintSumKgLevel2 == dp.PrintSumKgLevel2
				&& PrintSumKgLevel3 == dp.PrintSumKgLevel3
				&& PageBreakKg1 == dp.PageBreakKg1
				&& PageBreakKg2 == dp.PageBreakKg2
				&& PageBreakKg3 == dp.PageBreakKg3
				&& PrintDocuments == dp.PrintDocuments
				&& Documents.SequenceEqual(dp.Documents);
		}
	}
}
