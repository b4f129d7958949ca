/*
 * Adds to group selection the AkzCol collection and a call that returns every Mengenberechnung as
 * a List.
 */
#nullable disable
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb
{
	public interface IMbPosManagement : IGroupSelector
	{
		AuswertungsKennZeichenCollection AkzCol { get; }

		List<Mengenberechnung> GetAllMb();
	}
}
