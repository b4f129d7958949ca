namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcRibPlateDirectionEnum
    {
        not_set,
        DIRECTION_X,
        DIRECTION_Y,
    }
}
