/*
 * Gives ACTIVE and PASSIVE the values 1 and 2, then adds USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCooledBeamTypeEnum
    {
        not_set = 0,
        ACTIVE = 1,
        PASSIVE = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
