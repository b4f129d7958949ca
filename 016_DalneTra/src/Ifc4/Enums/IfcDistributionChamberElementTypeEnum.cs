/*
 * Numbers chamber kinds 1 to 8 alphabetically, followed by USERDEFINED at 9 and NOTDEFINED at 10,
 * with zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcDistributionChamberElementTypeEnum
    {
        not_set = 0,
        FORMEDDUCT = 1,
        INSPECTIONCHAMBER = 2,
        INSPECTIONPIT = 3,
        MANHOLE = 4,
        METERCHAMBER = 5,
        SUMP = 6,
        TRENCH = 7,
        VALVECHAMBER = 8,
        USERDEFINED = 9,
        NOTDEFINED = 10,
    }
}
