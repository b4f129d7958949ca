namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcActionSourceTypeEnum
    {
        not_set,
        DEAD_LOAD_G,
        COMPLETION_G1,
        LIVE_LOAD_Q,
        SNOW_S,
        WIND_W,
        PRESTRESSING_P,
        SETTLEMENT_U,
        TEMPERATURE_T,
        EARTHQUAKE_E,
        FIRE,
        IMPULSE,
        IMPACT,
        TRANSPORT,
        ERECTION,
        PROPPING,
        SYSTEM_IMPERFECTION,
        SHRINKAGE,
        CREEP,
        LACK_OF_FIT,
        BUOYANCY,
        ICE,
        CURRENT,
        WAVE,
        RAIN,
        BRAKES,
        USERDEFINED,
        NOTDEFINED,
    }
}
