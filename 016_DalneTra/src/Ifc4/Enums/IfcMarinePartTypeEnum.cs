namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcMarinePartTypeEnum
    {
        not_set,
        ABOVEWATERLINE,
        ANCHORAGE,
        APPROACHCHANNEL,
        BELOWWATERLINE,
        BERTHINGSTRUCTURE,
        CHAMBER,
        CILL_LEVEL,
        COPELEVEL,
        CORE,
        CREST,
        GATEHEAD,
        GUDINGSTRUCTURE,
        HIGHWATERLINE,
        LANDFIELD,
        LEEWARDSIDE,
        LOWWATERLINE,
        MANUFACTURING,
        NAVIGATIONALAREA,
        PROTECTION,
        SHIPTRANSFER,
        STORAGEAREA,
        VEHICLESERVICING,
        WATERFIELD,
        WEATHERSIDE,
        USERDEFINED,
        NOTDEFINED,
    }
}
