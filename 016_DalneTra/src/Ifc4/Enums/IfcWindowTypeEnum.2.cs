/*
 * Window kinds 1 to 3, then USERDEFINED and NOTDEFINED; not_set is 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcWindowTypeEnum
    {
        // Fields
        not_set = 0,
        WINDOW = 1,
        SKYLIGHT = 2,
        LIGHTDOME = 3,
        USERDEFINED = 4,
        NOTDEFINED = 5
    }
}
