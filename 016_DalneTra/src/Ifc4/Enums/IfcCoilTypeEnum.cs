/*
 * Numbers coil kinds 1 to 7 alphabetically, with USERDEFINED at 8 and NOTDEFINED at 9; an
 * unassigned field reads as the zero member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCoilTypeEnum
    {
        not_set = 0,
        DXCOOLINGCOIL = 1,
        ELECTRICHEATINGCOIL = 2,
        GASHEATINGCOIL = 3,
        HYDRONICCOIL = 4,
        STEAMHEATINGCOIL = 5,
        WATERCOOLINGCOIL = 6,
        WATERHEATINGCOIL = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
