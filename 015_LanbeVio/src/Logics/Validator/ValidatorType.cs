namespace LanbeVio.Logics.Validator
{
    /// <summary>
    /// KeineValidierung is 0, so the default value skips validation.
    /// </summary>
    public enum ValidatorType
    {
        KeineValidierung,
        A2063,
        B2063,
        GaebXml32
    }
}
