using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the offer LV: the price format and whether the estimated target quantities
	/// are printed instead of the LV quantities.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvAngebot : DruckParamsPositionLv
	{
		public PrintFormatObject FPreis;
		public bool UseEstimatedSollMengen;

		public DruckParamsPositionLvAngebot()
		{
			InitializeDefaultParam();
		}

		public DruckParamsPositionLvAngebot(DruckParamsPositionLvAngebot source) : base(source)
		{
			FPreis = source.FPreis;
			UseEstimatedSollMengen = source.UseEstimatedSollMengen;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvAngebot(this);
		}

		private void InitializeDefaultParam()
		{
			FPreis = new PrintFormatObject("Preis", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			UseEstimatedSollMengen = false;
		}

		public bool IsEqual(DruckParamsPositionLvAngebot dp)
		{
			return base.IsEqual(dp)
				&& FPreis.IsEqual(dp.FPreis)
				&& UseEstimatedSollMengen == dp.UseEstimatedSollMengen;
		}
	}
}
