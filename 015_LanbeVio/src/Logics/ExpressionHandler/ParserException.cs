using System;

namespace LanbeVio.Logics.ExpressionHandler;

/// <summary>
///     Fehler bei der lexikalischen oder syntaktischen Analyse.
/// </summary>
public class ParserException : Exception
{
    /// <summary>
    /// Message format is "origin(position): message", with a 1-based position.
    /// </summary>
    public ParserException(string origin, int position, string message)
        : base($"{origin}({position}): {message}")
    {
    }
}
