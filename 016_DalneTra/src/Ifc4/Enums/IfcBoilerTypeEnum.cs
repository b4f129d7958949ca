/*
 * Gives STEAM and WATER the values 1 and 2, then adds USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBoilerTypeEnum
    {
        not_set = 0,
        STEAM = 1,
        WATER = 2,
        USERDEFINED = 3,
        NOTDEFINED = 4,
    }
}
