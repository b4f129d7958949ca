/*
 * Holds the print settings of the KmA printout on top of DruckParamsPosition. The parameterless
 * constructor sets defaults through InitializeDefaultParam, Copy wraps the copy constructor, and
 * IsEqual compares the base fields and then these.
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
	/// Print settings of the cost and quantity evaluation: header and footer, price and sum formats and
	/// which billing periods (AZ, LZ, AKZ), quantities and sums are printed.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionKmA : DruckParamsPosition
	{
		public HeaderFooterInfo HeaderFooter;
		public PrintFormatObject FPreis;
		public PrintFormatObject FSumme;
		public bool PrintAz;
		public bool PrintLz;
		public bool PrintAkz;
		public bool PrintMengeEinheit;
		public bool PrintSummen;

		public DruckParamsPositionKmA()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionKmA(DruckParamsPositionKmA source) : base(source)
		{
			// HeaderFooter is rebuilt from the source through its own constructor instead of being
			// assigned, so the copy gets a HeaderFooterInfo object of its own.
			HeaderFooter = new HeaderFooterInfo(source.HeaderFooter);
			FPreis = source.FPreis;
			FSumme = source.FSumme;
			PrintAz = source.PrintAz;
			PrintLz = source.PrintLz;
			PrintAkz = source.PrintAkz;
			PrintMengeEinheit = source.PrintMengeEinheit;
			PrintSummen = source.PrintSummen;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionKmA(this);
		}

		/// <summary>
		/// By default every part is printed: AZ, LZ, AKZ, quantity and unit, and the sums. Prices
		/// use regular 8-point Arial and sums bold 8-point Arial.
		/// </summary>
		private void InitializeDefaultParam()
		{
			HeaderFooter = new HeaderFooterInfo();
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FSumme = new PrintFormatObject("Summe", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintAz = true;
			PrintLz = true;
			PrintAkz = true;
			PrintMengeEinheit = true;
			PrintSummen = true;
		}

		public bool IsEqual(DruckParamsPositionKmA dp)
		{
			return base.IsEqual(dp)
				&& HeaderFooter.IsEqual(dp.HeaderFooter)
				&& FPreis.IsEqual(dp.FPreis)
				&& FSumme.IsEqual(dp.FSumme)
				&& PrintAz == dp.PrintAz
				&& PrintLz == dp.PrintLz
				&& PrintAkz == dp.PrintAkz
				&& PrintMengeEinheit == dp.PrintMengeEinheit
				&& PrintSummen == dp.PrintSummen;
		}
	}
}
