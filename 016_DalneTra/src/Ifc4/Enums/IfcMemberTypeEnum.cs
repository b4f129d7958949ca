/*
 * Member kinds in alphabetical order: BRACE is 1, MEMBER 4 and STUD 12, then USERDEFINED is 13 and
 * NOTDEFINED 14.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcMemberTypeEnum
    {
        not_set = 0, //descriptive only
        BRACE,
        CHORD,
        COLLAR,
        MEMBER,
        MULLION,
        PLATE,
        POST,
        PURLIN,
        RAFTER,
        STRINGER,
        STRUT,
        STUD,
        USERDEFINED,
        NOTDEFINED
    }
}
