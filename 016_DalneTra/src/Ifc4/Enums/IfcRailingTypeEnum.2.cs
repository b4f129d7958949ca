/*
 * Railing kinds: HANDRAIL is 1, GUARDRAIL 2 and BALUSTRADE 3, then USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcRailingTypeEnum
    {
        not_set = 0, //descriptive only
        HANDRAIL,
        GUARDRAIL,
        BALUSTRADE,
        USERDEFINED,
        NOTDEFINED
    }
}
