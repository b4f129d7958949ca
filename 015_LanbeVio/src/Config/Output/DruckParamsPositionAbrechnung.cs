/*
 * Holds the print settings for invoice printouts on top of the position settings of
 * DruckParamsPosition, as public fields so they can be serialized as they are. The parameterless
 * constructor fills every field with its default through InitializeDefaultParam. The copy
 * constructor takes all fields from another instance, and Copy wraps it so that a copy made
 * through a DruckParams reference keeps this type. IsEqual compares every field after the base
 * fields, and the read-only colour properties turn the stored HTML colour strings into Color
 * values each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using System.Xml.Serialization;
using LanbeVio.Logics.Calculations;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the invoices (progress and single invoice): formats of original and billed
	/// values, the summary sheet, price conversion per group level and the background colours.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionAbrechnung : DruckParamsPosition
	{
		/// <summary>
		/// Format objects for the original quantity and unit, the billed price, the original price
		/// and the invoice comment. Each gets its own font and colour in InitializeDefaultParam and
		/// is compared through its own IsEqual.
		/// </summary>
		public PrintFormatObject FMengeEinheitOriginal;
		public PrintFormatObject FPreis;
		public PrintFormatObject FPreisOriginal;
		public PrintFormatObject FRechnungskommentar;
		public bool PrintOriginalValues;
		public bool CompactLayout;
		public bool PrintPreisanteile;
		public bool PrintLeistungsteil;
		public PE.RechnungPosPricePrintMode PrintModePosPrice;
		public bool PrintDeckblatt;
		public int LimitDeckblattPages;
		public bool PrintSchlusstext;
		public bool PrintSchlusstextPageBreak;
		public bool PrintPreisbasis;
		public bool PrintInternalRechnungsnummer;
		public bool PrintExternalRechnungsnummer;
		public bool PrintKommentarRechnung;
		public PE.DeckungsRuecklassReference RuecklassReference;
		public CalcEnums.UmrechnungsprozentCalcMode UrCalcMode;
		public PE.RechnungPrintMode PrintModeRechnung;
		public bool AdeptSumsToOeNorm;
		public bool PosUmrechnungNoRounding;
		public bool ShowUrBaseSums;
		/// <summary>
		/// One display mode for each group level, from two levels above down to four levels below,
		/// plus one for the end sum. All eight start as None, so no conversion is shown until a
		/// level is switched on.
		/// </summary>
		public PE.UmrechnungDisplayMode PrintUmrechnungSupLevel2;
		public PE.UmrechnungDisplayMode PrintUmrechnungSupLevel1;
		public PE.UmrechnungDisplayMode PrintUmrechnung;
		public PE.UmrechnungDisplayMode PrintUmrechnungSubLevel1;
		public PE.UmrechnungDisplayMode PrintUmrechnungSubLevel2;
		public PE.UmrechnungDisplayMode PrintUmrechnungSubLevel3;
		public PE.UmrechnungDisplayMode PrintUmrechnungSubLevel4;
		public PE.UmrechnungDisplayMode PrintUmrechnungEndSum;
		public bool PrintUmrechnungsprozenteOverview;
		public bool PrintAuftragssumme;
		public bool PrintAuftragssummeNetto;
		public PE.AuftragssummeDisplayMode AuftragsSumDisplay;
		public bool PrintKostentraegerAufteilung;
		public bool PrintSkontoAufteilung;
		public bool PrintAngewiesenComponents;
		/// <summary>
		/// Background colours are stored as HTML colour strings. The matching Color properties at
		/// the end of the class read them, and null, the default, gives Color.Empty.
		/// </summary>
		public string BgColorAuftragssummeHtml;
		public string BgColorAngewiesenHtml;
		public string BgColorNettoAufAbschlagHtml;
		public string BgColorBruttoAufAbschlagHtml;
		public string BgColorSkontoHtml;
		public bool PrintNettoSummeAngewiesen;

		/// <summary>
		/// The base class's parameterless constructor runs first, then InitializeDefaultParam sets
		/// the fields of this class. If the object is read back with XmlSerializer, which creates
		/// it through this constructor, any field missing from the XML keeps the default set here.
		/// </summary>
		public DruckParamsPositionAbrechnung()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Takes every field of this class from source after the base constructor has taken the
		/// base fields. InitializeDefaultParam is not called, so nothing here depends on the
		/// defaults. A field added to the class must be added here, in InitializeDefaultParam and
		/// in IsEqual, or copies and comparisons will miss it.
		/// </summary>
		public DruckParamsPositionAbrechnung(DruckParamsPositionAbrechnung source) : base(source)
		{
			FMengeEinheitOriginal = source.FMengeEinheitOriginal;
			FPreis = source.FPreis;
			FPreisOriginal = source.FPreisOriginal;
			FRechnungskommentar = source.FRechnungskommentar;
			PrintOriginalValues = source.PrintOriginalValues;
			CompactLayout = source.CompactLayout;
			PrintPreisanteile = source.PrintPreisanteile;
			PrintLeistungsteil = source.PrintLeistungsteil;
			PrintModePosPrice = source.PrintModePosPrice;
			PrintDeckblatt = source.PrintDeckblatt;
			LimitDeckblattPages = source.LimitDeckblattPages;
			PrintSchlusstext = source.PrintSchlusstext;
			PrintSchlusstextPageBreak = source.PrintSchlusstextPageBreak;
			PrintPreisbasis = source.PrintPreisbasis;
			PrintInternalRechnungsnummer = source.PrintInternalRechnungsnummer;
			PrintExternalRechnungsnummer = source.PrintExternalRechnungsnummer;
			PrintKommentarRechnung = source.PrintKommentarRechnung;
			RuecklassReference = source.RuecklassReference;
			UrCalcMode = source.UrCalcMode;
			PrintModeRechnung = source.PrintModeRechnung;
			AdeptSumsToOeNorm = source.AdeptSumsToOeNorm;
			PosUmrechnungNoRounding = source.PosUmrechnungNoRounding;
			ShowUrBaseSums = source.ShowUrBaseSums;
			PrintUmrechnungSupLevel2 = source.PrintUmrechnungSupLevel2;
			PrintUmrechnungSupLevel1 = source.PrintUmrechnungSupLevel1;
			PrintUmrechnung = source.PrintUmrechnung;
			PrintUmrechnungSubLevel1 = source.PrintUmrechnungSubLevel1;
			PrintUmrechnungSubLevel2 = source.PrintUmrechnungSubLevel2;
			PrintUmrechnungSubLevel3 = source.PrintUmrechnungSubLevel3;
			PrintUmrechnungSubLevel4 = source.PrintUmrechnungSubLevel4;
			PrintUmrechnungEndSum = source.PrintUmrechnungEndSum;
			PrintUmrechnungsprozenteOverview = source.PrintUmrechnungsprozenteOverview;
			PrintAuftragssumme = source.PrintAuftragssumme;
			PrintAuftragssummeNetto = source.PrintAuftragssummeNetto;
			AuftragsSumDisplay = source.AuftragsSumDisplay;
			PrintKostentraegerAufteilung = source.PrintKostentraegerAufteilung;
			PrintSkontoAufteilung = source.PrintSkontoAufteilung;
			PrintAngewiesenComponents = source.PrintAngewiesenComponents;
			BgColorAuftragssummeHtml = source.BgColorAuftragssummeHtml;
			BgColorAngewiesenHtml = source.BgColorAngewiesenHtml;
			BgColorNettoAufAbschlagHtml = source.BgColorNettoAufAbschlagHtml;
			BgColorBruttoAufAbschlagHtml = source.BgColorBruttoAufAbschlagHtml;
			BgColorSkontoHtml = source.BgColorSkontoHtml;
			PrintNettoSummeAngewiesen = source.PrintNettoSummeAngewiesen;
		}

		/// <summary>
		/// Returns a new object of this exact type through the copy constructor, so callers that
		/// only hold a DruckParams still get all the invoice settings.
		/// </summary>
		public override DruckParams Copy()
		{
			return new DruckParamsPositionAbrechnung(this);
		}

		/// <summary>
		/// Private and not virtual, so it sets only the fields declared in this class; the base
		/// class sets its own in its own constructor. PrintOriginalValues, PrintDeckblatt,
		/// PrintSchlusstext and the three Aufteilung switches start off. PrintLeistungsteil,
		/// PrintInternalRechnungsnummer, PrintKommentarRechnung and PrintAuftragssumme start on.
		/// </summary>
		private void InitializeDefaultParam()
		{
			FMengeEinheitOriginal = new PrintFormatObject("Menge/Einheit Original", new Font("Arial", 8f), Color.DarkBlue, 10f, 10f, 6f, 3f, 2f);
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FPreisOriginal = new PrintFormatObject("Preis Original", new Font("Arial", 8f), Color.DarkBlue, 10f, 10f, 6f, 3f, 2f);
			FRechnungskommentar = new PrintFormatObject("Rechnungskommentar", new Font("Arial", 8f, FontStyle.Italic), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintOriginalValues = false;
			CompactLayout = false;
			PrintPreisanteile = false;
			PrintLeistungsteil = true;
			PrintModePosPrice = PE.RechnungPosPricePrintMode.Compact;
			PrintDeckblatt = false;
			LimitDeckblattPages = 0;
			PrintSchlusstext = false;
			PrintSchlusstextPageBreak = false;
			PrintPreisbasis = false;
			PrintInternalRechnungsnummer = true;
			PrintExternalRechnungsnummer = false;
			PrintKommentarRechnung = true;
			RuecklassReference = PE.DeckungsRuecklassReference.Netto;
			UrCalcMode = CalcEnums.UmrechnungsprozentCalcMode.LowestGroup;
			PrintModeRechnung = PE.RechnungPrintMode.FullPrint;
			AdeptSumsToOeNorm = false;
			PosUmrechnungNoRounding = false;
			ShowUrBaseSums = false;
			PrintUmrechnungSupLevel2 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungSupLevel1 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnung = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungSubLevel1 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungSubLevel2 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungSubLevel3 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungSubLevel4 = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungEndSum = PE.UmrechnungDisplayMode.None;
			PrintUmrechnungsprozenteOverview = false;
			PrintAuftragssumme = true;
			PrintAuftragssummeNetto = false;
			AuftragsSumDisplay = PE.AuftragssummeDisplayMode.United;
			PrintKostentraegerAufteilung = false;
			PrintSkontoAufteilung = false;
			PrintAngewiesenComponents = false;
			BgColorAuftragssummeHtml = null;
			BgColorAngewiesenHtml = null;
			BgColorNettoAufAbschlagHtml = null;
			BgColorBruttoAufAbschlagHtml = null;
			BgColorSkontoHtml = null;
			PrintNettoSummeAngewiesen = false;
		}

		/// <summary>
		/// Has no override modifier and takes this class as its parameter. It first compares the
		/// inherited fields through base.IsEqual, then this class's fields in declaration order,
		/// and stops at the first difference. The colour strings are compared with string equality,
		/// so "#FF0000" and "#ff0000" count as different although they give the same colour.
		/// </summary>
		public bool IsEqual(DruckParamsPositionAbrechnung dp)
		{
			return base.IsEqual(dp)
				&& FMengeEinheitOriginal.IsEqual(dp.FMengeEinheitOriginal)
				&& FPreis.IsEqual(dp.FPreis)
				&& FPreisOriginal.IsEqual(dp.FPreisOriginal)
				&& FRechnungskommentar.IsEqual(dp.FRechnungskommentar)
				&& PrintOriginalValues == dp.PrintOriginalValues
				&& CompactLayout == dp.CompactLayout
				&& PrintPreisanteile == dp.PrintPreisanteile
				&& PrintLeistungsteil == dp.PrintLeistungsteil
				&& PrintModePosPrice == dp.PrintModePosPrice
				&& PrintDeckblatt == dp.PrintDeckblatt
				&& LimitDeckblattPages == dp.LimitDeckblattPages
				&& PrintSchlusstext == dp.PrintSchlusstext
				&& PrintSchlusstextPageBreak == dp.PrintSchlusstextPageBreak
				&& PrintPreisbasis == dp.PrintPreisbasis
				&& PrintInternalRechnungsnummer == dp.PrintInternalRechnungsnummer
				&& PrintExternalRechnungsnummer == dp.PrintExternalRechnungsnummer
				&& PrintKommentarRechnung == dp.PrintKommentarRechnung
				&& RuecklassReference == dp.RuecklassReference
				&& UrCalcMode == dp.UrCalcMode
				&& PrintModeRechnung == dp.PrintModeRechnung
				&& AdeptSumsToOeNorm == dp.AdeptSumsToOeNorm
				&& PosUmrechnungNoRounding == dp.PosUmrechnungNoRounding
				&& ShowUrBaseSums == dp.ShowUrBaseSums
				&& PrintUmrechnungSupLevel2 == dp.PrintUmrechnungSupLevel2
				&& PrintUmrechnungSupLevel1 == dp.PrintUmrechnungSupLevel1
				&& PrintUmrechnung == dp.PrintUmrechnung
				&& PrintUmrechnungSubLevel1 == dp.PrintUmrechnungSubLevel1
				&& PrintUmrechnungSubLevel2 == dp.PrintUmrechnungSubLevel2
				&& PrintUmrechnungSubLevel3 == dp.PrintUmrechnungSubLevel3
				&& PrintUmrechnungSubLevel4 == dp.PrintUmrechnungSubLevel4
				&& PrintUmrechnungEndSum == dp.PrintUmrechnungEndSum
				&& PrintUmrechnungsprozenteOverview == dp.PrintUmrechnungsprozenteOverview
				&& PrintAuftragssumme == dp.PrintAuftragssumme
				&& PrintAuftragssummeNetto == dp.PrintAuftragssummeNetto
				&& AuftragsSumDisplay == dp.AuftragsSumDisplay
				&& PrintKostentraegerAufteilung == dp.PrintKostentraegerAufteilung
				&& PrintSkontoAufteilung == dp.PrintSkontoAufteilung
				&& PrintAngewiesenComponents == dp.PrintAngewiesenComponents
				&& BgColorAuftragssummeHtml == dp.BgColorAuftragssummeHtml
				&& BgColorAngewiesenHtml == dp.BgColorAngewiesenHtml
				&& BgColorNettoAufAbschlagHtml == dp.BgColorNettoAufAbschlagHtml
				&& BgColorBruttoAufAbschlagHtml == dp.BgColorBruttoAufAbschlagHtml
				&& BgColorSkontoHtml == dp.BgColorSkontoHtml
				&& PrintNettoSummeAngewiesen == dp.PrintNettoSummeAngewiesen;
		}

		/// <summary>
		/// The background colours are kept as HTML strings; an empty string means no colour.
		/// </summary>
		[XmlIgnore]
		public Color BgColorAuftragssumme => !string.IsNullOrEmpty(BgColorAuftragssummeHtml) ? ColorTranslator.FromHtml(BgColorAuftragssummeHtml) : Color.Empty;
		/// <summary>
		/// Each colour property parses its string again on every read, with nothing cached;
		/// "#FF0000", for example, gives R 255, G 0 and B 0. XmlIgnore keeps the derived Color out
		/// of the XML, where the string field is written instead.
		/// </summary>
		[XmlIgnore]
		public Color BgColorAngewiesen => !string.IsNullOrEmpty(BgColorAngewiesenHtml) ? ColorTranslator.FromHtml(BgColorAngewiesenHtml) : Color.Empty;
		[XmlIgnore]
		public Color BgColorNettoAufAbschlag => !string.IsNullOrEmpty(BgColorNettoAufAbschlagHtml) ? ColorTranslator.FromHtml(BgColorNettoAufAbschlagHtml) : Color.Empty;
		[XmlIgnore]
		public Color BgColorBruttoAufAbschlag => !string.IsNullOrEmpty(BgColorBruttoAufAbschlagHtml) ? ColorTranslator.FromHtml(BgColorBruttoAufAbschlagHtml) : Color.Empty;
		[XmlIgnore]
		public Color BgColorSkonto => !string.IsNullOrEmpty(BgColorSkontoHtml) ? ColorTranslator.FromHtml(BgColorSkontoHtml) : Color.Empty;
	}
}
