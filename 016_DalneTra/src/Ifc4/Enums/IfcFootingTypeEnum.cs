/*
 * Footing kinds: CAISSON_FOUNDATION is 1 and STRIP_FOOTING 5, so reordering members would change
 * their numeric values.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcFootingTypeEnum
    {
        not_set = 0, //descriptive only
        CAISSON_FOUNDATION,
        FOOTING_BEAM,
        PAD_FOOTING,
        PILE_CAP,
        STRIP_FOOTING,
        USERDEFINED,
        NOTDEFINED
    }
}
