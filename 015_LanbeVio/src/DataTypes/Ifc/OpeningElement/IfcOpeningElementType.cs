/*
 * Opening types; None comes last, so the zero default is OPENING.
 */
namespace LanbeVio.DataTypes.Ifc.OpeningElement;

public enum IfcOpeningElementType
{
    OPENING,
    RECESS,
    USERDEFINED,
    None
}
