/*
 * IFC plate types, numbered explicitly from None at zero up to four.
 */
namespace LanbeVio.DataTypes.Ifc.Plate;

public enum IfcPlateType
{
    None = 0,
    CURTAIN_PANEL = 1,
    SHEET = 2,
    USERDEFINED = 3,
    NOTDEFINED = 4
}
