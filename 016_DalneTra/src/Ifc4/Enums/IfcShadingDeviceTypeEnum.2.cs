/*
 * Shading device kinds: JALOUSIE is 1, SHUTTER 2 and AWNING 3, then USERDEFINED is 4.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcShadingDeviceTypeEnum
    {
        not_set = 0, //descriptive only
        JALOUSIE,
        SHUTTER,
        AWNING,
        USERDEFINED,
        NOTDEFINED
    }
}
