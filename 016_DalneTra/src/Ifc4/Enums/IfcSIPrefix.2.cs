/*
 * SI prefixes from largest to smallest: EXA is 1, KILO 6, MILLI 11 and ATTO 16. The numbers are
 * list positions, not powers of ten.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSIPrefix
    {
        not_set = 0, //descriptive only
        EXA,
        PETA,
        TERA,
        GIGA,
        MEGA,
        KILO,
        HECTO,
        DECA,
        DECI,
        CENTI,
        MILLI,
        MICRO,
        NANO,
        PICO,
        FEMTO,
        ATTO
    }
}
