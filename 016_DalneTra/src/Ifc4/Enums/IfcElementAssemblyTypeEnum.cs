namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcElementAssemblyTypeEnum
    {
        not_set,
        ABUTMENT,
        ACCESSORY_ASSEMBLY,
        ARCH,
        BEAM_GRID,
        BRACED_FRAME,
        CROSS_BRACING,
        DECK,
        DILATATIONPANEL,
        ENTRANCEWORKS,
        GIRDER,
        GRID,
        MAST,
        PIER,
        PYLON,
        RAIL_MECHANICAL_EQUIPMENT_ASSEMBLY,
        REINFORCEMENT_UNIT,
        RIGID_FRAME,
        SHELTER,
        SIGNALASSEMBLY,
        SLAB_FIELD,
        SUMPBUSTER,
        SUPPORTINGASSEMBLY,
        SUSPENSIONASSEMBLY,
        TRACKPANEL,
        TRACTION_SWITCHING_ASSEMBLY,
        TRAFFIC_CALMING_DEVICE,
        TRUSS,
        TURNOUTPANEL,
        USERDEFINED,
        NOTDEFINED,
    }
}
