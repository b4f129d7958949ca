/*
 * Numbers bearing kinds 1 to 8 alphabetically, then USERDEFINED at 9 and NOTDEFINED at 10.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBearingTypeEnum
    {
        not_set = 0,
        CYLINDRICAL = 1,
        DISK = 2,
        ELASTOMERIC = 3,
        GUIDE = 4,
        POT = 5,
        ROCKER = 6,
        ROLLER = 7,
        SPHERICAL = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10,
    }
}
