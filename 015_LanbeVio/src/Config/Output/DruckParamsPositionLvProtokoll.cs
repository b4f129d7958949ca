/*
 * Adds the switches and formats of the LV protocols to the shared LV settings. The parameterless
 * constructor sets these defaults after the base defaults, and the copy constructor takes every
 * field from the source after the base fields. Copy returns such a copy, and IsEqual compares the
 * base fields and then these in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the LV protocols: error, gap and variant protocols and the lists of
	/// essential, guaranteed-quantity and daywork positions.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvProtokoll : DruckParamsPositionLv
	{
		/// <summary>
		/// The title format is 10-point bold Arial by default, larger than the 8-point formats used
		/// elsewhere in these settings.
		/// </summary>
		public PrintFormatObject FTitel;
		public bool PrintDtrImportErrors;
		public bool PrintPriceInputErrors;
		public bool PrintChecksumErrors;
		/// <summary>
		/// The Check flags choose which empty fields are looked for: empty Bieterluecken,
		/// quantities and prices.
		/// </summary>
		public bool CheckEmptyBieterluecken;
		public bool CheckEmptyMengen;
		public bool CheckEmptyPrices;
		/// <summary>
		/// Switches for the gap protocol; FLueckentext is the format of the gap text.
		/// </summary>
		public bool PrintStichwortluecken;
		public bool PrintAusschreiberluecken;
		public bool PrintBieterluecken;
		public bool PrintOptionaleBieterluecken;
		public bool PrintRechenwertAuswertung;
		public PrintFormatObject FLueckentext;
		/// <summary>
		/// Switches for the variant protocol: new and removed positions, and changed quantities.
		/// </summary>
		public bool PrintVarPositionsNew;
		public bool PrintVarPositionsRemoved;
		public bool PrintVarChangedMengen;
		public bool PrintProtokollWesentlich;
		public bool PrintProtokollGarantie;
		public bool PrintProtokollRegie;

		public DruckParamsPositionLvProtokoll()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// A field added to this class must be copied here, set in InitializeDefaultParam and
		/// compared in IsEqual, or copies and comparisons will miss it.
		/// </summary>
		public DruckParamsPositionLvProtokoll(DruckParamsPositionLvProtokoll source) : base(source)
		{
			FTitel = source.FTitel;
			PrintDtrImportErrors = source.PrintDtrImportErrors;
			PrintPriceInputErrors = source.PrintPriceInputErrors;
			PrintChecksumErrors = source.PrintChecksumErrors;
			CheckEmptyBieterluecken = source.CheckEmptyBieterluecken;
			CheckEmptyMengen = source.CheckEmptyMengen;
			CheckEmptyPrices = source.CheckEmptyPrices;
			PrintStichwortluecken = source.PrintStichwortluecken;
			PrintAusschreiberluecken = source.PrintAusschreiberluecken;
			PrintBieterluecken = source.PrintBieterluecken;
			PrintOptionaleBieterluecken = source.PrintOptionaleBieterluecken;
			PrintRechenwertAuswertung = source.PrintRechenwertAuswertung;
			FLueckentext = source.FLueckentext;
			PrintVarPositionsNew = source.PrintVarPositionsNew;
			PrintVarPositionsRemoved = source.PrintVarPositionsRemoved;
			PrintVarChangedMengen = source.PrintVarChangedMengen;
			PrintProtokollWesentlich = source.PrintProtokollWesentlich;
			PrintProtokollGarantie = source.PrintProtokollGarantie;
			PrintProtokollRegie = source.PrintProtokollRegie;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvProtokoll(this);
		}

		/// <summary>
		/// Everything is on by default except PrintOptionaleBieterluecken and
		/// PrintRechenwertAuswertung. So a new object lists every error, gap and variant kind and
		/// all three position lists.
		/// </summary>
		private void InitializeDefaultParam()
		{
			FTitel = new PrintFormatObject("Titel", new Font("Arial", 10f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintDtrImportErrors = true;
			PrintPriceInputErrors = true;
			PrintChecksumErrors = true;
			CheckEmptyBieterluecken = true;
			CheckEmptyMengen = true;
			CheckEmptyPrices = true;
			PrintStichwortluecken = true;
			PrintAusschreiberluecken = true;
			PrintBieterluecken = true;
			PrintOptionaleBieterluecken = false;
			PrintRechenwertAuswertung = false;
			FLueckentext = new PrintFormatObject("Lückentext", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintVarPositionsNew = true;
			PrintVarPositionsRemoved = true;
			PrintVarChangedMengen = true;
			PrintProtokollWesentlich = true;
			PrintProtokollGarantie = true;
			PrintProtokollRegie = true;
		}

		/// <summary>
		/// As in the base classes, the two format objects are compared through their own IsEqual
		/// and every switch by value; the first difference ends the comparison.
		/// </summary>
		public bool IsEqual(DruckParamsPositionLvProtokoll dp)
		{
			return base.IsEqual(dp)
				&& FTitel.IsEqual(dp.FTitel)
				&& PrintDtrImportErrors == dp.PrintDtrImportErrors
				&& PrintPriceInputErrors == dp.PrintPriceInputErrors
				&& PrintChecksumErrors == dp.PrintChecksumErrors
				&& CheckEmptyBieterluecken == dp.CheckEmptyBieterluecken
				&& CheckEmptyMengen == dp.CheckEmptyMengen
				&& CheckEmptyPrices == dp.CheckEmptyPrices
				&& PrintStichwortluecken == dp.PrintStichwortluecken
				&& PrintAusschreiberluecken == dp.PrintAusschreiberluecken
				&& PrintBieterluecken == dp.PrintBieterluecken
				&& PrintOptionaleBieterluecken == dp.PrintOptionaleBieterluecken
				&& PrintRechenwertAuswertung == dp.PrintRechenwertAuswertung
				&& FLueckentext.IsEqual(dp.FLueckentext)
				&& PrintVarPositionsNew == dp.PrintVarPositionsNew
				&& PrintVarPositionsRemoved == dp.PrintVarPositionsRemoved
				&& PrintVarChangedMengen == dp.PrintVarChangedMengen
				&& PrintProtokollWesentlich == dp.PrintProtokollWesentlich
				&& PrintProtokollGarantie == dp.PrintProtokollGarantie
				&& PrintProtokollRegie == dp.PrintProtokollRegie;
		}
	}
}
