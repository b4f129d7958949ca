/*
 * Numbers constraint strengths 1 to 3, then USERDEFINED and NOTDEFINED, with zero meaning unset.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConstraintEnum
    {
        not_set = 0,
        ADVISORY = 1,
        HARD = 2,
        SOFT = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5,
    }
}
