namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcGeometricProjectionEnum
    {
        not_set,
        GRAPH_VIEW,
        SKETCH_VIEW,
        MODEL_VIEW,
        PLAN_VIEW,
        REFLECTED_PLAN_VIEW,
        SECTION_VIEW,
        ELEVATION_VIEW,
        USERDEFINED,
        NOTDEFINED,
    }
}
