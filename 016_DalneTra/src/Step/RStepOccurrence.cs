/*
 * Marks whether a STEP attribute must be present. Optional is 0, the default, and Mandatory is
 * another name for Required.
 */
namespace DalneTra.Step
{
    public enum RStepOccurrence
    {
        Optional = 0,
        Required = 1,
        Mandatory = Required,
    }
}
