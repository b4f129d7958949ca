/*
 * Coordinate choice: GLOBAL_COORDS is 1 and LOCAL_COORDS 2, with no NOTDEFINED member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcGlobalOrLocalEnum
    {
        not_set = 0, //descriptive only
        GLOBAL_COORDS,
        LOCAL_COORDS
    }
}
