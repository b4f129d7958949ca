/*
 * Numbers column kinds 1 to 5 alphabetically, so PIERSTEM_SEGMENT at 3 follows PIERSTEM at 2;
 * USERDEFINED and NOTDEFINED are 6 and 7.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcColumnTypeEnum
    {
        not_set = 0,
        COLUMN = 1,
        PIERSTEM = 2,
        PIERSTEM_SEGMENT = 3,
        PILASTER = 4,
        STANDCOLUMN = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7,
    }
}
