/*
 * Coil type values; not_set is 0, and the numbers follow declaration order up to NOTDEFINED at 8.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcCoilTypeEnum
    {
        not_set,
        DXCOOLINGCOIL,
        WATERCOOLINGCOIL,
        STEAMHEATINGCOIL,
        WATERHEATINGCOIL,
        ELECTRICHEATINGCOIL,
        GASHEATINGCOIL,
        USERDEFINED,
        NOTDEFINED,
    }   
}
