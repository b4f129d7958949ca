namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcMarineFacilityTypeEnum
    {
        not_set,
        BARRIERBEACH,
        BREAKWATER,
        CANAL,
        DRYDOCK,
        FLOATINGDOCK,
        HYDROLIFT,
        JETTY,
        LAUNCHRECOVERY,
        MARINEDEFENCE,
        NAVIGATIONALCHANNEL,
        PORT,
        QUAY,
        REVETMENT,
        SHIPLIFT,
        SHIPLOCK,
        SHIPYARD,
        SLIPWAY,
        WATERWAY,
        WATERWAYSHIPLIFT,
        USERDEFINED,
        NOTDEFINED,
    }
}
