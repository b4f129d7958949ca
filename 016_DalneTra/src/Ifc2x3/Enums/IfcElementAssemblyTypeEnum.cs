namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcElementAssemblyTypeEnum
    {
        not_set,
        ACCESSORY_ASSEMBLY,
        ARCH,
        BEAM_GRID,
        BRACED_FRAME,
        GIRDER,
        REINFORCEMENT_UNIT,
        RIGID_FRAME,
        SLAB_FIELD,
        TRUSS,
        USERDEFINED,
        NOTDEFINED,
    }
}
