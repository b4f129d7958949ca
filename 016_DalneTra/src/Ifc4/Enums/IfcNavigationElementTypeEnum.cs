namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcNavigationElementTypeEnum
    {
        not_set,
        BEACON,
        BUOY,
        USERDEFINED,
        NOTDEFINED,
    }
}
