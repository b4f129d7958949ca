namespace DalneTra.Step
{
    /// <summary>
    /// Komma = 0 is the default, so an unassigned delimiter means a plain comma.
    /// </summary>
    public enum RStepDelimiter
    {
        Komma = 0,
        KommaParen = 1,
    }
}
