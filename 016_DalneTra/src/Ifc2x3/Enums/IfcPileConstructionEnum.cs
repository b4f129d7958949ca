namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcPileConstructionEnum
    {
        not_set,
        CAST_IN_PLACE,
        COMPOSITE,
        PRECAST_CONCRETE,
        PREFAB_STEEL,
        USERDEFINED,
        NOTDEFINED,
    }
}
