/*
 * Gives CAISSON and WELL the values 1 and 2, then adds USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCaissonFoundationTypeEnum
    {
        not_set = 0,
        CAISSON = 1,
        WELL = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
