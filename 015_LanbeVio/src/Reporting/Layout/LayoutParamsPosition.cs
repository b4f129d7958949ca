/*
 * Computes and holds the column widths, line heights and print switches used when laying out
 * positions and group headlines in a report. Either constructor copies switches and fonts from a
 * DruckParamsPosition, then measures resource headers and sample number structures with PrintUtils
 * to size each part of the position number. The main constructor also reads PrintLayoutData and
 * reserves the optional marker columns it asks for. The computed properties combine these widths
 * on every read, so LengthFullPosNumber, LengthStichwort and LengthLangtext follow any later
 * change to the Length fields or to the base layout's width, indents and spacing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
	/// <summary>
	/// Class for information modifying the layout and printing of positions, groupheadlines etc.
	/// </summary>
	[Serializable]
	public class LayoutParamsPosition : LayoutParams
	{

		/// <summary>
		/// Width left for the Stichwort beside the position number. Example: WorkspaceWidth 1000,
		/// LengthFullPosNumber 200 and IndentRight 0 give 800; with the second language printed
		/// horizontally and SpacingX 20, each language gets 800 / 2 - 20 = 380.
		/// </summary>
		public virtual int LengthStichwort
		{
			get
			{
				int x = WorkspaceWidth - LengthFullPosNumber - IndentRight;
				if (PrintSecondLanguage && PrintSecondLanguageHorizontal)
					return x / 2 - SpacingX;
				else
					return x;
			}
		}

		/// <summary>
		/// Same split as LengthStichwort, but the Langtext starts at IndentLeft instead of after
		/// the position number; the first constructor sets IndentLeft to LengthFullPosNumber.
		/// </summary>
		public int LengthLangtext
		{
			get
			{
				int x = WorkspaceWidth - IndentLeft - IndentRight;
				if (PrintSecondLanguage && PrintSecondLanguageHorizontal)
					return x / 2 - SpacingX;
				else
					return x;
			}
		}

		public int LengthFullPosNumber
		{
			get
			{
				// PosNumber mode sums the widths of all number parts. ForNummer uses only the
				// running number plus the Type, Pv and Zz marker columns. NoNumber and any
				// unlisted mode take no width.
				int x = LengthHg + LengthOg + LengthLg + LengthNrDot + LengthUlg + LengthPosNr + LengthMfKz + LengthType + LengthPv + LengthZz;
				switch (PrintModeNummer)
				{
					case PrintEnums.PrintContentNummerierung.NoNumber:
						return 0;
					case PrintEnums.PrintContentNummerierung.ForNummer:
						return LengthLfdNr + LengthType + LengthPv + LengthZz;
					case PrintEnums.PrintContentNummerierung.PosNummerAndForNumber:
						return x + LengthLfdNr;
					case PrintEnums.PrintContentNummerierung.PosNumber:
						return x;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Takes the tallest of the standard line and the position number, Stichwort and
		/// MengeEinheit fonts, so a position line fits whichever is largest.
		/// </summary>
		public int HeightPosLine
		{
			get { return Math.Max(Math.Max(HeightStandardLine, PrintUtils.GetStringHeight(FontInfoPosNumber.Font)), Math.Max(PrintUtils.GetStringHeight(FontInfoStichwort.Font), PrintUtils.GetStringHeight(FontInfoMengeEinheit.Font))); }
		}

		/// <summary>
		/// Only the number and Stichwort fonts count here; HeightStandardLine is not part of this
		/// maximum.
		/// </summary>
		public int HeightStichwortLine
		{
			get { return Math.Max(PrintUtils.GetStringHeight(FontInfoPosNumber.Font), PrintUtils.GetStringHeight(FontInfoStichwort.Font)); }
		}

		#region Printing Parameters

		public PrintFormatObject FontInfoLangtext, FontInfoKommentar;
		public Boolean PrintSpaltenueberschrift;
		public PrintEnums.PrintContentNummerierung PrintModeNummer;
		public Boolean PrintHgInNumber, PrintOgInNumber;

		public String SecondPrintLanguage;

		public PrintEnums.PrintContentOGs PrintModeOg;

		public Boolean StichwortCapitalized;

		public PrintEnums.PrintFormatGeschuetzterUmbruch PrintFormatUmbruch;

		public Boolean PageBreakEndZusammenstellung, PageBreakHg, PageBreakOg, PageBreakLg, PageBreakUlg;
		public Boolean PrintKgBold, PrintByKgs;
		public Boolean PageBreakKg1, PageBreakKg2, PageBreakKg3;

		public Boolean PrintUnusedPositions;
		public Boolean PrintPositionen, PrintGroupHeadlines, PrintHg, PrintOg, PrintLg, PrintUlg;

		public Boolean PrintMenge, PrintMengeMb, PrintAkzMengen;

		public Boolean PrintWesentlicheUnderline;

		public Boolean PrintEndSumme;

		public PrintEnums.PrintInhaltsverzeichnis PrintToc;
		public Boolean PrintDocuments;
		public List<String> Documents;

		public PrintFormatObject FontInfoPosNumber, FontInfoStichwort, FontInfoMengeEinheit;

		public Int32 LengthIvz, IndentIvz;
		public Int32 LengthHg, LengthLfdNr, LengthLg, LengthMfKz, LengthNrDot, LengthOg, LengthPosNr, LengthType, LengthUlg, LengthPv, LengthZz;
		public Int32 PaCount;
		public List<String> BieterNames;

		#endregion

		public PrintEnums.PrintContentLangtext PrintModeLangtext;

		public Boolean PrintKommentar;
		public Boolean PrintNotiz;
		public Boolean PrintLueckentexte;

		/// <summary>
		/// True for every PrintModeOg other than OgGetrennt.
		/// </summary>
		public bool PrintOgUnited
		{
			get { return PrintModeOg != PrintEnums.PrintContentOGs.OgGetrennt; }
		}

		public LayoutParamsPosition() { }

		/// <summary>
		/// Copies the print switches and fonts from dp. It then sizes each number column as the
		/// wider of its column header from resource and the sample structure string from
		/// pnpStructure. Headers are measured in the standard font and samples in the number font.
		/// </summary>
		public LayoutParamsPosition(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPosition dp, AvaResource resource)
			: base(dp, resource)
		{
			FontInfoLangtext = dp.FLangtext;
			FontInfoKommentar = dp.FKommentar;
			PrintSpaltenueberschrift = dp.PrintSpaltenueberschrift;
			PrintModeNummer = dp.PrintModeNummer;
			PrintHgInNumber = dp.PrintHgInNumber;
			PrintOgInNumber = dp.PrintOgInNumber;
			SecondPrintLanguage = dp.SecondPrintLanguage;

			PrintModeOg = dp.PrintModeOg;

			StichwortCapitalized = dp.StichwortCapitalized;

			PrintFormatUmbruch = dp.PrintFormatUmbruch;

			PageBreakEndZusammenstellung = dp.SettingsEndZus.PageBreakEndZusammenstellung;
			PageBreakHg = dp.PageBreakHg;
			PageBreakOg = dp.PageBreakOg;
			PageBreakLg = dp.PageBreakLg;
			PageBreakUlg = dp.PageBreakUlg;

			PrintByKgs = dp.PrintByKgs;
			PrintKgBold = dp.PrintKgBold;
			PageBreakKg1 = dp.PageBreakKg1;
			PageBreakKg2 = dp.PageBreakKg2;
			PageBreakKg3 = dp.PageBreakKg3;

			PrintUnusedPositions = dp.PrintUnusedPositions;

			PrintPositionen = dp.PrintPositionen;
			PrintGroupHeadlines = dp.PrintGroupHeadlines;
			// PrintHg to PrintUlg are filled from dp's Summe switches.
			PrintHg = dp.PrintHgSumme;
			PrintOg = dp.PrintOgSumme;
			PrintLg = dp.PrintLgSumme;
			PrintUlg = dp.PrintUlgSumme;

			PrintMenge = dp.PrintMenge;
			PrintMengeMb = dp.PrintMengeMb;
			PrintAkzMengen = dp.PrintAkzMengen;

			PrintWesentlicheUnderline = dp.UnderlineWesentliche;

			PrintEndSumme = dp.SettingsEndZus.PrintEndSumme;

			PrintToc = dp.PrintToc;
			PrintDocuments = dp.PrintDocuments;
			Documents = dp.Documents;

			FontInfoPosNumber = dp.FPositionsnummer;
			FontInfoStichwort = dp.FStichwort;
			FontInfoMengeEinheit = dp.FMengeEinheit;

			#region generate fill-in chars (length) of format contents

			// Width of the table-of-contents title and a three-character indent, both measured in
			// the standard font.
			LengthIvz = PrintUtils.GetStringLength(resource.GetString("Title_Inhaltsverzeichnis", PrintEnums.PrintResourceLanguage.First), FontInfo.Font);
			IndentIvz = PrintUtils.GetStringLength("XXX", FontInfo.Font);

			// A separator after the L2 segment is reserved only when a deeper segment (L3, L4, L5,
			// Grundposition or Folgeposition) has a sample, because otherwise nothing follows it.
			Boolean showLongPosNumber = pnpStructure.StructureL3.Length > 0 || pnpStructure.StructureL4.Length > 0 || pnpStructure.StructureL5.Length > 0 || pnpStructure.StructureGrundposition.Length > 0 || pnpStructure.StructureFolgeposition.Length > 0;
			LengthUlg = PrintUtils.GetStringLength(pnpStructure.StructureL2, FontInfoPosNumber.Font) + (showLongPosNumber ? PrintUtils.GetStringLength(dp.PosNumberFormat.AfterUlg, FontInfoPosNumber.Font) : 0);
			LengthLfdNr = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_LfdNr", PrintEnums.PrintResourceLanguage.First), FontInfo.Font),
					PrintUtils.GetStringLength(pnpStructure.StructureLfdNr, FontInfoPosNumber.Font));
			// LengthHg stays 0 unless Hg entries exist and are printed in the number. In that case
			// it covers either the header or the SuperL2 sample plus its separator, whichever is
			// wider; Og follows the same rule below.
			if (pnpStructure.HgCount != 0 && dp.PrintHgInNumber)
			{
				LengthHg = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_HG", PrintEnums.PrintResourceLanguage.First), FontInfo.Font),
						PrintUtils.GetStringLength(pnpStructure.StructureSuperL2, FontInfoPosNumber.Font) + PrintUtils.GetStringLength(dp.PosNumberFormat.AfterHg, FontInfoPosNumber.Font));
			}
			if (pnpStructure.OgCount != 0 && dp.PrintOgInNumber)
			{
				LengthOg = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_OG", PrintEnums.PrintResourceLanguage.First), FontInfo.Font),
						PrintUtils.GetStringLength(pnpStructure.StructureSuperL1, FontInfoPosNumber.Font) + PrintUtils.GetStringLength(dp.PosNumberFormat.AfterOg, FontInfoPosNumber.Font));
			}
			LengthLg = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_LG", PrintEnums.PrintResourceLanguage.First), FontInfo.Font, 0), PrintUtils.GetStringLength(pnpStructure.StructureL1, FontInfoPosNumber.Font));
			// Everything below L2 is measured together by GetPositionTailLength.
			LengthPosNr = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_POS", PrintEnums.PrintResourceLanguage.First), FontInfo.Font, 0), GetPositionTailLength(pnpStructure, dp.PosNumberFormat));
			// With a second language, each column must also fit that language's header. Hg and Og
			// are widened here too, even where the checks above left them at 0.
			if (PrintSecondLanguage)
			{
				LengthLfdNr = Math.Max(LengthLfdNr, PrintUtils.GetStringLength(resource.GetString("PosNr_LfdNr", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
				LengthHg = Math.Max(LengthHg, PrintUtils.GetStringLength(resource.GetString("PosNr_HG", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
				LengthOg = Math.Max(LengthOg, PrintUtils.GetStringLength(resource.GetString("PosNr_OG", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
				LengthLg = Math.Max(LengthLg, PrintUtils.GetStringLength(resource.GetString("PosNr_LG", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
				LengthPosNr = Math.Max(LengthPosNr, PrintUtils.GetStringLength(resource.GetString("PosNr_POS", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
			}
			// The AfterLg separator is measured in both the standard and the number font, and the
			// wider result is kept.
			LengthNrDot = Math.Max(PrintUtils.GetStringLength(dp.PosNumberFormat.AfterLg, FontInfo.Font, 0), PrintUtils.GetStringLength(dp.PosNumberFormat.AfterLg, FontInfoPosNumber.Font, 0));

			// A marker column is reserved only when pld asks for it; otherwise its width is left
			// at 0.
			if (pld.PrintMfv)
			{
				LengthMfKz = PrintUtils.GetStringLength(" W", FontInfoPosNumber.Font, 0);
			}
			// LengthType is reserved in every case in this constructor.
			LengthType = PrintUtils.GetStringLength(" Z", FontInfoPosNumber.Font, 0);
			if (pld.PrintPv)
			{
				// Each marker column fits either its resource label in the standard font or a
				// two-character sample in the number font, whichever is wider.
				LengthPv = Math.Max(PrintUtils.GetStringLength(resource.GetString("Sign_PV", PrintEnums.PrintResourceLanguage.First), FontInfo.Font),
						PrintUtils.GetStringLength("W0", FontInfoPosNumber.Font));
			}
			if (pld.PrintZz)
			{
				LengthZz = Math.Max(PrintUtils.GetStringLength(resource.GetString("Sign_ZZ", PrintEnums.PrintResourceLanguage.First), FontInfo.Font),
						PrintUtils.GetStringLength("WW", FontInfoPosNumber.Font));
			}

			// NoNumber also clears the running-number width, which matches LengthFullPosNumber
			// returning 0 in that mode.
			if (PrintModeNummer == PrintEnums.PrintContentNummerierung.NoNumber) LengthLfdNr = 0;

			#endregion

			// IndentLeft must be set after all the Length fields above, because
			// LengthFullPosNumber reads them at the moment it is called. The Langtext then starts
			// right after the full number.
			IndentRight = 0;
			IndentLeft = LengthFullPosNumber;

			PaCount = pld.PaCount;
			BieterNames = pld.BieterNames;

			PrintModeLangtext = dp.PrintModeLangtext;

			PrintKommentar = dp.PrintKommentar;
			PrintNotiz = dp.PrintNotiz;
			PrintLueckentexte = dp.PrintLueckentexte;
		}

		/// <summary>
		/// Adds up the widths of the L3, L4, L5, Grundposition and Folgeposition samples. A
		/// segment's separator is added only if that segment is non-empty and some later segment is
		/// non-empty. Example: with only L3 and Grundposition filled, AfterUUlg is added after L3
		/// because Grundposition follows, while AfterGrundposition is skipped because Folgeposition
		/// is empty. Folgeposition is last, so it has no separator.
		/// </summary>
		private Int32 GetPositionTailLength(PosNumberPrintStructure structure, PrintPositionNumberFormat format)
		{
			var pnSegmentationRules = new[]
			{
				(Structure: structure.StructureL3, Limiter: format.AfterUUlg),
				(Structure: structure.StructureL4, Limiter: format.AfterUuUlg),
				(Structure: structure.StructureL5, Limiter: format.AfterUuuUlg),
				(Structure: structure.StructureGrundposition, Limiter: format.AfterGrundposition),
				(Structure: structure.StructureFolgeposition, Limiter: String.Empty)
			};
			var length = 0;
			for (var i = 0; i < pnSegmentationRules.Length; i++)
			{
				length += PrintUtils.GetStringLength(pnSegmentationRules[i].Structure, FontInfoPosNumber.Font);
				var somethingAfter = false;
				// Looks ahead for any later non-empty segment; empty segments in between do not
				// stop the search.
				for (var j = i + 1; j < pnSegmentationRules.Length; j++)
				{
					if (pnSegmentationRules[j].Structure.Length > 0)
					{
						somethingAfter = true;
						break;
					}
				}
				if (pnSegmentationRules[i].Structure.Length > 0 & somethingAfter)
					length += PrintUtils.GetStringLength(pnSegmentationRules[i].Limiter, FontInfoPosNumber.Font);
			}
			return length;
		}

		/// <summary>
		/// Builds a reduced layout without PrintLayoutData. Hg, Og and the marker columns are
		/// switched off, KG grouping and sums are disabled, and the number is sized from three
		/// columns headed by the Leistung, Gefaehrdung and Massnahme resources.
		/// </summary>
		public LayoutParamsPosition(PosNumberPrintStructure pnpStructure, DruckParamsPosition dp, AvaResource resource)
			: base(dp, resource)
		{
			PrintSpaltenueberschrift = dp.PrintSpaltenueberschrift;
			PrintModeNummer = dp.PrintModeNummer;
			PrintHgInNumber = PrintOgInNumber = false;
			SecondPrintLanguage = dp.SecondPrintLanguage;

			PrintModeOg = dp.PrintModeOg;

			StichwortCapitalized = dp.StichwortCapitalized;

			PrintFormatUmbruch = dp.PrintFormatUmbruch;

			// The chained assignment also writes false into dp.SettingsEndZus, so the caller's dp
			// is changed as well as this layout.
			PageBreakEndZusammenstellung = dp.SettingsEndZus.PageBreakEndZusammenstellung = false;
			PageBreakHg = false;
			PageBreakOg = false;
			PageBreakLg = dp.PageBreakLg;
			PageBreakUlg = dp.PageBreakUlg;

			PrintByKgs = false;
			PrintKgBold = false;
			PageBreakKg1 = PageBreakKg2 = PageBreakKg3 = false;

			PrintUnusedPositions = dp.PrintUnusedPositions;

			PrintPositionen = true;
			PrintGroupHeadlines = true;

			PrintMenge = false;
			PrintAkzMengen = false;

			PrintWesentlicheUnderline = false;

			PrintEndSumme = false;

			PrintToc = dp.PrintToc;
			PrintDocuments = dp.PrintDocuments;
			Documents = dp.Documents;

			FontInfoPosNumber = dp.FPositionsnummer;
			FontInfoStichwort = dp.FStichwort;
			FontInfoMengeEinheit = dp.FMengeEinheit;

			LengthIvz = PrintUtils.GetStringLength(resource.GetString("Title_Inhaltsverzeichnis", PrintEnums.PrintResourceLanguage.First), FontInfo.Font);
			IndentIvz = PrintUtils.GetStringLength("XXX", FontInfo.Font);

			// With NoNumber, LengthLg, LengthUlg, LengthPosNr, LengthNrDot and LengthMfKz are left
			// at 0.
			if (PrintModeNummer != PrintEnums.PrintContentNummerierung.NoNumber)
			{
				LengthLg = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_Leistung", PrintEnums.PrintResourceLanguage.First), FontInfo.Font), PrintUtils.GetStringLength(pnpStructure.StructureL1, FontInfoPosNumber.Font));
				// The Gefaehrdung column is sized from the L2 structure sample.
				LengthUlg = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_Gefaehrdung", PrintEnums.PrintResourceLanguage.First), FontInfo.Font), PrintUtils.GetStringLength(pnpStructure.StructureL2, FontInfoPosNumber.Font));
				LengthPosNr = Math.Max(PrintUtils.GetStringLength(resource.GetString("PosNr_Massnahme", PrintEnums.PrintResourceLanguage.First), FontInfo.Font), PrintUtils.GetStringLength(pnpStructure.StructurePos, FontInfoPosNumber.Font));
				if (PrintSecondLanguage)
				{
					LengthLg = Math.Max(LengthLg, PrintUtils.GetStringLength(resource.GetString("PosNr_Leistung", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
					LengthUlg = Math.Max(LengthUlg, PrintUtils.GetStringLength(resource.GetString("PosNr_Gefaehrdung", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
					LengthPosNr = Math.Max(LengthPosNr, PrintUtils.GetStringLength(resource.GetString("PosNr_Massnahme", PrintEnums.PrintResourceLanguage.Second), FontInfo.Font));
				}
				// The separator width is measured from a fixed dot instead of a configured
				// separator.
				LengthNrDot = Math.Max(PrintUtils.GetStringLength(".", FontInfo.Font), PrintUtils.GetStringLength(".", FontInfoPosNumber.Font));
				LengthMfKz = PrintUtils.GetStringLength(" 0", FontInfoPosNumber.Font);
			}
			// After these resets, LengthFullPosNumber in PosNumber mode is LengthLg + LengthNrDot
			// + LengthUlg + LengthPosNr + LengthMfKz, and in ForNummer mode it is 0.
			LengthType = 0;
			LengthPv = 0;
			LengthZz = 0;
			LengthLfdNr = 0;

			LengthHg = 0;
			LengthOg = 0;

			PaCount = 0;
			// No bidders in this layout: PaCount is 0 and BieterNames is an empty list rather than
			// null.
			BieterNames = new List<string>();
		}

	}

}
