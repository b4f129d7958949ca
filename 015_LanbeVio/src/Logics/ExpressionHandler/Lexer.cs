/*
 * Turns a formula string into Tokens with a character state machine in Lexer.NextToken. Names are
 * classified through a symbol table built once per culture and shared by all lexers of that
 * culture, except "Z", which each lexer maps itself to LineRef or Parameter. Tokens handed back
 * through UngetToken are kept on a stack and returned before any further input is read. SetInput
 * must be called before NextToken, and lexer errors are thrown as ParserException carrying the
 * 1-based start of the current lexeme.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LanbeVio.Logics.ExpressionHandler;

public class Token
{
    /// <summary>
    /// Lexeme text: the name or the digits (with '.' as decimal point), a string's content without
    /// its quotes, comment or whitespace text only in comment mode, and empty for operators.
    /// </summary>
    public string name;

    /// <summary>
    ///     Die Startposition des Lexems im Eingabetext.
    /// </summary>
    public int position;

    /// <summary>
    ///     Art des Lexems.
    /// </summary>
    public TokenType type;

    /// <summary>
    ///     Die Bedeutung der Lexem (z.B. 3.1415 für Pi).
    /// </summary>
    public object value;

    public Token(TokenType tp)
    {
        type = tp;
    }

    /// <summary>
    /// Copies every field, and UngetToken stores such a copy, so later changes to the caller's
    /// token leave the pushed-back one intact; value is shared by reference.
    /// </summary>
    public Token(Token other)
    {
        type = other.type;
        name = other.name;
        value = other.value;
        position = other.position;
    }

    /// <summary>
    /// True if the type equals any argument; false when called with no arguments.
    /// </summary>
    public bool Is(params TokenType[] types)
    {
        foreach (var t in types)
            if (t == type)
                return true;
        return false;
    }

    /// <summary>
    /// Gives the source spelling for the operators and keywords listed here, and the enum name for
    /// every other type.
    /// </summary>
    public static string TypeToString(TokenType tp)
    {
        switch (tp)
        {
            case TokenType.Colon: return ":";
            case TokenType.Semicolon: return ";";
            case TokenType.Plus: return "+";
            case TokenType.Minus: return "-";
            case TokenType.Mult: return "*";
            case TokenType.Div: return "/";
            case TokenType.Power: return "**";
            case TokenType.Equal: return "=";
            case TokenType.Unequal: return "<>";
            case TokenType.Greater: return ">";
            case TokenType.GreaterEqual: return ">=";
            case TokenType.Less: return "<";
            case TokenType.LessEqual: return "<=";
            case TokenType.LeftParen: return "(";
            case TokenType.RightParen: return ")";
            case TokenType.And: return "AND";
            case TokenType.Or: return "OR";
            case TokenType.Not: return "NOT";
            default:
                return tp.ToString();
        }
    }
}

/// <summary>
///     Lexikalische Analyse.
/// </summary>
public class Lexer
{
    /// <summary>
    /// Keyed weakly by CultureInfo, so each culture's table is built once by CreateSymbolTable,
    /// shared by every lexer created under that culture, and does not keep the culture alive.
    /// </summary>
    private static readonly ConditionalWeakTable<CultureInfo, SortedDictionary<string, SymEntry>> SymbolTables =
        new ConditionalWeakTable<CultureInfo, SortedDictionary<string, SymEntry>>();
    private string input;           // Lexikalisch zu analysierende Eingabe.
    private int charpos;            // Nächste zu lesenden Zeichen.
    private int tokenStart;         // Startposition des Lexems in input.
    private bool commentAndWhitespace;      // Kommentare und Leerraum auch als Lexem liefern.
    /// <summary>
    /// Reused for every lexeme; ResetValue clears it at the start of NextToken.
    /// </summary>
    private readonly StringBuilder sb;           // Lexembedeutung.

    private readonly SortedDictionary<string, SymEntry> symTable;
    /// <summary>
    /// This lexer's own entry for "Z", kept outside the shared table, so replacing it affects only
    /// this lexer.
    /// </summary>
    private SymEntry _lineReference;

    /// <summary>
    ///     Zurückgegebene Lexeme.
    /// </summary>
    private readonly Stack<Token> stackToken;
    /// <summary>
    /// When set, GetChar drops every '\n' before the state machine sees it; '\r' is not dropped.
    /// </summary>
    private readonly bool _ignoreNewLine;

    /// <summary>
    ///     Initialisier eine neue Instanz der <see cref="Lexer" /> Klasse.
    /// </summary>
    /// <param name="withLineRef">if set to <c>true</c> [with line reference].</param>
    public Lexer(bool withLineRef, bool ignoreNewline)
    {
        _ignoreNewLine = ignoreNewline;
        commentAndWhitespace = false;
        sb = new StringBuilder();
        stackToken = new Stack<Token>();
        // The table follows the current culture at construction time, and a later culture change
        // does not affect this lexer.
        symTable = SymbolTables.GetValue(CultureInfo.CurrentCulture, CreateSymbolTable);
        _lineReference = new SymEntry(withLineRef ? TokenType.LineRef : TokenType.Parameter, null);
    }

    /// <summary>
    /// Comparison uses the culture with case kept, so keywords must be written exactly as added:
    /// "and" or "if" become Parameter tokens. Adding the same name a second time would throw from
    /// SortedDictionary.Add.
    /// </summary>
    private static SortedDictionary<string, SymEntry> CreateSymbolTable(CultureInfo culture)
    {
        var symbols = new SortedDictionary<string, SymEntry>(StringComparer.Create(culture, false));

        beu("AND", TokenType.And, null, ref symbols);
        beu("OR", TokenType.Or, null, ref symbols);
        beu("NOT", TokenType.Not, null, ref symbols);

        beu("PI", TokenType.Constant, 3.141592654M, ref symbols);
        beu("AG", TokenType.Constant, 0.017453293M, ref symbols);
        beu("AR", TokenType.Constant, 57.29577951M, ref symbols);
        beu("NG", TokenType.Constant, 0.015707963M, ref symbols);
        beu("NR", TokenType.Constant, 63.66197723M, ref symbols);

        beu("SIN", TokenType.Function, AST.ImplementedFunction.SIN, ref symbols);
        beu("COS", TokenType.Function, AST.ImplementedFunction.COS, ref symbols);
        beu("TAN", TokenType.Function, AST.ImplementedFunction.TAN, ref symbols);
        beu("COT", TokenType.Function, AST.ImplementedFunction.COT, ref symbols);
        beu("ARCSIN", TokenType.Function, AST.ImplementedFunction.ARCSIN, ref symbols);
        beu("ARCCOS", TokenType.Function, AST.ImplementedFunction.ARCCOS, ref symbols);
        beu("ARCTAN", TokenType.Function, AST.ImplementedFunction.ARCTAN, ref symbols);
        beu("ARCCOT", TokenType.Function, AST.ImplementedFunction.ARCCOT, ref symbols);
        beu("EXP", TokenType.Function, AST.ImplementedFunction.EXP, ref symbols);
        beu("LG", TokenType.Function, AST.ImplementedFunction.LG, ref symbols);
        beu("LN", TokenType.Function, AST.ImplementedFunction.LN, ref symbols);
        beu("W", TokenType.Function, AST.ImplementedFunction.W, ref symbols);
        beu("ABS", TokenType.Function, AST.ImplementedFunction.ABS, ref symbols);

        beu("If", TokenType.If, null, ref symbols);
        beu("Select", TokenType.Select, null, ref symbols);

        beu("Contains", TokenType.Contains, null, ref symbols);
        beu("Timespan", TokenType.Timespan, null, ref symbols);
        beu("ExistsInList", TokenType.ExistsInList, null, ref symbols);
        beu("Exists", TokenType.Exists, null, ref symbols);

        return symbols;
    }

    private static void beu(string name, TokenType token, [Optional, DefaultParameterValue(null)] object value,
        ref SortedDictionary<string, SymEntry> symbols)
    {
        symbols.Add(name, new SymEntry(token, value));
    }

    /// <summary>
    /// Entry of the symbol table; value is copied into the token only for constants and functions.
    /// </summary>
    private class SymEntry
    {
        public readonly TokenType token;
        public object value;

        public SymEntry(TokenType t, object val)
        {
            token = t;
            value = val;
        }
    }


    public void SetWithLineRef(bool withLineRef)
    {
        // Replaces this lexer's own "Z" entry, so the type reported for "Z" follows the new mode.
        _lineReference = new SymEntry(withLineRef ? TokenType.LineRef : TokenType.Parameter, null);
    }

    /// <summary>
    /// Returns the previous setting so the caller can restore it, as the Handler scans do in
    /// finally.
    /// </summary>
    public bool SetCommentAndWhitespace(bool cw)
    {
        var ret = commentAndWhitespace;
        commentAndWhitespace = cw;
        return ret;
    }

    public bool GetCommentAndWhitespace()
    {
        return commentAndWhitespace;
    }

    /// <summary>
    ///     Setzt den Lexer auf den Anfang der Eingabe zurück.
    /// </summary>
    public void Reset()
    {
        // Also empties the pushback stack, so tokens ungot for an earlier input are never returned
        // for the new one.
        ResetValue();
        charpos = tokenStart = 0;
        stackToken.Clear();
    }

    /// <summary>
    ///     Initialisiert den Lexer auf einer neuen Eingabe.
    /// </summary>
    /// <param name="inp">Die Eingabe.</param>
    public void SetInput(string inp)
    {
        input = inp;
        Reset();
    }

    /// <summary>
    ///     Meldet einen Fehler.
    /// </summary>
    /// <param name="s">Fehlertext</param>
    private void Error(string s)
    {
        // The position is tokenStart + 1, the 1-based position recorded by ResetValue, so the
        // message reads like "Lexer(5): text".
        throw new ParserException("Lexer", tokenStart + 1, s);
    }

    /// <summary>
    ///     Meldet einen ungültigen Buchstaben.
    /// </summary>
    /// <param name="ch">the ch.</param>
    private void InvalidChar(char ch)
    {
        Error($"Ungültiges Zeichen '{ch}'!");
    }

    /// <summary>
    ///     Meldet eine ungültige Zahl.
    /// </summary>
    /// <param name="str">the string</param>
    private void InvalidNumber(string str)
    {
        Error("Ungültige Zahl \"" + str + "\"!");
    }

    /// <summary>
    ///     liefert das nächste Zeichen von der Eingabe.
    /// </summary>
    /// <returns>
    ///     Zeichen
    ///     <c>\0</c> Dateiende.
    /// </returns>
    private char GetChar()
    {
        // Reads at least one character and returns '\0' at the end of input without advancing. The
        // loop also skips embedded NUL characters and, with _ignoreNewLine, every '\n', so
        // "a\n\nb" yields 'a' then 'b'. charpos always ends just after the returned character, so
        // UngetChar can step back by one.
        var ch = '\0';
        while (charpos < input.Length && (ch == 0 || (_ignoreNewLine && ch == '\n')))
        {
            ch = input[charpos];
            charpos += 1;
        }

        return ch;
    }

    /// <summary>
    ///     gibt das letzte gelesene Zeichen wieder frei.
    /// </summary>
    /// <param name="ch">the ch.</param>
    private void UngetChar(char ch)
    {
        // A returned '\0' consumed nothing, because GetChar does not advance at the end, so
        // stepping back would reread the previous character.
        if (ch != '\0') charpos -= 1;
    }

    /// <summary>
    ///     Fügt ein Zeichen an die Bedeutung des Lexems ran.
    /// </summary>
    /// <param name="ch">the ch.</param>
    private void AddChar(char ch)
    {
        sb.Append(ch);
    }

    /// <summary>
    ///     Liefert den Tabelleneintrag eines Namens.
    /// </summary>
    /// <param name="name">the name</param>
    /// <returns>
    ///     Der Wert des Namens, falls gefunden, sonst <see langword="null" />.
    /// </returns>
    private SymEntry SymTable_Find(string name)
    {
        // The "Z" check uses the table's comparer, so it is culture-aware and case-sensitive like
        // the other lookups; unknown names give null.
        if (symTable.Comparer.Compare(name, "Z") == 0)
            return _lineReference;
        SymEntry ret;
        symTable.TryGetValue(name, out ret);
        return ret;
    }

    /// <summary>
    ///     Setze die Bedeutung des Lexems zurück.
    /// </summary>
    private void ResetValue()
    {
        // Marks the lexeme start at the next unread character; called once per NextToken, before
        // the first GetChar.
        tokenStart = charpos;
        sb.Clear();
    }

    /// <summary>
    ///     Erzeuge einen Lexembestandteil und liefere das Lexem wieder.
    /// </summary>
    /// <param name="type">Die Art des Lexems.</param>
    /// <returns>Das Lexem.</returns>
    private Token Accept(TokenType type)
    {
        var lex = new Token(type);
        lex.name = sb.ToString();
        lex.position = tokenStart + 1;
        return lex;
    }

    /// <summary>
    ///     Bestimmt die Art eines Namelexems anhand der der Tabelle und erzeugt ein entsprechendes Lexem.
    /// </summary>
    /// <returns>Das Lexem.</returns>
    private Token AcceptId()
    {
        // Every name starts as a Parameter and is retyped only when the table knows it. "pi" or
        // "Pi" are mapped to PI case-insensitively, while all other keywords stay case-sensitive.
        var lex = Accept(TokenType.Parameter);
        var entry = SymTable_Find(lex.name);
        if (entry == null && string.Equals(lex.name, "PI", StringComparison.OrdinalIgnoreCase))
            entry = SymTable_Find("PI");

        if (entry != null)
        {
            lex.type = entry.token;
            if (entry.token is TokenType.Constant or TokenType.Function)
                lex.value = entry.value;
        }

        return lex;
    }

    /// <summary>
    ///     Erzeugt ein Dezimalzahllexem und liefert das Lexem wieder.
    /// </summary>
    /// <returns>Das Lexem.</returns>
    private Token AcceptDecNumber()
    {
        var lex = Accept(TokenType.DecNumber);
        // The lexeme always uses '.' as decimal point because a ',' was replaced while reading, so
        // invariant parsing fits; a value outside decimal's range makes InvalidNumber throw.
        if (decimal.TryParse(lex.name, NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
            lex.value = value;
        else
            InvalidNumber(lex.name);
        return lex;
    }

    /// <summary>
    ///     Erzeugt ein Ganzzahllexem und liefert das Lexem wieder.
    /// </summary>
    /// <returns>Das Lexem.</returns>
    private Token AcceptIntNumber()
    {
        var lex = Accept(TokenType.IntNumber);
        // Digit runs too large for an int fall back to a decimal and become DecNumber, so
        // "3000000000" gives 3000000000M; beyond decimal's range InvalidNumber throws.
        if (int.TryParse(lex.name, out var value))
        {
            lex.value = value;
        }
        else if (decimal.TryParse(lex.name, NumberStyles.Any, CultureInfo.InvariantCulture, out var valueD))
        {
            lex.type = TokenType.DecNumber;
            lex.value = valueD;
        }
        else
        {
            InvalidNumber(lex.name);
        }

        return lex;
    }

    /// <summary>
    ///     Gibt das Lexem wieder frei.
    /// </summary>
    public void UngetToken(Token t)
    {
        // A Done token is never stored, and reading past the end yields Done again anyway. Because
        // of the stack, several tokens must be ungot last-first.
        if (t.type != TokenType.Done)
            stackToken.Push(new Token(t));
    }

    /// <summary>
    ///     Fordert das nächste Lexem der Eingabe an.
    /// </summary>
    /// <returns>Das nächste Lexem.</returns>
    public Token NextToken()
    {
        // Pushed-back tokens come first, unaffected by any setting changed since they were read.
        if (stackToken.Count > 0) return stackToken.Pop();
        var state = 0;
        ResetValue();
        var ch = ' ';
        while (true)
        {
            // ch0 is the current character; each state either accepts a token, moves to another
            // state, or puts ch0 back so the next token starts with it.
            var ch0 = GetChar();
            switch (state)
            {
                case 0:
                    switch (ch0)
                    {
                        case '\0': return Accept(TokenType.Done);
                        case ':': return Accept(TokenType.Colon);
                        case ';': return Accept(TokenType.Semicolon);
                        case '+': return Accept(TokenType.Plus);
                        case '-': return Accept(TokenType.Minus);
                        case '*':
                            state = 2;
                            break;
                        case '/': return Accept(TokenType.Div);
                        case '=': return Accept(TokenType.Equal);
                        case '<':
                            state = 3;
                            break;
                        case '>':
                            state = 4;
                            break;
                        // A quote starts a comment that runs to the next quote, with no nesting;
                        // its text is kept only in comment mode.
                        case '\'':
                            state = 5;
                            break;
                        // Strings have no escapes: the first '"' after the opening one ends the
                        // string.
                        case '"':
                            state = 6;
                            break;
                        case '_':
                            AddChar(ch0);
                            state = 7;
                            break;
                        case '(': return Accept(TokenType.LeftParen);
                        case ')': return Accept(TokenType.RightParen);
                        // A leading '.' or ',' must be followed by a digit, so ".5" and ",5" both
                        // give 0.5. ch remembers the separator for the error message.
                        case ',':
                        case '.':
                            ch = ch0;
                            state = 8;
                            break;
                        default:
                            // Whitespace text is only collected when it will be returned as a
                            // token.
                            if (char.IsWhiteSpace(ch0))
                            {
                                if (commentAndWhitespace) AddChar(ch0);
                                state = 1;
                            }
                            else if (ch0 is >= 'a' and <= 'z' or >= 'A' and <= 'Z')
                            {
                                // Only ASCII letters start names, as '_' does above; "ä" or "#"
                                // end in InvalidChar.
                                AddChar(ch0);
                                state = 7;
                            }
                            else if (char.IsDigit(ch0))
                            {
                                AddChar(ch0);
                                state = 9;
                            }
                            else
                            {
                                InvalidChar(ch0);
                            }

                            break;
                    }

                    break;
                // Whitespace
                case 1:
                    // A whitespace run ends at the first other character, which is put back;
                    // outside comment mode, lexing restarts in state 0 for the next token.
                    if (!char.IsWhiteSpace(ch0))
                    {
                        UngetChar(ch0);
                        if (commentAndWhitespace) return Accept(TokenType.Whitespace);
                        state = 0;
                    }
                    else
                    {
                        if (commentAndWhitespace) AddChar(ch0);
                    }

                    break;
                // "**" is Power, and a single '*' is Mult.
                case 2:
                    if (ch0 == '*') return Accept(TokenType.Power);
                    UngetChar(ch0);
                    return Accept(TokenType.Mult);
                // "<=" gives LessEqual, "<>" gives Unequal, and otherwise Less, with the character
                // put back.
                case 3:
                    if (ch0 == '=') return Accept(TokenType.LessEqual);
                    if (ch0 == '>') return Accept(TokenType.Unequal);
                    UngetChar(ch0);
                    return Accept(TokenType.Less);
                case 4:
                    if (ch0 == '=') return Accept(TokenType.GreaterEqual);
                    UngetChar(ch0);

                    return Accept(TokenType.Greater);
                case 5:
                    if (ch0 == '\'')
                    {
                        // Outside comment mode the comment is skipped and scanning continues for
                        // the next token.
                        if (commentAndWhitespace) return Accept(TokenType.Comment);
                        state = 0;
                    }
                    else if (ch0 == '\0')
                    {
                        Error("Kommentar nicht geschlossen!");
                    }
                    else
                    {
                        if (commentAndWhitespace) AddChar(ch0);
                    }

                    break;
                case 6:
                    if (ch0 == '"') return Accept(TokenType.String);
                    if (ch0 == '\0')
                        Error("Zeichenkette nicht geschlossen!");
                    else
                        AddChar(ch0);
                    break;
                // Namen Anfang identifier
                case 7:
                    // Names continue with ASCII letters, digits and '_', and the first other
                    // character ends the name: "a1_b+2" gives the name "a1_b", then Plus and 2.
                    if ('A' <= ch0 && ch0 <= 'Z' || 'a' <= ch0 && ch0 <= 'z' || '0' <= ch0 && ch0 <= '9' || ch0 == '_')
                    {
                        AddChar(ch0);
                    }
                    else
                    {
                        UngetChar(ch0);
                        return AcceptId();
                    }

                    break;
                // Zahlen
                case 8:
                    if (char.IsDigit(ch0))
                    {
                        // The separator is stored as '.' whichever one appeared.
                        AddChar('.');
                        AddChar(ch0);
                        state = 10;
                    }
                    else
                    {
                        // Reports the '.' or ',' seen in state 0, not ch0.
                        InvalidChar(ch);
                    }

                    break;
                case 9:
                    if (char.IsDigit(ch0))
                    {
                        AddChar(ch0);
                    }
                    else if (ch0 == '.' || ch0 == ',')
                    {
                        // A comma right after digits joins them into one decimal, so "1,2" is 1.2
                        // and never two numbers. A further ',' or '.' starts a new number, so
                        // "1.2.3" gives 1.2 then 0.3.
                        AddChar('.');
                        state = 10;
                    }
                    else
                    {
                        UngetChar(ch0);
                        return AcceptIntNumber();
                    }

                    break;
                // Fraction digits; the first non-digit ends the number and is put back.
                case 10:
                    if (char.IsDigit(ch0))
                    {
                        AddChar(ch0);
                    }
                    else
                    {
                        UngetChar(ch0);
                        return AcceptDecNumber();
                    }

                    break;
            }
        }
    }
}
