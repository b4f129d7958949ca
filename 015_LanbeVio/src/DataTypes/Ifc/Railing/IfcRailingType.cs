/*
 * IFC railing types; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc.Railing;

public enum IfcRailingType
{
    None,
    HANDRAIL,
    GUARDRAIL,
    BALUSTRADE,
    USERDEFINED,
    NOTDEFINED
}
