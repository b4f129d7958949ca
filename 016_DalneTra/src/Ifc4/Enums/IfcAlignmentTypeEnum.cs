/*
 * Holds only USERDEFINED and NOTDEFINED, at 1 and 2, beside the zero unset default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcAlignmentTypeEnum
    {
        not_set = 0,
        USERDEFINED = 1,
        NOTDEFINED = 2,
    }
}
