using System;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the keyword list. It holds no settings of its own: it is printed with a copy
	/// of the tender or offer LV settings.
	/// </summary>
	[Serializable]
	public class DruckParamsPositionLvStichwortliste : DruckParamsPositionLv
	{
		public DruckParamsPositionLvStichwortliste()
		{
		}

		/// <summary>
		/// Takes the settings of the LV (tender or offer) the keyword list is printed from.
		/// </summary>
		public DruckParamsPositionLvStichwortliste(DruckParamsPositionLv source) : base(source)
		{
		}

		public override DruckParams Copy()
		{
			return new DruckParamsPositionLvStichwortliste(this);
		}
	}
}
