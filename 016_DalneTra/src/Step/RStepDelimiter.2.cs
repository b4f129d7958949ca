/*
 * Two delimiter choices with implicit values, Komma 0 and KommaParen 1, so Komma is the default.
 */
namespace DalneTra.Step
{
    public enum RStepDelimiter
    {
        Komma,
        KommaParen
    }
}
