/*
 * Numbers carrier segment kinds 1 to 7 alphabetically, followed by USERDEFINED at 8 and NOTDEFINED
 * at 9, with zero as the unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCableCarrierSegmentTypeEnum
    {
        not_set = 0,
        CABLEBRACKET = 1,
        CABLELADDERSEGMENT = 2,
        CABLETRAYSEGMENT = 3,
        CABLETRUNKINGSEGMENT = 4,
        CATENARYWIRE = 5,
        CONDUITSEGMENT = 6,
        DROPPER = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
