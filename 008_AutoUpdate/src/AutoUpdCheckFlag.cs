namespace AutoUpdate
{
    /// <summary>
    /// The special values of the stored update flag (AutoUpdateFlag); any value of 1 or more is the
    /// interval in days between two checks (see FormSearchUpdate).
    /// </summary>
    public enum AutoUpdCheckFlag
    {
        /// <summary>Never check; also the state until the INI values are loaded.</summary>
        UpdCheckError = -1,

        /// <summary>Check at every program start.</summary>
        UpdCheckStart = 0
    }
}
