namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcElectricFlowStorageDeviceTypeEnum
    {
        not_set,
        BATTERY,
        CAPACITOR,
        CAPACITORBANK,
        COMPENSATOR,
        HARMONICFILTER,
        INDUCTOR,
        INDUCTORBANK,
        RECHARGER,
        UPS,
        USERDEFINED,
        NOTDEFINED,
    }
}
