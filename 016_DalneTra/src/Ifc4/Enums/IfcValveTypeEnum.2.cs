/*
 * Twenty-one valve kinds numbered 1 to 21, then USERDEFINED at 22 and NOTDEFINED at 23; not_set is
 * 0.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcValveTypeEnum
    {
        // Fields
        not_set = 0,
        AIRRELEASE = 1,
        ANTIVACUUM = 2,
        CHANGEOVER = 3,
        CHECK = 4,
        COMMISSIONING = 5,
        DIVERTING = 6,
        DRAWOFFCOCK = 7,
        DOUBLECHECK = 8,
        DOUBLEREGULATING = 9,
        FAUCET = 10,
        FLUSHING = 11,
        GASCOCK = 12,
        GASTAP = 13,
        ISOLATING = 14,
        MIXING = 15,
        PRESSUREREDUCING = 16,
        PRESSURERELIEF = 17,
        REGULATING = 18,
        SAFETYCUTOFF = 19,
        STEAMTRAP = 20,
        STOPCOCK = 21,
        /// <summary>
        /// Values are sequential, so inserting a kind renumbers every later member and any stored
        /// integer.
        /// </summary>
        USERDEFINED = 22,
        NOTDEFINED = 23
    }
}
