/*
 * Numbers three action categories 1 to 3, then USERDEFINED and NOTDEFINED, with zero as the unset
 * default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcActionTypeEnum
    {
        not_set = 0,
        EXTRAORDINARY_A = 1,
        PERMANENT_G = 2,
        VARIABLE_Q = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
