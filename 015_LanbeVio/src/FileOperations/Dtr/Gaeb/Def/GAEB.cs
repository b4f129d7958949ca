/*
 * Holds nullable decimal amounts: six unit-price component totals and, per VAT rate, the net part
 * and tax amount.
 */
using LanbeVio.DataTypes;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	// Group 210 "V890 Preisermittlungsbasis"
	public class TotalNetUpComp
	{
		/// <summary>
		/// Six slots, as many as the LblUPComp labels BoQInfo allocates.
		/// </summary>
		public decimal? upcomp1;

		public decimal? upcomp2;

		public decimal? upcomp3;

		public decimal? upcomp4;
		public decimal? upcomp5;

		public decimal? upcomp6;
	}

	// LumpSumPartiel
	public class VATPart
	{
		public decimal? vatpcnt;
		public decimal? totalnetpart;
		public decimal? vatamount;
	}
}
