/*
 * Section kinds: UNIFORM is 1 and TAPERED 2, with zero kept for not_set.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSectionTypeEnum
    {
        not_set = 0, //descriptive only
        UNIFORM,
        TAPERED
    }
}
