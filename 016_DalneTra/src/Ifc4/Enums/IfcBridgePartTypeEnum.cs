/*
 * Numbers bridge parts 1 to 10 alphabetically, so each _SEGMENT variant follows its base part, as
 * DECK 2 then DECK_SEGMENT 3; USERDEFINED and NOTDEFINED close the list.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcBridgePartTypeEnum
    {
        not_set = 0,
        ABUTMENT = 1,
        DECK = 2,
        DECK_SEGMENT = 3,
        FOUNDATION = 4,
        PIER = 5,
        PIER_SEGMENT = 6,
        PYLON = 7,
        SUBSTRUCTURE = 8,
        SUPERSTRUCTURE = 9,
        SURFACESTRUCTURE = 10,
        USERDEFINED = 11,
        NOTDEFINED = 12,
    }
}
