/*
 * Adds a format for the gap contents and the CalculatePosWise switch to the shared LV settings.
 * The constructors, Copy and IsEqual follow the base class pattern and chain to it.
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
	/// Print settings of the comparison of the bidders' gap texts.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvBieterLueckenVergleich : DruckParamsPositionLv
	{
		public PrintFormatObject FLueckenContent;
		public bool CalculatePosWise;

		public DruckParamsPositionLvBieterLueckenVergleich()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// The base copy constructor duplicates the LV settings first; this one adds the two fields
		/// of this class.
		/// </summary>
		public DruckParamsPositionLvBieterLueckenVergleich(DruckParamsPositionLvBieterLueckenVergleich source) : base(source)
		{
			FLueckenContent = source.FLueckenContent;
			CalculatePosWise = source.CalculatePosWise;
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvBieterLueckenVergleich(this);
		}

		private void InitializeDefaultParam()
		{
			FLueckenContent = new PrintFormatObject("Lückeninhalt", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			CalculatePosWise = false;
		}

		public bool IsEqual(DruckParamsPositionLvBieterLueckenVergleich dp)
		{
			return base.IsEqual(dp)
				&& FLueckenContent.IsEqual(dp.FLueckenContent)
				&& CalculatePosWise == dp.CalculatePosWise;
		}
	}
}
