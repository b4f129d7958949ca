/*
 * Gives ASSEMBLY and FORMWORK the values 1 and 2, then adds USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcConstructionProductResourceTypeEnum
    {
        not_set = 0,
        ASSEMBLY = 1,
        FORMWORK = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
