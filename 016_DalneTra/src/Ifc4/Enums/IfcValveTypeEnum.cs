/*
 * Names the valve kinds as an int enum. not_set is 0, so a field of this type that is never
 * assigned reads as not_set rather than as a real valve kind.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcValveTypeEnum
    {
        not_set = 0,
        AIRRELEASE = 1,
        ANTIVACUUM = 2,
        CHANGEOVER = 3,
        CHECK = 4,
        COMMISSIONING = 5,
        DIVERTING = 6,
        DOUBLECHECK = 7,
        DOUBLEREGULATING = 8,
        DRAWOFFCOCK = 9,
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
        /// USERDEFINED and NOTDEFINED come after every named kind, at 22 and 23.
        /// </summary>
        USERDEFINED = 22,
        NOTDEFINED = 23,
    }
}
