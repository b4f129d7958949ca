/*
 * Extends the position layout with a Bieter column and a content column that takes the remaining
 * width. SpacingX is set before the Bieter width is computed, because that width includes it.
 */
using System;
using System.Linq;
using System.Text;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.Layout
{
	[Serializable]
	public class LayoutParamsPositionBieterlueckenVergleich: LayoutParamsPosition
	{

		public int LengthBieter;
		public Config.Datatypes.PrintFormatObject FontInfoLueckenContent;
		public int LengthContent;

		public LayoutParamsMengeEinheit MengeEinheitLayout;
		public LayoutParamsPositionBieterlueckenVergleich(PosNumberPrintStructure pnpStructure, PrintLayoutData pld, DruckParamsPositionLvBieterLueckenVergleich dp, AvaResource resource) :
				base(pnpStructure, pld, dp, resource)
		{
			PrintModeLangtext = dp.PrintModeLangtext;
			SpacingY = 0;
			SpacingX = 30;

			FontInfoLangtext = dp.FLangtext;
			FontInfoLueckenContent = dp.FLueckenContent;
			MengeEinheitLayout = new LayoutParamsMengeEinheit(pld, dp, null, resource);

			// Fits the widest bidder name or the heading, plus SpacingX; the content column gets
			// what remains after the full number. Example: WorkspaceWidth 1000, number 150 and
			// Bieter 200 leave 650.
			LengthBieter = Math.Max(PrintUtils.GetMaxLengthFromListOfString(BieterNames, FontInfoStichwort.Font), PrintUtils.GetStringLength(resource.GetString("Heading_Bieter", Config.Datatypes.PrintEnums.PrintResourceLanguage.First), FontInfo.Font)) + SpacingX;
			LengthContent = WorkspaceWidth - LengthFullPosNumber - LengthBieter;
		}
	}
}
