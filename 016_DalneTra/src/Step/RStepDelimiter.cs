namespace DalneTra.Step
{
    /// <summary>
    /// Komma = 0 is the default, so an unassigned delimiter means a plain comma.
    /// </summary>
    public enum RStepDelimiter
    {
        Komma = 0,
        KommaParen = 1,

        // Names used by the header reader: a list item that is not the last ends with a comma,
        // the last one with the closing parenthesis.
        NoLast = Komma,
        Last = KommaParen,
    }
}
