namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcHumidifierTypeEnum
    {
        not_set,
        ADIABATICAIRWASHER,
        ADIABATICATOMIZING,
        ADIABATICCOMPRESSEDAIRNOZZLE,
        ADIABATICPAN,
        ADIABATICRIGIDMEDIA,
        ADIABATICULTRASONIC,
        ADIABATICWETTEDELEMENT,
        ASSISTEDBUTANE,
        ASSISTEDELECTRIC,
        ASSISTEDNATURALGAS,
        ASSISTEDPROPANE,
        ASSISTEDSTEAM,
        STEAMINJECTION,
        USERDEFINED,
        NOTDEFINED,
    }
}
