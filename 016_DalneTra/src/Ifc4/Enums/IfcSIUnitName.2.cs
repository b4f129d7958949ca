/*
 * SI unit names in alphabetical order, with 30 members after not_set: AMPERE is 1, METRE 16,
 * SECOND 22 and WEBER 30.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSIUnitName
    {
        not_set = 0, //descriptive only
        AMPERE,
        BECQUEREL,
        CANDELA,
        COULOMB,
        /// <summary>
        /// CUBIC_METRE (5) and SQUARE_METRE (25) are separate members, with no numeric link to
        /// METRE (16).
        /// </summary>
        CUBIC_METRE,
        DEGREE_CELSIUS,
        FARAD,
        GRAM,
        GRAY,
        HENRY,
        HERTZ,
        JOULE,
        KELVIN,
        LUMEN,
        LUX,
        METRE,
        MOLE,
        NEWTON,
        OHM,
        PASCAL,
        RADIAN,
        SECOND,
        SIEMENS,
        SIEVERT,
        SQUARE_METRE,
        STERADIAN,
        TESLA,
        VOLT,
        WATT,
        WEBER
    }
}
