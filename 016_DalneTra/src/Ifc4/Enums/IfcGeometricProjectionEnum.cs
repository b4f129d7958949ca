namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcGeometricProjectionEnum
    {
        not_set,
        ELEVATION_VIEW,
        GRAPH_VIEW,
        MODEL_VIEW,
        PLAN_VIEW,
        REFLECTED_PLAN_VIEW,
        SECTION_VIEW,
        SKETCH_VIEW,
        USERDEFINED,
        NOTDEFINED,
    }
}
