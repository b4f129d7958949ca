/*
 * Bar surface kinds: PLAIN is 1 and TEXTURED 2, with no NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcReinforcingBarSurfaceEnum
    {
        not_set = 0, //descriptive only
        PLAIN,
        TEXTURED
    }
}
