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
		Brutto
	}
}
