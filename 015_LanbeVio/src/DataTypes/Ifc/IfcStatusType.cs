/*
 * Has the same members in the same order as IfcElementStatus, so the numeric values match.
 */
namespace LanbeVio.DataTypes.Ifc;

public enum IfcStatusType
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
