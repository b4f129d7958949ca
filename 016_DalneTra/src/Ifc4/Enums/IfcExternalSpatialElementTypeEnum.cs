/*
 * External spatial element kinds: EXTERNAL is 1, and the earth, water and fire variants follow as
 * 2 to 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcExternalSpatialElementTypeEnum
    {
        not_set = 0, //descriptive only
        EXTERNAL,
        EXTERNAL_EARTH,
        EXTERNAL_WATER,
        EXTERNAL_FIRE,
        USERDEFINED,
        NOTDEFINED
    }
}
