/*
 * Length kinds: PROJECTED_LENGTH is 1 and TRUE_LENGTH 2, with no NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcProjectedOrTrueLengthEnum
    {
        not_set = 0, //descriptive only
        PROJECTED_LENGTH,
        TRUE_LENGTH
    }
}
