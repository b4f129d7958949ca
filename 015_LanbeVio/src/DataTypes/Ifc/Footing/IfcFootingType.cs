/*
 * IFC footing types; None comes first, so it is the default.
 */
namespace LanbeVio.DataTypes.Ifc.Footing;

public enum IfcFootingType
{
    None,
    CAISSON_FOUNDATION,
    FOOTING_BEAM,
    PAD_FOOTING,
    PILE_CAP,
    STRIP_FOOTING,
    USERDEFINED,
    NOTDEFINED
}
