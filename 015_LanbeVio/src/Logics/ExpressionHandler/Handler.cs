/*
 * Evaluates, checks and scans formula strings, with one Lexer per Handler that is shared by its
 * Parser and by the token scans in ListParameter and ReplaceParameter. Evaluate installs the
 * handler's parameter evaluator as AST.ParamEvaluator for the call and then restores the previous
 * one. The two scans switch the lexer to deliver comment and whitespace tokens and restore the old
 * setting afterwards. Each public operation clears the error text first and keeps the message of a
 * caught ParserException for GetLastError.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.Logics.ExpressionHandler;

public class Handler
{
    private readonly Lexer _lexer;
    private readonly Parser _parser;
    private string _strError;
    private readonly IParameterEvaluator _paramEvaluator;

    /// <summary>
    ///     Berechnet einen Ansatz.
    /// </summary>
    /// <param name="ansatz">Der zu berechnender Ansatz</param>
    public static decimal CalculateAnsatz(string ansatz)
    {
        // OnlyGlobals reports no parameters and no line references; any parse error, or any result
        // other than a decimal, gives 0.
        var expr = new Handler(new OnlyGlobals(), false);
        if (expr.Evaluate(ansatz, out var value) && value is decimal)
            return (decimal)value;
        return 0;
    }

    /// <summary>
    ///     Initialisiert eine neue Instanz der Handler-Klasse.
    /// </summary>
    /// <param name="eval">Der Evaluator für Parameter und Zeilenreferenzen.</param>
    /// <param name="withLineRef">if set to <c>true</c> Zeilenreferenzen werden erkannt.</param>
    public Handler(IParameterEvaluator eval, bool withLineRef)
    {
        _paramEvaluator = eval;
        // ListParameter and ReplaceParameter call SetInput on this same instance, so whatever the
        // parser read before is discarded.
        _lexer = new Lexer(withLineRef, eval.IgnoreNewLine);
        _parser = new Parser(_lexer);
    }

    /// <summary>
    ///     Gibt einen Fehlertext zu einem <see cref="Handler.Evaluate" />, <see cref="Handler.ListParameter" />,
    ///     <see cref="Handler.ReplaceParameter" />
    ///     - Funktionsaufruf falls einer auftrat.
    /// </summary>
    /// <returns>Fehlertext</returns>
    public string GetLastError()
    {
        return _strError;
    }


    /// <summary>
    ///     Separators zur Zerlegung eines Basisnamens im Expression Evaluator oder einer Formel.
    /// </summary>

    public static readonly char[] Separators = { '\r', '\n', '(', ')', '*', '/', '+', '-', '=' };

    /// <summary>
    ///     Prüft ob ein Ausdruck syntaktisch korrekt ist.
    /// </summary>
    /// <param name="expression">Der Ausdruck.</param>
    ///     <c>true</c> wenn der Ausdruck syntaktisch korrekt ist; an sonsten <c>false</c>
    public bool Verify(string expression)
    {
        // Unlike Evaluate, the text is parsed as given, without stripping a trailing '=' or
        // setting AST.ParamEvaluator.
        _strError = null;
        try
        {
            _parser.Parse(expression, out _);
            return true;
        }
        catch (ParserException E)
        {
            _strError = E.Message;
        }

        return false;
    }

    /// <summary>
    ///     Wertet einen Ausdruck aus.
    /// </summary>
    /// <param name="expression">Der Ausdruck.</param>
    /// <param name="value">Der Wert des Ausdrucks.</param>
    /// <returns>
    ///     <c>true</c> wenn der Ausdruck korrekt evaluiert wurde; an sonsten<c>false</c>
    /// </returns>
    public bool Evaluate(string expression, out object value)
    {
        expression = RemoveTrailingCharactersEqual(expression);
        var ok = true;
        _strError = null;
        value = null;
        // Restored in finally even if evaluation throws something other than ParserException,
        // which is not caught here.
        var oldEval = AST.ParamEvaluator;
        AST.ParamEvaluator = _paramEvaluator;
        try
        {
            _parser.Parse(expression, out var rootNode);
            if (rootNode != null) value = rootNode.Evaluate();
        }
        catch (ParserException E)
        {
            _strError = E.Message;
            ok = false;
        }
        finally
        {
            AST.ParamEvaluator = oldEval;
        }

        return ok;
    }

    /// <summary>
    ///     Entfernt am Ende des Ausdrucks Leerraum und ein abschließendes "=", z.B. xx*2= ==> xx*2
    /// </summary>
    private static string RemoveTrailingCharactersEqual(string expression)
    {
        // Skips trailing tabs, spaces, CR and LF, and the first other character found decides: '='
        // cuts just before it, anything else cuts just after it. "a+b = \n" gives "a+b ", "a=="
        // gives "a=", and all-whitespace text is returned unchanged.
        for (var i = expression.Length - 1; i >= 0; i--)
            switch (expression[i])
            {
                case '\t':
                case '\n':
                case '\r':
                case ' ':
                    continue;
                case '=':
                    return expression.Substring(0, i);
                default:
                    if (i + 1 < expression.Length)
                        return expression.Substring(0, i + 1);
                    return expression;
            }

        return expression;
    }


    /// <summary>
    /// Creates the list on first use, so it stays null when no parameter occurs; List.Contains
    /// compares case-sensitively, so "A" and "a" are both kept.
    /// </summary>
    private static void AddParam(string name, ref List<string> listParam)
    {
        var append = true;
        if (listParam == null)
            listParam = new List<string>();
        else
            append = !listParam.Contains(name);
        if (append)
            listParam.Add(name);
    }

    private static void AddLineRef(int lineRef, ref List<int> listLineRef)
    {
        var append = true;
        if (listLineRef == null)
            listLineRef = new List<int>();
        else
            append = !listLineRef.Contains(lineRef);
        if (append)
            listLineRef.Add(lineRef);
    }

    /// <summary>
    /// Tries to read exactly '(' IntNumber ')' after the LineRef token. The token is first turned
    /// into a Parameter "Z", so on a mismatch the pushed-back tokens make ListParameter record "Z"
    /// as a parameter. "Z(12)" adds 12, while "Z (12)" fails at the Whitespace token and "Z(1.5)"
    /// fails at the DecNumber.
    /// </summary>
    private void DoLineRef(Token lookahead, ref List<int> listLineRef)
    {
        var i = 0;
        var gottok = new Token[4];
        gottok[i++] = lookahead;
        gottok[0].type = TokenType.Parameter;
        gottok[0].name = "Z";
        gottok[i++] = lookahead = _lexer.NextToken();
        if (lookahead.Is(TokenType.LeftParen))
        {
            gottok[i++] = lookahead = _lexer.NextToken();
            if (lookahead.Is(TokenType.IntNumber))
            {
                gottok[i++] = lookahead = _lexer.NextToken();
                if (lookahead.Is(TokenType.RightParen))
                {
                    AddLineRef((int)gottok[i - 2].value, ref listLineRef);
                    return;
                }
            }
        }

        // Pushed back newest first, since the lexer's pushback is a stack, so they come out again
        // in their original order.
        for (var k = i - 1; k >= 0; k--)
            _lexer.UngetToken(gottok[k]);
    }

    /// <summary>
    /// Only tokenizes, so it fails only on lexer errors. The lists stay null when nothing is found
    /// and keep partial results on failure. Names inside strings or comments are not listed,
    /// because those form single tokens.
    /// </summary>
    public bool ListParameter(string expression, out List<string> listParam, out List<int> listLineRef)
    {
        _strError = null;
        listParam = null;
        listLineRef = null;
        var ok = false;
        var oldCommentAndWhitesSpace = _lexer.SetCommentAndWhitespace(true);
        _lexer.SetInput(expression);
        try
        {
            Token lookahead;
            while (!(lookahead = _lexer.NextToken()).Is(TokenType.Done))
                if (lookahead.Is(TokenType.Parameter))
                    AddParam(lookahead.name, ref listParam);
                else if (lookahead.Is(TokenType.LineRef)) DoLineRef(lookahead, ref listLineRef);
            ok = true;
        }
        catch (ParserException E)
        {
            _strError = E.Message;
        }
        finally
        {
            _lexer.SetCommentAndWhitespace(oldCommentAndWhitesSpace);
        }

        return ok;
    }

    public bool ReplaceParameter(string expression, MbType type, out string output, IReplaceParameter replacer)
    {
        _strError = null;
        output = null;
        var ok = false;
        var oldCommentAndWhitesSpace = _lexer.SetCommentAndWhitespace(true);
        _lexer.SetInput(expression);
        try
        {
            output = new ParameterReplacer(_lexer, type, replacer).Replace();
            ok = true;
        }
        catch (ParserException E)
        {
            _strError = E.Message;
        }
        finally
        {
            _lexer.SetCommentAndWhitespace(oldCommentAndWhitesSpace);
        }

        return ok;
    }
}

/// <summary>
/// Knows no parameters: existence checks fail, every value is the empty string and no line
/// reference resolves.
/// </summary>
public class OnlyGlobals : IParameterEvaluator
{
    public bool Exists(string parameter)
    {
        return false;
    }

    public bool ExistsInList(string parameter)
    {
        return false;
    }

    public object ParameterValue(string parameter)
    {
        return "";
    }

    public bool LineReference(int lineNr, out decimal value)
    {
        value = 0;
        return false;
    }


    public bool IgnoreNewLine { get; set; }
}
