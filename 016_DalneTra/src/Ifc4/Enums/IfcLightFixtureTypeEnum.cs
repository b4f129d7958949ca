/*
 * Light fixture kinds: POINTSOURCE is 1, DIRECTIONSOURCE 2 and SECURITYLIGHTING 3, then
 * USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcLightFixtureTypeEnum
    {
        not_set = 0, //descriptive only
        POINTSOURCE,
        DIRECTIONSOURCE,
        SECURITYLIGHTING,
        USERDEFINED,
        NOTDEFINED
    }
}
