using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the tender LV: the price-bar format and the fill texts of the price-share
	/// and unit-price bars, which the bidder fills in by hand.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvAusschreibung : DruckParamsPositionLv
	{
		public PrintFormatObject FPreisleiste;
		public string Preisanteil1Leiste;
		public string Preisanteil2Leiste;
		public string Preisanteil3Leiste;
		public string EinheitspreisLeiste;

		public DruckParamsPositionLvAusschreibung()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionLvAusschreibung(DruckParamsPositionLvAusschreibung source) : base(source)
		{
			FPreisleiste = source.FPreisleiste;
			Preisanteil1Leiste = source.Preisanteil1Leiste;
			Preisanteil2Leiste = source.Preisanteil2Leiste;
			Preisanteil3Leiste = source.Preisanteil3Leiste;
			EinheitspreisLeiste = source.EinheitspreisLeiste;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvAusschreibung(this);
		}

		private void InitializeDefaultParam()
		{
			FPreisleiste = new PrintFormatObject("Preisleiste", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			Preisanteil1Leiste = "....................";
			Preisanteil2Leiste = "....................";
			Preisanteil3Leiste = "....................";
			EinheitspreisLeiste = "....................";
		}

		public bool IsEqual(DruckParamsPositionLvAusschreibung dp)
		{
			return base.IsEqual(dp)
				&& FPreisleiste.IsEqual(dp.FPreisleiste)
				&& Preisanteil1Leiste == dp.Preisanteil1Leiste
				&& Preisanteil2Leiste == dp.Preisanteil2Leiste
				&& Preisanteil3Leiste == dp.Preisanteil3Leiste
				&& EinheitspreisLeiste == dp.EinheitspreisLeiste;
		}

		/// <summary>
		/// Also takes the price-bar font (Font5) and the fills of the price-share and unit-price bars.
		/// </summary>
		public override void ImportDruckParamsFromIni(IniFile ini)
		{
			base.ImportDruckParamsFromIni(ini);
			ReadIniFont(ini, "Font5", FPreisleiste);
			Preisanteil1Leiste = ReadIniString(ini, "P1L", Preisanteil1Leiste);
			Preisanteil2Leiste = ReadIniString(ini, "P2L", Preisanteil2Leiste);
			Preisanteil3Leiste = ReadIniString(ini, "P3L", Preisanteil3Leiste);
			EinheitspreisLeiste = ReadIniString(ini, "EPL", EinheitspreisLeiste);
		}
	}
}
