/*
 * Boiler type values, with not_set as 0 before WATER and STEAM.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcBoilerTypeEnum
    {
        not_set,
        WATER,
        STEAM,
        USERDEFINED,
        NOTDEFINED,
    }   
}
