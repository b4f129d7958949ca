/*
 * Transformer kinds 1 to 5, then USERDEFINED and NOTDEFINED; not_set is 0 and is the default.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcTransformerTypeEnum
    {
        // Fields
        not_set = 0,
        CURRENT = 1,
        FREQUENCY = 2,
        INVERTER = 3,
        RECTIFIER = 4,
        VOLTAGE = 5,
        USERDEFINED = 6,
        NOTDEFINED = 7
    }
}
