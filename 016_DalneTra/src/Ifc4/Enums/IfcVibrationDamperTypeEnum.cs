/*
 * Names the kinds of vibration damper. Zero is not_set, the default of any unassigned value.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcVibrationDamperTypeEnum
    {
        not_set = 0,
        AXIAL_YIELD = 1,
        BENDING_YIELD = 2,
        FRICTION = 3,
        RUBBER = 4,
        SHEAR_YIELD = 5,
        VISCOUS = 6,
        USERDEFINED = 7,
        NOTDEFINED = 8,
    }
}
