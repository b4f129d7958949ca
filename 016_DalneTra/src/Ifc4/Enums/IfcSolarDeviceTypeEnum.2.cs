/*
 * Solar device kinds: SOLARCOLLECTOR is 1, SOLARPANEL 2, USERDEFINED 3 and NOTDEFINED 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSolarDeviceTypeEnum
    {
        not_set = 0, //descriptive only
        SOLARCOLLECTOR,
        SOLARPANEL,
        USERDEFINED,
        NOTDEFINED
    }
}
