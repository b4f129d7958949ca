/*
 * Element status values; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc;

public enum IfcElementStatus
{
    None,
    NEW,
    EXISTING,
    DEMOLISH,
    TEMPORARY,
    OTHER,
    NOTKNOWN,
    UNSET
}
