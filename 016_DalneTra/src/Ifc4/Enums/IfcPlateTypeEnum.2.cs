/*
 * Plate kinds: CURTAIN_PANEL is 1, SHEET 2, USERDEFINED 3 and NOTDEFINED 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcPlateTypeEnum
    {
        not_set = 0, //descriptive only
        CURTAIN_PANEL,
        SHEET,
        USERDEFINED,
        NOTDEFINED
    }
}
