/*
 * Filter kinds: six named filters take 1 to 6, then USERDEFINED is 7 and NOTDEFINED 8.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFilterTypeEnum
    {
        not_set = 0, //descriptive only
        AIRPARTICLEFILTER,
        COMPRESSEDAIRFILTER,
        ODORFILTER,
        OILFILTER,
        STRAINER,
        WATERFILTER,
        USERDEFINED,
        NOTDEFINED
    }
}
