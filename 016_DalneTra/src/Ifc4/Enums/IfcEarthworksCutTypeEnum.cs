namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcEarthworksCutTypeEnum
    {
        not_set,
        BASE_EXCAVATION,
        CUT,
        DREDGING,
        EXCAVATION,
        OVEREXCAVATION,
        PAVEMENTMILLING,
        STEPEXCAVATION,
        TOPSOILREMOVAL,
        TRENCH,
        USERDEFINED,
        NOTDEFINED,
    }
}
