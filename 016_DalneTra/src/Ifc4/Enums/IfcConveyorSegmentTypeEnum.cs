/*
 * Numbers conveyor kinds 1 to 4 alphabetically, then USERDEFINED at 5 and NOTDEFINED at 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConveyorSegmentTypeEnum
    {
        not_set = 0,
        BELTCONVEYOR = 1,
        BUCKETCONVEYOR = 2,
        CHUTECONVEYOR = 3,
        SCREWCONVEYOR = 4,
        USERDEFINED = 5,
        NOTDEFINED = 6,
    }
}
