/*
 * IFC covering types, numbered explicitly from None at zero up to NOTDEFINED at twelve.
 */
namespace LanbeVio.DataTypes.Ifc.Covering;

public enum IfcCoveringType
{
    None = 0,
    CEILING = 1,
    FLOORING = 2,
    CLADDING = 3,
    ROOFING = 4,
    MOLDING = 5,
    SKIRTINGBOARD = 6,
    INSULATION = 7,
    MEMBRANE = 8,
    SLEEVING = 9,
    WRAPPING = 10,
    USERDEFINED = 11,
    NOTDEFINED = 12
}
