namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcDoorStyleConstructionEnum
    {
        not_set,
        ALUMINIUM,
        HIGH_GRADE_STEEL,
        STEEL,
        WOOD,
        ALUMINIUM_WOOD,
        ALUMINIUM_PLASTIC,
        PLASTIC,
        USERDEFINED,
        NOTDEFINED,
    }
}
