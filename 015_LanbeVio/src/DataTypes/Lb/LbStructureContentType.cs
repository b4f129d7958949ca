/*
 * Five content kinds; None comes first, so it is the default.
 */
#nullable disable
namespace LanbeVio.DataTypes.Lb;

public enum LbStructureContentType
{
	None,
	Numeric,
	Capitals,
	NumericOrCapitals,
	Letters
}
