/*
 * Numbers cable segment kinds 1 to 10 alphabetically, so the two fiber members sit together at 6
 * and 7; USERDEFINED and NOTDEFINED follow.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCableSegmentTypeEnum
    {
        not_set = 0,
        BUSBARSEGMENT = 1,
        CABLESEGMENT = 2,
        CONDUCTORSEGMENT = 3,
        CONTACTWIRESEGMENT = 4,
        CORESEGMENT = 5,
        FIBERSEGMENT = 6,
        FIBERTUBE = 7,
        OPTICALCABLESEGMENT = 8,
        STITCHWIRE = 9,
        WIREPAIRSEGMENT = 10,
        USERDEFINED = 11,
        NOTDEFINED = 12,
    }
}
