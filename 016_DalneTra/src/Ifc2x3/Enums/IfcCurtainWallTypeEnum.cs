/*
 * Curtain wall types: only not_set, USERDEFINED and NOTDEFINED.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcCurtainWallTypeEnum
    {
        not_set,
        USERDEFINED,
        NOTDEFINED,
    }   
}
