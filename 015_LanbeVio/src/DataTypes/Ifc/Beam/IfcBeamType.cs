/*
 * IFC beam types with explicit values, where None is zero and means unset.
 */
namespace LanbeVio.DataTypes.Ifc.Beam;

public enum IfcBeamType
{
    None = 0,
    BEAM = 1,
    JOIST = 2,
    HOLLOWCORE = 3,
    LINTEL = 4,
    SPANDREL = 5,
    T_BEAM = 6,
    USERDEFINED = 7,
    NOTDEFINED = 8
}
