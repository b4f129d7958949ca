/*
 * Adds the order-LV settings to the shared LV settings. Defaults, the copy constructor, Copy and
 * IsEqual are built the same way as in DruckParamsPositionLv.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Preis;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the order LV: headline, price shares and price format.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvAuftrag : DruckParamsPositionLv
	{
		public bool PrintHeadlineAuftragsLv;
		public bool PrintPreisanteile;
		public PreisanteileMode PreisanteilMode;
		public PrintFormatObject FPreis;
		public bool UseEstimatedSollMengen;

		/// <summary>
		/// The base constructor runs first and sets the shared LV defaults through its own private
		/// InitializeDefaultParam. The one here then sets only the five fields of this class.
		/// </summary>
		public DruckParamsPositionLvAuftrag()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionLvAuftrag(DruckParamsPositionLvAuftrag source) : base(source)
		{
			PrintHeadlineAuftragsLv = source.PrintHeadlineAuftragsLv;
			PrintPreisanteile = source.PrintPreisanteile;
			PreisanteilMode = source.PreisanteilMode;
			FPreis = source.FPreis;
			UseEstimatedSollMengen = source.UseEstimatedSollMengen;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvAuftrag(this);
		}

		/// <summary>
		/// By default the headline is printed and price shares are not, PreisanteilMode is
		/// ZweiPreisanteile, and estimated SollMengen are not used.
		/// </summary>
		private void InitializeDefaultParam()
		{
			PrintHeadlineAuftragsLv = true;
			PrintPreisanteile = false;
			PreisanteilMode = PreisanteileMode.ZweiPreisanteile;
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			UseEstimatedSollMengen = false;
		}

		public bool IsEqual(DruckParamsPositionLvAuftrag dp)
		{
			return base.IsEqual(dp)
				&& PrintHeadlineAuftragsLv == dp.PrintHeadlineAuftragsLv
				&& PrintPreisanteile == dp.PrintPreisanteile
				&& PreisanteilMode == dp.PreisanteilMode
				&& FPreis.IsEqual(dp.FPreis)
				&& UseEstimatedSollMengen == dp.UseEstimatedSollMengen;
		}
	}
}
