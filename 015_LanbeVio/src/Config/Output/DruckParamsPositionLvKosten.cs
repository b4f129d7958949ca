/*
 * Adds the cost-estimate settings to the shared LV settings and builds the price index line
 * printed with an estimate. Defaults, copying and IsEqual work as in the base class.
 * KostenschaetzungPreisIndexString is static and depends only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the cost estimate: which estimated prices (minimum, mean, spread, unit and
	/// position price, price shares) and the price basis and index are printed.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvKosten : DruckParamsPositionLv
	{
		public PrintFormatObject FPreis;
		public bool PrintMinPreis;
		public bool PrintAvgPreis;
		public bool PrintDevPreis;
		public bool PrintEinheitspreis;
		public bool PrintPositionspreis;
		public bool PrintPreisanteile;
		public bool PrintPreisbasis;
		public bool HidePreisindex;

		public DruckParamsPositionLvKosten()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionLvKosten(DruckParamsPositionLvKosten source) : base(source)
		{
			FPreis = source.FPreis;
			PrintMinPreis = source.PrintMinPreis;
			PrintAvgPreis = source.PrintAvgPreis;
			PrintDevPreis = source.PrintDevPreis;
			PrintEinheitspreis = source.PrintEinheitspreis;
			PrintPositionspreis = source.PrintPositionspreis;
			PrintPreisanteile = source.PrintPreisanteile;
			PrintPreisbasis = source.PrintPreisbasis;
			HidePreisindex = source.HidePreisindex;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvKosten(this);
		}

		/// <summary>
		/// The defaults print the mean, unit and position prices and the price basis, but not the
		/// minimum, the spread or the price shares.
		/// </summary>
		private void InitializeDefaultParam()
		{
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintMinPreis = false;
			PrintAvgPreis = true;
			PrintDevPreis = false;
			PrintEinheitspreis = true;
			PrintPositionspreis = true;
			PrintPreisanteile = false;
			PrintPreisbasis = true;
			HidePreisindex = false;
		}

		public bool IsEqual(DruckParamsPositionLvKosten dp)
		{
			return base.IsEqual(dp)
				&& FPreis.IsEqual(dp.FPreis)
				&& PrintMinPreis == dp.PrintMinPreis
				&& PrintAvgPreis == dp.PrintAvgPreis
				&& PrintDevPreis == dp.PrintDevPreis
				&& PrintEinheitspreis == dp.PrintEinheitspreis
				&& PrintPositionspreis == dp.PrintPositionspreis
				&& PrintPreisanteile == dp.PrintPreisanteile
				&& PrintPreisbasis == dp.PrintPreisbasis
				&& HidePreisindex == dp.HidePreisindex;
		}

		/// <summary>
		/// The price index line of an estimate, e.g. "Preisindex Lohn: 104,50, Sonstiges: 100,00":
		/// one value for each named price share (at least one).
		/// </summary>
		public static string KostenschaetzungPreisIndexString(DruckParamsPosition dp, PreisIndex preisIndex, PreisanteilNames names)
		{
			// count is the number of non-empty names, capped by the index length and raised to at
			// least 1. With three index values and two named shares it is 2; with no names it is
			// 1. Indices are walked from 0, so the named shares are expected at the front.
			int count = Math.Max(1, Math.Min(preisIndex.Length, names.Values.Count(n => !string.IsNullOrEmpty(n))));
			var parts = new List<string>();
			for (int i = 0; i < count; i++)
			{
				var value = Logics.ConvertUtils.DecimalToString(preisIndex[i], dp.NfpMengen, 2);
				// A share without a name gets its value alone, with no label.
				parts.Add(string.IsNullOrEmpty(names[i]) ? value : names[i] + ": " + value);
			}
			return "Preisindex " + string.Join(", ", parts);
		}
	}
}
