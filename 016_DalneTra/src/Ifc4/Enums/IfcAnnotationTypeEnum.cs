/*
 * Numbers annotation kinds 1 to 9 alphabetically, followed by USERDEFINED at 10 and NOTDEFINED at
 * 11, with zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAnnotationTypeEnum
    {
        not_set = 0,
        CONTOURLINE = 1,
        DIMENSION = 2,
        ISOBAR = 3,
        ISOLUX = 4,
        ISOTHERM = 5,
        LEADER = 6,
        SURVEY = 7,
        SYMBOL = 8,
        TEXT = 9,
        USERDEFINED = 10,
        NOTDEFINED = 11,
    }
}
