/*
 * Holds a separator array with the same nine characters as Handler.Separators.
 */
namespace LanbeVio.Logics.ExpressionHandler;

internal static class HandlerHelpers
{
    public static char[] Seperators = { '\r', '\n', '(', ')', '*', '/', '+', '-', '=' };
}
