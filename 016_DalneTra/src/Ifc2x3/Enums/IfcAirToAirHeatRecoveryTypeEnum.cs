namespace DalneTra.Ifc2x3.Enums
{
    /// <summary>
    /// Values of the IFC2X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcAirToAirHeatRecoveryTypeEnum
    {
        not_set,
        FIXEDPLATECOUNTERFLOWEXCHANGER,
        FIXEDPLATECROSSFLOWEXCHANGER,
        FIXEDPLATEPARALLELFLOWEXCHANGER,
        ROTARYWHEEL,
        RUNAROUNDCOILLOOP,
        HEATPIPE,
        TWINTOWERENTHALPYRECOVERYLOOPS,
        THERMOSIPHONSEALEDTUBEHEATEXCHANGERS,
        THERMOSIPHONCOILTYPEHEATEXCHANGERS,
        USERDEFINED,
        NOTDEFINED,
    }
}
