/*
 * Numbers structural action sources 1 to 25 in character order of their names, then USERDEFINED
 * and NOTDEFINED; keeping that order while adding a name would require renumbering each later
 * member.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcActionSourceTypeEnum
    {
        not_set = 0,
        BRAKES = 1,
        BUOYANCY = 2,
        COMPLETION_G1 = 3,
        CREEP = 4,
        CURRENT = 5,
        DEAD_LOAD_G = 6,
        EARTHQUAKE_E = 7,
        ERECTION = 8,
        FIRE = 9,
        ICE = 10,
        IMPACT = 11,
        IMPULSE = 12,
        LACK_OF_FIT = 13,
        LIVE_LOAD_Q = 14,
        PRESTRESSING_P = 15,
        PROPPING = 16,
        RAIN = 17,
        SETTLEMENT_U = 18,
        SHRINKAGE = 19,
        SNOW_S = 20,
        SYSTEM_IMPERFECTION = 21,
        TEMPERATURE_T = 22,
        TRANSPORT = 23,
        WAVE = 24,
        WIND_W = 25,
        USERDEFINED = 26,
        NOTDEFINED = 27,
    }
}
