/*
 * Stair flight kinds: STRAIGHT is 1, WINDER 2, SPIRAL 3, CURVED 4 and FREEFORM 5, then USERDEFINED
 * is 6.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcStairFlightTypeEnum
    {
        not_set = 0, //descriptive only
        STRAIGHT,
        WINDER,
        SPIRAL,
        CURVED,
        FREEFORM,
        USERDEFINED,
        NOTDEFINED
    }
}
