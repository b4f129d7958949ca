/*
 * Whether something is optional or required; Optional is implicitly 0, so it is the default.
 */
namespace DalneTra.Step
{
    public enum RStepOccurrence
    {
        Optional,
        Required
    }
}
