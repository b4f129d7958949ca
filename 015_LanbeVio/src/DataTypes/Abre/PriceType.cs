#nullable disable
namespace LanbeVio.DataTypes.Abre
{
	/// <summary>
	/// None means not yet set.
	/// </summary>
	public enum PriceType
	{
		None,
		Netto,
		Brutto,

		// Names the billing module (010) uses.
		Abschlag,
		BedarfsPosition,
		Rechnung,
		Net = Netto,
		Null = None,
	}
}
