/*
 * Five kinds; None comes first, so it is the zero default.
 */
#nullable disable
namespace LanbeVio.DataTypes.Kalkulation;

public enum BmType
{
	None,
	Lohn,
	Material,
	Geraet,
	Nachunternehmer
}
