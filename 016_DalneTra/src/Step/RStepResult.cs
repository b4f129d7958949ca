namespace DalneTra.Step
{
    /// <summary>
    /// What the reader found at an attribute that may be a reference or a named type: nothing ($, *
    /// or an empty attribute), an instance id (#n) or a type name.
    /// </summary>
    public enum RStepResult
    {
        None = 0,
        IsId = 1,
        IsTypeName = 2,
    }
}
