namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcStructuralCurveTypeEnum
    {
        not_set,
        RIGID_JOINED_MEMBER,
        PIN_JOINED_MEMBER,
        CABLE,
        TENSION_MEMBER,
        COMPRESSION_MEMBER,
        USERDEFINED,
        NOTDEFINED,
    }
}
