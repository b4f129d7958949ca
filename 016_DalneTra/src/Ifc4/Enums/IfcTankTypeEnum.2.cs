/*
 * Seven tank kinds, then USERDEFINED at 8 and NOTDEFINED at 9; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTankTypeEnum
    {
        // Fields
        not_set = 0,
        BASIN = 1,
        BREAKPRESSURE = 2,
        EXPANSION = 3,
        FEEDANDEXPANSION = 4,
        PRESSUREVESSEL = 5,
        STORAGE = 6,
        VESSEL = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9
    }
}
