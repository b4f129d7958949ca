#nullable disable
namespace LanbeVio.DataTypes.Pos.Enums;

/// <summary>
/// Enabled still lets the position set its own value; Always blocks it.
/// </summary>
public enum A2063PosOverride
{
	/// <summary>
	/// deaktiviert
	/// </summary>
	Deactivated = 0,
	/// <summary>
	/// Eingabe als Angebots-/Zusatziste bevorzugen, kann aber von der Position auch gesetzt werden
	/// </summary>
	Enabled = 1,
	/// <summary>
	/// Immer bevorzugen, auch von der Position kann kein Wert gesetzt werden
	/// </summary>
	Always = 2
}
