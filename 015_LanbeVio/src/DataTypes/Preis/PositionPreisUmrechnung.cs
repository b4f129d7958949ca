/*
 * A value struct that pairs an original PositionPreis and a current one with Lt and Pp.
 */
#nullable disable
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.DataTypes.Preis
{
	public struct PositionPreisUmrechnung
	{
		public PositionPreis OriginalPreis;
		public PositionPreis Preis;
		public Leistungsteil Lt;
		public int Pp;
	}
}
