/*
 * Holds the print settings that all LV printouts share, on top of DruckParamsPosition, and can
 * overwrite them from an old INI project file. Defaults come from InitializeDefaultParam in the
 * parameterless constructor; the copy constructor and Copy duplicate an instance, and IsEqual
 * compares field by field after the base fields. ImportDruckParamsFromIni reads the integer lists
 * LVDruckPar and DruckPar, the font keys and the price-bar strings, all from section "atext",
 * through the three static helpers. Any value that is missing or malformed leaves the current
 * setting untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using System.Globalization;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings shared by the LV printouts (tender, offer, order, cost estimate, protocols,
	/// keyword list): gap formats, header and footer, cover page, closing text and price bars.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLv : DruckParamsPosition
	{
		/// <summary>
		/// Gap formats for the four LueckenType values Ab, Al, Bl and Bo, each with its own
		/// placeholder text. The copy constructor builds new LueckenFormatObject instances for
		/// them.
		/// </summary>
		public LueckenFormatObject LueckenAB;
		public LueckenFormatObject LueckenAL;
		public LueckenFormatObject LueckenBL;
		public LueckenFormatObject LueckenBO;
		public HeaderFooterInfo HeaderFooter;
		public bool PrintDeckblatt;
		public int LimitDeckblattPages;
		public bool PrintAngebotsbestimmungen;
		public bool PrintLbVertragsbestimmungen;
		public bool PrintSchlusstext;
		public bool PrintSchlusstextPageBreak;
		public bool PrintPreisbasisDate;
		public bool PrintAngebotsfrist;
		public bool PrintCurrencyInHeader;
		public bool PrintVariantengruppe;
		public bool PrintSummenvarianten;
		public bool PrintUebertrag;
		public bool PrintPreisleiste;
		public PE.PreisleistenMode PrintPreisleistenArt;
		public decimal SpacingBeforePreisleiste;
		public decimal SpacingAfterPreisleiste;
		public bool PrintCurrencyInPreisleiste;
		public bool PrintSecondCurrencyPreisleisten;
		public bool PrintSecondCurrencySum;
		public bool PrintMbCatalogueFormelComponents;
		public bool PrintMbElementFormelComponents;
		public PrintFormatObject FMbContent;

		public DruckParamsPositionLv()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionLv(DruckParamsPositionLv source) : base(source)
		{
			LueckenAB = new LueckenFormatObject(source.LueckenAB);
			LueckenAL = new LueckenFormatObject(source.LueckenAL);
			LueckenBL = new LueckenFormatObject(source.LueckenBL);
			LueckenBO = new LueckenFormatObject(source.LueckenBO);
			HeaderFooter = new HeaderFooterInfo(source.HeaderFooter);
			PrintDeckblatt = source.PrintDeckblatt;
			LimitDeckblattPages = source.LimitDeckblattPages;
			PrintAngebotsbestimmungen = source.PrintAngebotsbestimmungen;
			PrintLbVertragsbestimmungen = source.PrintLbVertragsbestimmungen;
			PrintSchlusstext = source.PrintSchlusstext;
			PrintSchlusstextPageBreak = source.PrintSchlusstextPageBreak;
			PrintPreisbasisDate = source.PrintPreisbasisDate;
			PrintAngebotsfrist = source.PrintAngebotsfrist;
			PrintCurrencyInHeader = source.PrintCurrencyInHeader;
			PrintVariantengruppe = source.PrintVariantengruppe;
			PrintSummenvarianten = source.PrintSummenvarianten;
			PrintUebertrag = source.PrintUebertrag;
			PrintPreisleiste = source.PrintPreisleiste;
			PrintPreisleistenArt = source.PrintPreisleistenArt;
			SpacingBeforePreisleiste = source.SpacingBeforePreisleiste;
			SpacingAfterPreisleiste = source.SpacingAfterPreisleiste;
			PrintCurrencyInPreisleiste = source.PrintCurrencyInPreisleiste;
			PrintSecondCurrencyPreisleisten = source.PrintSecondCurrencyPreisleisten;
			PrintSecondCurrencySum = source.PrintSecondCurrencySum;
			PrintMbCatalogueFormelComponents = source.PrintMbCatalogueFormelComponents;
			PrintMbElementFormelComponents = source.PrintMbElementFormelComponents;
			FMbContent = source.FMbContent;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLv(this);
		}

		private void InitializeDefaultParam()
		{
			LueckenAB = new LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Ab, "&", Color.Empty, false, false, false);
			LueckenAL = new LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Al, "*", Color.Empty, false, false, false);
			LueckenBL = new LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Bl, "....................", Color.Empty, false, false, false);
			LueckenBO = new LueckenFormatObject(DataTypes.Pos.Text.Luecke.LueckenType.Bo, "....................", Color.Empty, false, false, false);
			HeaderFooter = new HeaderFooterInfo();
			PrintDeckblatt = false;
			LimitDeckblattPages = 0;
			PrintAngebotsbestimmungen = true;
			PrintLbVertragsbestimmungen = false;
			PrintSchlusstext = true;
			PrintSchlusstextPageBreak = false;
			PrintPreisbasisDate = false;
			PrintAngebotsfrist = false;
			PrintCurrencyInHeader = true;
			PrintVariantengruppe = true;
			PrintSummenvarianten = true;
			PrintUebertrag = true;
			PrintPreisleiste = true;
			PrintPreisleistenArt = PE.PreisleistenMode.OneLine;
			SpacingBeforePreisleiste = 0;
			SpacingAfterPreisleiste = 0;
			PrintCurrencyInPreisleiste = false;
			PrintSecondCurrencyPreisleisten = false;
			PrintSecondCurrencySum = false;
			PrintMbCatalogueFormelComponents = false;
			PrintMbElementFormelComponents = false;
			FMbContent = new PrintFormatObject("MB-Inhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
		}

		public bool IsEqual(DruckParamsPositionLv dp)
		{
			return base.IsEqual(dp)
				&& LueckenAB.IsEqual(dp.LueckenAB)
				&& LueckenAL.IsEqual(dp.LueckenAL)
				&& LueckenBL.IsEqual(dp.LueckenBL)
				&& LueckenBO.IsEqual(dp.LueckenBO)
				&& HeaderFooter.IsEqual(dp.HeaderFooter)
				&& PrintDeckblatt == dp.PrintDeckblatt
				&& LimitDeckblattPages == dp.LimitDeckblattPages
				&& PrintAngebotsbestimmungen == dp.PrintAngebotsbestimmungen
				&& PrintLbVertragsbestimmungen == dp.PrintLbVertragsbestimmungen
				&& PrintSchlusstext == dp.PrintSchlusstext
				&& PrintSchlusstextPageBreak == dp.PrintSchlusstextPageBreak
				&& PrintPreisbasisDate == dp.PrintPreisbasisDate
				&& PrintAngebotsfrist == dp.PrintAngebotsfrist
				&& PrintCurrencyInHeader == dp.PrintCurrencyInHeader
				&& PrintVariantengruppe == dp.PrintVariantengruppe
				&& PrintSummenvarianten == dp.PrintSummenvarianten
				&& PrintUebertrag == dp.PrintUebertrag
				&& PrintPreisleiste == dp.PrintPreisleiste
				&& PrintPreisleistenArt == dp.PrintPreisleistenArt
				&& SpacingBeforePreisleiste == dp.SpacingBeforePreisleiste
				&& SpacingAfterPreisleiste == dp.SpacingAfterPreisleiste
				&& PrintCurrencyInPreisleiste == dp.PrintCurrencyInPreisleiste
				&& PrintSecondCurrencyPreisleisten == dp.PrintSecondCurrencyPreisleisten
				&& PrintSecondCurrencySum == dp.PrintSecondCurrencySum
				&& PrintMbCatalogueFormelComponents == dp.PrintMbCatalogueFormelComponents
				&& PrintMbElementFormelComponents == dp.PrintMbElementFormelComponents
				&& FMbContent.IsEqual(dp.FMbContent);
		}

		/// <summary>
		/// Takes the print settings of an old project file (AVAW.INI) over: the LV print switches
		/// ("LVDruckPar"), the page settings ("DruckPar"), the fonts and the price-bar labels, as
		/// ProjectConfig.ExportConfigToProjectIni writes them. Keys that are missing keep the current
		/// values.
		/// </summary>
		public virtual void ImportDruckParamsFromIni(IniFile ini)
		{
			// LVDruckPar is used only with at least 37 entries, since index 36 is the highest one
			// read. A shorter list, a missing key or a single entry that is not an integer skips
			// the whole block. Indices 0, 11, 16, 17, 19, 22, 27, 31 to 33 and 35 are not read.
			int[] lv = ReadIniIntList(ini, "LVDruckPar");
			if (lv != null && lv.Length >= 37)
			{
				// The values 0, 1 and 2 pick a numbering mode; any other value keeps the current
				// PrintModeNummer.
				PrintModeNummer = lv[1] switch
				{
					0 => PE.PrintContentNummerierung.NoNumber,
					1 => PE.PrintContentNummerierung.PosNummerAndForNumber,
					2 => PE.PrintContentNummerierung.ForNummer,
					_ => PrintModeNummer
				};
				// lv[2] = 0 switches the Langtext off; otherwise lv[15] decides. So lv[2] = 1 with
				// lv[15] = 1 gives OnlyZPos, and with lv[15] = 0 gives FullLangtext.
				PrintModeLangtext = lv[2] == 0 ? PE.PrintContentLangtext.NoLangtext
					: lv[15] == 1 ? PE.PrintContentLangtext.OnlyZPos : PE.PrintContentLangtext.FullLangtext;
				PrintMenge = lv[3] != 0;
				PrintPreisleiste = lv[4] != 0;
				PrintUebertrag = lv[5] != 0;
				PrintUlgSumme = lv[6] != 0;
				SettingsEndZus.PrintEndNachlass = lv[7] != 0;
				// An enum value is taken only when the number is defined in that enum, so an
				// unknown number from the file keeps the current mode instead of storing an
				// undefined value.
				if (Enum.IsDefined(typeof(PE.PrintInhaltsverzeichnis), lv[8])) PrintToc = (PE.PrintInhaltsverzeichnis)lv[8];
				PrintDeckblatt = lv[9] != 0;
				if (Enum.IsDefined(typeof(PE.PrintContentOGs), lv[10])) PrintModeOg = (PE.PrintContentOGs)lv[10];
				PrintSpaltenueberschrift = lv[12] != 0;
				PrintLueckentexte = lv[13] != 0;
				PrintLgSumme = lv[14] != 0;
				if (Enum.IsDefined(typeof(PE.PrintFormatGeschuetzterUmbruch), lv[18])) PrintFormatUmbruch = (PE.PrintFormatGeschuetzterUmbruch)lv[18];
				PrintHgInNumber = lv[20] != 0;
				PrintOgInNumber = lv[21] != 0;
				SettingsEndZus.PrintEndSumme = lv[23] != 0;
				PageBreakHg = lv[24] != 0;
				PageBreakOg = lv[25] != 0;
				PageBreakLg = lv[26] != 0;
				PrintLbVertragsbestimmungen = lv[28] != 0;
				PrintAngebotsbestimmungen = lv[29] != 0;
				PrintSummenvarianten = lv[30] != 0;
				PrintKommentar = lv[34] != 0;
				if (Enum.IsDefined(typeof(PE.PrintDateMode), lv[36])) PrintDateContent = (PE.PrintDateMode)lv[36];
			}

			// DruckPar needs at least 16 entries, although only indices 0 to 4 and 13 are read.
			// Like LVDruckPar, it is skipped whole when it is short or malformed.
			int[] dp = ReadIniIntList(ini, "DruckPar");
			if (dp != null && dp.Length >= 16)
			{
				StichwortCapitalized = dp[0] != 0;
				LangtextJustified = dp[1] != 0;
				// -10 stands for the default indent; any other value is a custom indent in mm.
				CustomIndentLeft = dp[2] != -10;
				// The value is divided by 10 as a decimal, so 25 becomes 2.5 cm without rounding.
				// With -10 the indent value is left as it was.
				if (CustomIndentLeft) IndentLeftCm = dp[2] / 10m;
				CustomIndentRight = dp[3] != -10;
				if (CustomIndentRight) IndentRightCm = dp[3] / 10m;
				Startseite = dp[4];
				// Only the value 1 sets the marker to Z; any other value keeps the current marker,
				// so the import never clears it.
				ZusatzpositionsKennzeichen = dp[13] == 1 ? "Z" : ZusatzpositionsKennzeichen;
			}

			// Font5 to Font7 are not read. A missing key or a malformed entry leaves that format
			// unchanged.
			ReadIniFont(ini, "Font1", FStandard);
			ReadIniFont(ini, "Font2", FPositionsnummer);
			ReadIniFont(ini, "Font3", FStichwort);
			ReadIniFont(ini, "Font4", FLangtext);
			ReadIniFont(ini, "Font8", FKommentar);

			// Each price-bar string is replaced only when its key exists, because the current
			// value is passed as the fallback.
			Preisanteil1Kennzeichen = ReadIniString(ini, "P1", Preisanteil1Kennzeichen);
			Preisanteil2Kennzeichen = ReadIniString(ini, "P2", Preisanteil2Kennzeichen);
			Preisanteil3Kennzeichen = ReadIniString(ini, "P3", Preisanteil3Kennzeichen);
			EinheitspreisKennzeichen = ReadIniString(ini, "EP", EinheitspreisKennzeichen);
			PositionspreisKennzeichen = ReadIniString(ini, "PP", PositionspreisKennzeichen);
			PositionspreisLeiste = ReadIniString(ini, "PPL", PositionspreisLeiste);
			WahlpospreisLeiste = ReadIniString(ini, "WPL", WahlpospreisLeiste);
			// A missing key, a value that is not a number and a number outside PreisleistenMode
			// all leave PrintPreisleistenArt unchanged. This parse uses the current culture.
			if (int.TryParse(ReadIniString(ini, "PLArt", ""), out int plArt) && Enum.IsDefined(typeof(PE.PreisleistenMode), plArt))
			{
				PrintPreisleistenArt = (PE.PreisleistenMode)plArt;
			}
		}

		/// <summary>
		/// All INI keys are read from section "atext". Returning current when the key is absent
		/// lets callers pass the existing value through, and passing null, as ReadIniFont does,
		/// lets them detect absence.
		/// </summary>
		protected static string ReadIniString(IniFile ini, string key, string current)
		{
			return ini.KeyExists(key, "atext") ? ini.Read(key, "atext") : current;
		}

		/// <summary>
		/// Splits on commas, trims each part and parses it with the invariant culture, so "1, 0,2"
		/// gives {1, 0, 2}. A single bad part, as in "1,x", makes the whole result null, which
		/// callers treat like a missing key.
		/// </summary>
		private static int[] ReadIniIntList(IniFile ini, string key)
		{
			if (!ini.KeyExists(key, "atext")) return null;
			var parts = ini.Read(key, "atext").Split(',');
			var result = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result[i])) return null;
			}
			return result;
		}

		/// <summary>
		/// Reads a font as "height,points,weight,italic,underline,strikeout,family" and its colour
		/// from the key with "RGB" appended (a signed ARGB value).
		/// </summary>
		protected static void ReadIniFont(IniFile ini, string key, PrintFormatObject target)
		{
			if (target == null || !ini.KeyExists(key, "atext")) return;
			var parts = ini.Read(key, "atext").Split(',');
			// At least seven parts are needed, and parts[1], the size in points, must parse to a
			// positive number; parts[0] is not used. For "-11,8,700,0,0,0,Arial" the result is
			// Arial at 8 points, bold.
			if (parts.Length < 7 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float size) || size <= 0) return;
			var style = FontStyle.Regular;
			// Only a weight of exactly 700 gives bold, any value but 0 gives italic, and only 1
			// gives underline or strikeout.
			if (parts[2].Trim() == "700") style |= FontStyle.Bold;
			if (parts[3].Trim() != "0") style |= FontStyle.Italic;
			if (parts[4].Trim() == "1") style |= FontStyle.Underline;
			if (parts[5].Trim() == "1") style |= FontStyle.Strikeout;
			// The name and the five spacings are kept from target; only the font changes, and the
			// colour changes too if one is given.
			var name = target.Name;
			var color = target.Color;
			string rgb = ReadIniString(ini, key + "RGB", null);
			// The colour text is parsed with the current culture as a signed int. So "-16777216",
			// which is 0xFF000000, gives opaque black, and text that does not parse keeps the old
			// colour.
			if (rgb != null && int.TryParse(rgb, out int argb))
			{
				color = Color.FromArgb(argb);
			}
			// The method returns nothing, so the new values reach the caller only through
			// target.Update.
			target.Update(new PrintFormatObject(name, new Font(parts[6].Trim(), size, style), color, target.SpacingFront, target.SpacingBack, target.SpacingParagraph, target.SpacingListEntries, target.SpacingTableRows));
		}
	}
}
