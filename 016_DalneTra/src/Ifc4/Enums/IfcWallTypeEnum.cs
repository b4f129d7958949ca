/*
 * Names the wall kinds as an int enum. not_set is 0, so a field of this type that was never
 * assigned is not mistaken for a real wall kind.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWallTypeEnum
    {
        not_set = 0,
        ELEMENTEDWALL = 1,
        MOVABLE = 2,
        PARAPET = 3,
        PARTITIONING = 4,
        PLUMBINGWALL = 5,
        POLYGONAL = 6,
        RETAININGWALL = 7,
        SHEAR = 8,
        SOLIDWALL = 9,
        STANDARD = 10,
        WAVEWALL = 11,
        /// <summary>
        /// The named kinds run from 1 to 11, and the two generic values follow.
        /// </summary>
        USERDEFINED = 12,
        NOTDEFINED = 13,
    }
}
