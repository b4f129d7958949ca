/*
 * Electric flow storage device types; not_set is 0, and NOTDEFINED comes last at 7.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcElectricFlowStorageDeviceTypeEnum
    {
        not_set,
        BATTERY,
        CAPACITORBANK,
        HARMONICFILTER,
        INDUCTORBANK,
        UPS,
        USERDEFINED,
        NOTDEFINED,
    }   
}
