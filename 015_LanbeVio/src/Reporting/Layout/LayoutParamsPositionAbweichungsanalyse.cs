/*
 * Extends the position layout with a row of price and deviation cells for each position. The
 * constructor first runs the base sizing, then gets one common cell size from GetMpDevCellSize and
 * counts how many cells a row needs from the dp switches. It stores the deviation filter
 * thresholds, clears LengthPv and LengthZz, and finally passes the count, cell width and price
 * font to a LayoutParamsMultiColumn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
	/// <summary>
	/// Class for information about the layout of item positions in a mittelpreisanalyse.
	/// </summary>
	[Serializable]
	public class LayoutParamsPositionAbweichungsanalyse : LayoutParamsPosition
	{
		public PrintFormatObject FontInfoPreis;

		public readonly LayoutParamsMengeEinheit MengeEinheitLayout;
		public LayoutParamsMultiColumn MittelpreisDeviationContentLayout;
		public decimal DeviationRelativ;
		public decimal DeviationAbsolut;
		public Boolean BothDeviations;
		public Int32 ColCount;
		public Size MpDevCellSize;
		public CalculatedSpiegelPosition.PercentReference DeviationType;

		public LayoutParamsPositionAbweichungsanalyse(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionSpiegelSonderauswertung dp, AvaResource resource)
				: base(pnpStructure, pld, dp, resource)
		{
			FontInfoPreis = dp.FPreis;

			MpDevCellSize = GetMpDevCellSize(pld.MaxPreis, dp, resource);

			ColCount = 0;
			if (dp.PrintPositionDeviationRelative) ColCount++;
			if (dp.PrintPositionDeviationAbsolut) ColCount++;
			// Price-share columns add PaCount cells when relative shares are printed, or when
			// absolute shares are printed and PaCount is not 1. Example: PaCount 3 with only
			// absolute shares adds 3 cells; PaCount 1 with only absolute shares adds none.
			if (dp.PrintPreisanteileRelative || (dp.PrintPreisanteileAbsolut && (pld.PaCount != 1))) ColCount += pld.PaCount;
			if (dp.PrintEinheitspreis) ColCount++;
			if (dp.PrintPositionspreisAbsolut) ColCount++;

			DeviationType = dp.DeviationFilterReference;
			// A threshold is 0 whenever its filter is switched off.
			DeviationRelativ = dp.DeviationFilterRelative ? dp.DeviationFilterRelativeValue : 0;
			DeviationAbsolut = dp.DeviationFilterAbsolute ? dp.DeviationFilterAbsoluteValue : 0;
			BothDeviations = dp.DeviationFilterAnd;

			SpacingY = 0;

			MengeEinheitLayout = new LayoutParamsMengeEinheit(pld, dp, null, resource);

			LengthPv = LengthZz = 0;
			MittelpreisDeviationContentLayout = new LayoutParamsMultiColumn(ColCount, MpDevCellSize.Width, this, FontInfoPreis);
		}

		/// <summary>
		/// Cell width is the larger of the formatted maxPreis in the price font and the widest
		/// enabled column header in the standard font. Height is the tallest of the standard,
		/// Stichwort, position number and price fonts. Example: a price 80 wide and a widest header
		/// 95 wide give width 95. All three Preisanteil labels count once either share switch is
		/// on.
		/// </summary>
		public static Size GetMpDevCellSize(decimal maxPreis, DruckParamsPositionSpiegelSonderauswertung dp, AvaResource resource)
		{
			var maxWidth = PrintUtils.GetStringLength(ConvertUtils.DecimalToString(maxPreis, dp.NfpPreise), dp.FPreis.Font);
			var headers = new List<String>();
			if (dp.PrintPositionDeviationRelative) headers.Add("%" + resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
			if (dp.PrintPositionDeviationAbsolut) headers.Add(resource.GetString("ColHeader_Abw", PrintEnums.PrintResourceLanguage.First));
			if (dp.PrintEinheitspreis) headers.Add(dp.EinheitspreisKennzeichen);
			if (dp.PrintPositionspreisAbsolut) headers.Add(dp.PositionspreisKennzeichen);
			if (dp.PrintPreisanteileRelative || dp.PrintPreisanteileAbsolut)
				headers.AddRange(new[] { dp.Preisanteil1Kennzeichen, dp.Preisanteil2Kennzeichen, dp.Preisanteil3Kennzeichen });
			var maxHeaderWidth = PrintUtils.GetMaxLengthFromListOfString(headers, dp.FStandard.Font);
			var maxHeight = Math.Max(Math.Max(Math.Max(PrintUtils.GetStringHeight(dp.FStandard.Font), PrintUtils.GetStringHeight(dp.FStichwort.Font)), PrintUtils.GetStringHeight(dp.FPositionsnummer.Font)), PrintUtils.GetStringHeight(dp.FPreis.Font));
			return new Size(Math.Max(maxWidth, maxHeaderWidth), maxHeight);
		}

	}
}
