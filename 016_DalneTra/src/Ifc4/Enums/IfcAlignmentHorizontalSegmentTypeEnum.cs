/*
 * Numbers horizontal segment kinds 1 to 9 alphabetically; CIRCULARARC is 2 here but 1 in the
 * vertical segment enum, so the two cannot be cast across by number.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAlignmentHorizontalSegmentTypeEnum
    {
        not_set = 0,
        BLOSSCURVE = 1,
        CIRCULARARC = 2,
        CLOTHOID = 3,
        COSINECURVE = 4,
        CUBIC = 5,
        HELMERTCURVE = 6,
        LINE = 7,
        SINECURVE = 8,
        VIENNESEBEND = 9,
    }
}
