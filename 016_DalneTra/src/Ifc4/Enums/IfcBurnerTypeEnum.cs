/*
 * Holds only USERDEFINED at 1 and NOTDEFINED at 2, beside the zero default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBurnerTypeEnum
    {
        not_set = 0,
        USERDEFINED = 1,
        NOTDEFINED = 2,
    }
}
