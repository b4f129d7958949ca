/*
 * IFC column types, numbered explicitly from None at zero up to four.
 */
namespace LanbeVio.DataTypes.Ifc.Column;

public enum IfcColumnType
{
    None = 0,
    COLUMN = 1,
    PILASTER = 2,
    USERDEFINED = 3,
    NOTDEFINED = 4
}
