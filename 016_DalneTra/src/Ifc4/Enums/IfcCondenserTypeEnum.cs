/*
 * Numbers condenser kinds 1 to 7 alphabetically, with the four water-cooled variants following
 * WATERCOOLED at 4 to 7; USERDEFINED is 8 and NOTDEFINED 9.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcCondenserTypeEnum
    {
        not_set = 0,
        AIRCOOLED = 1,
        EVAPORATIVECOOLED = 2,
        WATERCOOLED = 3,
        WATERCOOLEDBRAZEDPLATE = 4,
        WATERCOOLEDSHELLCOIL = 5,
        WATERCOOLEDSHELLTUBE = 6,
        WATERCOOLEDTUBEINTUBE = 7,
        USERDEFINED = 8,
        NOTDEFINED = 9,
    }
}
