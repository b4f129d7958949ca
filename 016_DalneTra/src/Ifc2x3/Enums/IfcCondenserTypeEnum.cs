/*
 * Condenser type values; not_set is 0, and the six kinds come before USERDEFINED at 7 and
 * NOTDEFINED at 8.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcCondenserTypeEnum
    {
        not_set,
        WATERCOOLEDSHELLTUBE,
        WATERCOOLEDSHELLCOIL,
        WATERCOOLEDTUBEINTUBE,
        WATERCOOLEDBRAZEDPLATE,
        AIRCOOLED,
        EVAPORATIVECOOLED,
        USERDEFINED,
        NOTDEFINED,
    }   
}
