/*
 * Roof shapes in which None comes last, so a zero default reads as FLAT_ROOF rather than None.
 */
namespace LanbeVio.DataTypes.Ifc.Roof;

public enum IfcRoofType
{
    FLAT_ROOF,
    SHED_ROOF,
    GABLE_ROOF,
    HIP_ROOF,
    HIPPED_GABLE_ROOF,
    GAMBREL_ROOF,
    MANSARD_ROOF,
    BARREL_ROOF,
    RAINBOW_ROOF,
    BUTTERFLY_ROOF,
    PAVILION_ROOF,
    DOME_ROOF,
    FREEFORM,
    USERDEFINED,
    None
}
