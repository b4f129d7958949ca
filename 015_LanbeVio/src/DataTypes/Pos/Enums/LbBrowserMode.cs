/*
 * Browser modes; PosSelection comes first, so it is the default.
 */
#nullable disable
namespace LanbeVio.DataTypes.Pos.Enums;

public enum LbBrowserMode
{
	PosSelection,
	PosSelectionElement,
	PreisTableManagement,
	PreisTableEstimatedManagement,
	PosTranslation,
	PosAdoption
}
