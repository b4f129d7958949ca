/*
 * Motor connection kinds: BELTDRIVE is 1, COUPLING 2 and DIRECTDRIVE 3.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcMotorConnectionTypeEnum
    {
        not_set = 0, //descriptive only
        BELTDRIVE,
        COUPLING,
        DIRECTDRIVE,
        USERDEFINED,
        NOTDEFINED
    }
}
