/*
 * Tokenizes a STEP physical file (ISO 10303-21), read through a StreamReader one line at a time,
 * with one cursor (line counter, column and current line text) that every reading method shares. A
 * caller opens the stream and checks the ISO keyword. It then finds the DATA section and loops:
 * ReadInstanceInfo yields each #id and entity name, ReadEntityBegin consumes the opening
 * parenthesis and resets per-instance state, the ReadNext* and ReadList* methods pull attributes
 * in order, and ReadEntityEnd consumes ");". The flags foundEndOfEntity and foundSemicolon carry
 * across these calls, so once an instance is skipped or ended, later attribute reads return at
 * once. Recoverable problems are logged through AddError, while RaiseError logs and then throws
 * InvalidStepFileException, and string literals are decoded from STEP escapes into .NET strings.
 */
using System;
using System.IO;
using System.Text;

namespace DalneTra.Step;

public class IfcStepReader
{
    /// <summary>
    /// A comment longer than this many characters is cut off, and the rest of the current instance
    /// is skipped and reported.
    /// </summary>
    private const int MAX_COMMENT_LENGTH = 1024;
    /// <summary>
    /// Caps how much skipped input is echoed into an error message. Once this length is reached,
    /// "..." is appended and further text is ignored.
    /// </summary>
    private const int MAX_FAULTY_INPUT = 512;
    private const char STRING_DELIM = '\'';

    /// <summary>
    /// Count of lines read so far. It is 0 before the first line, and then AddError leaves out the
    /// line prefix.
    /// </summary>
    private int zeile;
    /// <summary>
    /// Index of the next unread character in sline. A value equal to sline.Length means the line is
    /// used up and the next peek or read loads a new line.
    /// </summary>
    private int spalte;
    /// <summary>
    /// Current line without its terminator. It starts empty, so the first peek triggers the first
    /// ReadLine.
    /// </summary>
    private string sline;
    private StreamReader? sreader;

    /// <summary>
    /// May be null. Errors are then dropped and no cancellation is checked.
    /// </summary>
    private readonly ErrorDescriptor? errdesc;
    /// <summary>
    /// When true, an absent value ($, * or empty) for an attribute whose occurrence is not Optional
    /// logs a MandatoryAttribute warning.
    /// </summary>
    private readonly bool testRequired;

    // nur zur Fehlerausgabe (im Falle Exception)
    protected string progressinfo;
    /// <summary>
    /// Set by the caller and compared by exact, case-sensitive string equality in the IsIfcSchema*
    /// checks.
    /// </summary>
    protected string ifcschema;

    /// <summary>
    /// Context of the instance being read, used only in error messages. nraktattrib is the 1-based
    /// number of the current attribute once the first ReadNext* call increments it.
    /// </summary>
    private long aktfileid;
    private string aktentityname;
    private int nraktattrib;

    /// <summary>
    /// True when the instance's terminating ';' has already been consumed by skipping, so
    /// ReadEntityEnd returns without reading.
    /// </summary>
    protected bool foundSemicolon;
    /// <summary>
    /// True once no more attributes remain in the current instance. Every attribute reader then
    /// returns at once without consuming input.
    /// </summary>
    protected bool foundEndOfEntity;

    public int nesting;
    /// <summary>
    /// Call counter that lets CheckCancellation query errdesc only every 1024th character.
    /// </summary>
    private int _cancelCheckCount;

    public IfcStepReader(ErrorDescriptor? errdesc, bool testRequired)
    {
        this.sline = string.Empty;
        this.errdesc = errdesc;
        this.testRequired = testRequired;
        this.progressinfo = string.Empty;
        this.ifcschema = string.Empty;
    }

    /// <summary>
    /// Opens the file for reading with FileShare.Read. On any exception it logs a Fatal FileOpen
    /// error and returns false instead of throwing.
    /// </summary>
    public bool OpenStream(string path)
    {
        try
        {
            var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            sreader = new StreamReader(fs);
            return true;
        }
        catch (Exception ex)
        {
            // Only the low 16 bits of HResult are reported, e.g. 0x80070002 becomes 2.
            AddError(ErrorDescriptor.Severity.Fatal, RStepErrNr.FileOpen, path, ex.HResult & 0xFFFF, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Closing the StreamReader also closes the FileStream it wraps.
    /// </summary>
    public void CloseStream()
    {
        if (sreader != null)
        {
            sreader.Close();
        }
    }

    public void SetProgressInfo(string info)
    {
        this.progressinfo = info;
    }

    /// <summary>
    /// Expects the first token to be exactly "ISO-10303-21", then a ';'. GetKeyword stops before
    /// the ';', so ReadSemicolon can consume it. A mismatch is fatal and RaiseError throws.
    /// </summary>
    public void ReadKeyIso()
    {
        ReadTokenSeparator();
        string line = GetKeyword();
        if (line != "ISO-10303-21")
        {
            RaiseError(ErrorDescriptor.Severity.Fatal, RStepErrNr.KeyISO, line);
        }
        ReadSemicolon();
    }

    public void SetIfcSchema(string schema)
    {
        ifcschema = schema;
    }

    public bool IsIfcSchema4x3_2()
    {
        return ifcschema == "IFC4X3_ADD2";
    }

    public bool IsIfcSchema4()
    {
        return ifcschema == "IFC4";
    }

    public void IncrementAktAttrib()
    {
        nraktattrib++;
    }

    public void ResetProgressInfo()
    {
        progressinfo = string.Empty;
    }

    /// <summary>
    /// Performs the same steps as ReadKeyIso: keyword check, then semicolon.
    /// </summary>
    public void ReadKeyISO()
    {
        ReadTokenSeparator();
        string line = GetKeyword();
        if (line != "ISO-10303-21")
        {
            RaiseError(ErrorDescriptor.Severity.Fatal, RStepErrNr.KeyISO, line);
        }
        ReadSemicolon();
    }

    /// <summary>
    /// Scans character by character for "DATA", optional whitespace and ';'. String literals and
    /// comments are consumed whole, so a DATA inside them never matches. At end of input
    /// GetNextLine raises a fatal Eof error.
    /// </summary>
    public bool FindDataSection()
    {
        SetProgressInfo("DATA section");
        char nextchar;
        while ((nextchar = PeekNextChar()) >= 0)
        {
            switch (nextchar)
            {
                case STRING_DELIM:
                    GetLiteralStr();
                    break;
                case '/':
                    ReadComment();
                    break;
                default:
                {
                    // A partial match consumes the characters it matched. For "DAY", D and A are
                    // consumed and the next loop pass starts at Y.
                    if (nextchar == 'D')
                    {
                        IgnoreNextChar();
                        nextchar = PeekNextChar();
                        if (nextchar == 'A')
                        {
                            IgnoreNextChar();
                            nextchar = PeekNextChar();
                            if (nextchar == 'T')
                            {
                                IgnoreNextChar();
                                nextchar = PeekNextChar();
                                if (nextchar == 'A')
                                {
                                    IgnoreNextChar();
                                    SkipWhitespace();
                                    nextchar = PeekNextChar();
                                    if (nextchar == ';')
                                    {
                                        IgnoreNextChar();
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        IgnoreNextChar();
                    }

                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false once ENDSEC; is consumed. Otherwise it returns true with fileId and
    /// entityName. When '=' is missing or a complex entity is found, the rest of the instance
    /// through ';' is skipped and true is returned with an empty entityName. The caller must then
    /// not call ReadEntityBegin for it.
    /// </summary>
    public bool ReadInstanceInfo(ref long fileId, ref string entityName)
    {
        fileId = -1;
        entityName = string.Empty;
        // FoundEndSecKywd consumes whatever prefix of ENDSEC it matches, even when the match
        // fails.
        if (FoundEndSecKywd())
        {
            return false;
        }

        ReadTokenSeparator();

        char c = PeekNextChar();
        if (c != '#') // '#' erwartet
        {
            // Missing '#': skips and collects text up to the next '#', which stays unread, so the
            // IgnoreNextChar below consumes it.
            FindStartOfInstance(out string sbuf);
            AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.StartOfInstance, sbuf);
        }

        IgnoreNextChar();
        ReadTokenSeparator();

        // Reads digits only. With no digits the id is 0, because long.TryParse sets its result to
        // 0 on failure.
        fileId = ReadIfcFileId(); // eingelesenes Schlüsselwort muß vom Letztem gelesenem Zeichen gefolgt sein

        ReadTokenSeparator();

        c = PeekNextChar();
        if (c != '=') // '=' erwartet
        {
            string sbuf = SkipInstance();
            AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceEqualSign, fileId, sbuf);
            return true;
        }

        IgnoreNextChar();
        ReadTokenSeparator();
        c = PeekNextChar();
        // A '(' right after '=' is the complex-entity form "#5=(A()B());", which is rejected here.
        if (c == '(') // '('
        {
            // IAI_IFC:   Complex Entity => not allowed!
            string sbuf = SkipInstance();
            AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceComplexEntity, fileId, sbuf);
            return true;
        }

        // Standard Entity ?
        bool luserdef = false;
        // A user-defined "!NAME" is reported, but its name is still returned so the caller can
        // decide what to do.
        if (c == '!')
        {
            // Userdefined Entity ?
            luserdef = true;
            IgnoreNextChar();
            ReadTokenSeparator();
        }

        // Reads letters, digits and '_' only, e.g. "IFCWALL(" gives "IFCWALL" with the '(' left
        // for ReadEntityBegin.
        entityName = GetStandardKeyword();

        if (luserdef) // '!'
        {
            AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceUserDefined, fileId, entityName);
        }

        return true;
    }

    /// <summary>
    /// Matches "ENDSEC", optional whitespace, then ';'. Matched characters are consumed even when a
    /// later character differs.
    /// </summary>
    private bool FoundEndSecKywd()
    {
        ReadTokenSeparator();
        if (PeekNextChar() == 'E')
        {
            IgnoreNextChar();
            if (PeekNextChar() == 'N')
            {
                IgnoreNextChar();
                if (PeekNextChar() == 'D')
                {
                    IgnoreNextChar();
                    if (PeekNextChar() == 'S')
                    {
                        IgnoreNextChar();
                        if (PeekNextChar() == 'E')
                        {
                            IgnoreNextChar();
                            if (PeekNextChar() == 'C')
                            {
                                IgnoreNextChar();
                                SkipWhitespace();
                                if (PeekNextChar() == ';')
                                {
                                    IgnoreNextChar();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Appends only while the buffer is below MAX_FAULTY_INPUT. Reaching the limit adds "...",
    /// which pushes the length past it, so every later call is ignored.
    /// </summary>
    private static void SbAppend(ref StringBuilder sb, char c)
    {
        if (sb.Length < MAX_FAULTY_INPUT)
        {
            sb.Append(c);
            if (sb.Length >= MAX_FAULTY_INPUT) { sb.Append("..."); }
        }
    }

    /// <summary>
    /// A whole string can overshoot the limit before "..." is added, e.g. length 500 plus a
    /// 20-character literal gives 520, then 523.
    /// </summary>
    private static void SbAppend(ref StringBuilder sb, string s)
    {
        if (sb.Length < MAX_FAULTY_INPUT)
        {
            sb.Append(s);
            if (sb.Length >= MAX_FAULTY_INPUT) { sb.Append("..."); }
        }
    }

    /// <summary>
    /// Collects the skipped text (literals without quotes, comments dropped) for the error message
    /// and stops before '#' without consuming it. With no further '#', reading ends in the Eof
    /// error from GetNextLine.
    /// </summary>
    private void FindStartOfInstance(out string sbuf)
    {
        StringBuilder sb = new StringBuilder();
        bool found = false;
        while (!found)
        {
            char c = PeekNextChar();
            switch (c)
            {
                case '#':
                    found = true;
                    break;
                case STRING_DELIM:
                {
                    string s = GetLiteralStr();
                    SbAppend(ref sb, s);
                    break;
                }
                case '/':
                    ReadComment();
                    break;
                default:
                    IgnoreNextChar();
                    SbAppend(ref sb, c);
                    break;
            }
        }

        sbuf = sb.ToString();
    }

    /// <summary>
    /// The mask 0x3FF makes the check fire when the counter reaches 1024, 2048 and so on. This
    /// keeps per-character cost low while still allowing cancellation mid-line.
    /// </summary>
    private void CheckCancellation()
    {
        if ((++_cancelCheckCount & 0x3FF) == 0)
        {
            errdesc?.ThrowIfCancellationRequested();
        }
    }

    /// <summary>
    /// Loads lines until one has unread characters, so empty lines are skipped and each line read
    /// increments zeile. At end of file RaiseError throws, so the loop never goes on with a null
    /// line.
    /// </summary>
    protected void GetNextLine()
    {
        while (spalte == sline!.Length)
        {
            // Checks for cancellation once per line, in addition to the throttled per-character
            // check.
            errdesc?.ThrowIfCancellationRequested();
            sline = sreader!.ReadLine()!;
            if (sline == null)
            {
                RaiseError(ErrorDescriptor.Severity.Fatal, RStepErrNr.Eof, zeile);
            }

            zeile++;
            spalte = 0;
        }
    }

    /// <summary>
    /// Returns the character at the cursor without advancing, loading new lines as needed. Line
    /// breaks are never returned, so text on consecutive lines reads as if joined.
    /// </summary>
    protected char PeekNextChar()
    {
        CheckCancellation();
        char c = '\0';
        if (spalte >= sline!.Length)
        {
            GetNextLine();
        }

        if (spalte < sline.Length)
        {
            c = sline[spalte];
        }

        return c;
    }

    /// <summary>
    /// Same as PeekNextChar, but moves the cursor past the returned character.
    /// </summary>
    protected char GetNextChar()
    {
        CheckCancellation();
        char c = '\0';
        if (spalte >= sline!.Length)
        {
            GetNextLine();
        }

        if (spalte < sline.Length)
        {
            c = sline[spalte++];
        }

        return c;
    }

    /// <summary>
    /// Advances past one character without returning it, loading a new line first if the current
    /// one is used up.
    /// </summary>
    protected void IgnoreNextChar()
    {
        CheckCancellation();
        if (spalte >= sline!.Length)
        {
            GetNextLine();
        }

        if (spalte < sline.Length)
        {
            spalte++;
        }
    }

    /// <summary>
    /// Because line ends are invisible, whitespace runs can span lines. Any character for which
    /// char.IsWhiteSpace is true, such as a tab, is skipped.
    /// </summary>
    protected void SkipWhitespace()
    {
        bool done = false;
        while (!done)
        {
            if (char.IsWhiteSpace(PeekNextChar()))
            {
                IgnoreNextChar();
            }
            else
            {
                done = true;
            }
        }
    }

    /// <summary>
    /// A missing ';' only logs a warning. The unexpected character is left unread.
    /// </summary>
    public void ReadSemicolon()
    {
        SkipWhitespace();
        char c = PeekNextChar();
        if (c == ';')
        {
            IgnoreNextChar();
        }
        else
        {
            AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SemicolonExpected, c);
        }
    }

    /// <summary>
    /// Reads straight from sline, so the digits must be on one line. It stops at the first
    /// non-digit, e.g. "12=" gives 12. Empty or overflowing digit runs give 0.
    /// </summary>
    protected long ReadIfcFileId()
    {
        if (spalte >= sline!.Length)
        {
            GetNextLine();
        }

        var sb = new StringBuilder();
        while (spalte < sline.Length && char.IsDigit(sline[spalte]))
        {
            sb.Append(sline[spalte]);
            spalte++;
        }

        long fileId;
        long.TryParse(sb.ToString(), out fileId);
        return fileId;
    }

    public void ReadTokenSeparator(ref string comments)
    {
        char c = PeekNextChar();
        while (c > 0)
        {
            SkipWhitespace();
            c = PeekNextChar();
            switch (c)
            {
                case '/':
                {
                    string comment = ReadComment();
                    if (comments != null)
                    {
                        comments += "/*";
                        comments += comment;
                        comments += "*/\n";
                    }

                    break;
                }
                case '\\':
                    // ReadPcd always consumes at least the backslash, so this loop keeps
                    // advancing.
                    ReadPcd();
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Passing null makes the overload discard comment text.
    /// </summary>
    public void ReadTokenSeparator()
    {
        string? comments = null;
        ReadTokenSeparator(ref comments!);
    }

    private string ReadComment()
    {
        var sb = new StringBuilder();
        bool commentClosed;
        char c = PeekNextChar();
        if (c == '/')
        {
            IgnoreNextChar();
            c = PeekNextChar();
            if (c == '*')
            {
                IgnoreNextChar();
                SkipWhitespace();
                commentClosed = false;
                // The loop stops at 1025 characters at most, which is the overlong case tested
                // below.
                while (!commentClosed && sb.Length <= MAX_COMMENT_LENGTH)
                {
                    c = GetNextChar();
                    if (c == '*')
                    {
                        c = PeekNextChar();
                        if (c == '/')
                        {
                            IgnoreNextChar();
                            commentClosed = true;
                        }
                        else
                        {
                            sb.Append('*');
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }

                if (sb.Length > MAX_COMMENT_LENGTH)
                {
                    // An overlong comment costs the rest of its instance: everything through the
                    // next ';' is skipped and both end flags are set.
                    string s = SkipInstance();
                    AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.MaxCommentLength, MAX_COMMENT_LENGTH,
                        sb.ToString(), s);
                }
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Consumes a valid \F\ or \N\ and returns true. Otherwise it warns with the characters seen,
    /// having consumed only the backslash and, for F or N, that letter. For "\X", only '\' is
    /// consumed and X stays unread.
    /// </summary>
    private bool ReadPcd()
    {
        var sb = new StringBuilder();
        bool validDirective = false;
        char c = GetNextChar();
        sb.Append(c);
        if (c == '\\')
        {
            c = PeekNextChar();
            sb.Append(c);
            if (c == 'F' || c == 'N')
            {
                IgnoreNextChar();
                c = PeekNextChar();
                if (c == '\\')
                {
                    IgnoreNextChar();
                    validDirective = true;
                }
                else
                {
                    sb.Append(c);
                }
            }
        }

        if (!validDirective)
        {
            AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.PrintControlDirective, sb.ToString());
        }

        return validDirective;
    }

    /// <summary>
    /// Accepts uppercase letters, digits, '_', '-' and a leading '!'. It stops without consuming at
    /// whitespace, ';', '(', '/' or '\'. Any other character (a lowercase letter, for example) is
    /// reported and left unread, and the text gathered so far is returned.
    /// </summary>
    public string GetKeyword()
    {
        int i = 1;
        var sb = new StringBuilder();
        bool found = false;
        while (!found)
        {
            char c = PeekNextChar();
            if (char.IsWhiteSpace(c) || c == ';' || c == '(' || c == '/' || c == '\\')
            {
                found = true;
            }
            else if (char.IsUpper(c) || char.IsDigit(c) || c == '_' || c == '-' || (c == '!' && i == 1))
            {
                sb.Append(c);
                i++;
                IgnoreNextChar();
                c = PeekNextChar();
            }
            else
            {
                string s = sb.ToString() + c;
                AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InvalidCharacterInKeyword, c, s);
                found = true;
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Consumes input through the next ';' outside string literals and returns the skipped text
    /// without the ';' and without literal quotes. It sets both end flags, so the attribute readers
    /// and ReadEntityEnd stop. A '\0' also ends the scan, but without setting the flags.
    /// </summary>
    public string SkipInstance()
    {
        var sb = new StringBuilder();
        bool instanceEnded = false;
        while (!instanceEnded)
        {
            char c = PeekNextChar();
            if (c <= 0)
            {
                break;
            }

            // Consuming the literal whole keeps a ';' inside quotes from ending the instance.
            if (c == STRING_DELIM)
            {
                string s = GetLiteralStr();
                sb.Append(s);
            }
            else
            {
                if (c == ';')
                {
                    c = GetNextChar();
                    foundEndOfEntity = true;
                    foundSemicolon = true;
                    instanceEnded = true;
                }
                else
                {
                    c = GetNextChar();
                    sb.Append(c);
                }
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Reads a quoted literal, quotes included while scanning. insideLiteral flips on every quote,
    /// so a doubled '' leaves insideLiteral true and stays inside the string. The literal ends at
    /// the first non-quote character seen while insideLiteral is false. The outer quotes are then
    /// stripped, but inner doubled quotes are kept for DecodeStepString. A quote right after "\S\"
    /// is data and does not flip insideLiteral.
    /// </summary>
    private string GetLiteralStr()
    {
        var sb = new StringBuilder();
        if (PeekNextChar() == STRING_DELIM) // '
        {
            sb.Append(GetNextChar());
            bool insideLiteral = true;     // dort wo der string beginnt? (wegen STRING_DELIMs im string selbst)
            char c;
            while ((c = PeekNextChar()) > 0)
            {
                if (c == STRING_DELIM)
                {
                    if (!sb.ToString().EndsWith("\\S\\"))
                    {
                        // Trace for 'it''s' followed by a space: the quotes flip the flag to
                        // false, true and false again, and the space then ends the literal with sb
                        // = 'it''s'. Stripping the outer quotes gives it''s.
                        insideLiteral = !insideLiteral;     // damit kann man die (fehlerhaften) ''-Fälle (leerer string) abfangen
                    }
                }
                else if (!insideLiteral)
                {
                    if (sb.Length <= 1)
                    {
                        return sb.ToString();
                    }

                    sb.Remove(sb.Length - 1, 1);
                    sb.Remove(0, 1);
                    return sb.ToString();
                }

                sb.Append(GetNextChar());
            }
        }

        // If the cursor is not on a quote, nothing is consumed and "" is returned.
        return sb.ToString();
    }

    /// <summary>
    /// Must follow ReadInstanceInfo and precede any attribute read, because it resets the
    /// per-instance flags and the attribute counter. A missing '(' is only a warning, and reading
    /// goes on.
    /// </summary>
    public void ReadEntityBegin(long id, string name)
    {
        aktfileid = id;
        aktentityname = name;
        nraktattrib = 0;
        foundEndOfEntity = false;
        foundSemicolon = false;

        nesting = 0; // nicht getestet

        SkipWhitespace();
        if (PeekNextChar() == '(')
        {
            IgnoreNextChar();
            ReadTokenSeparator();
        }
        else
        {
            AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.OpenInstance, aktentityname);
        }
    }

    /// <summary>
    /// Skips the rest of the instance and marks it ended, so later attribute reads return at once.
    /// </summary>
    private void AddOpenListError()
    {
        string s = SkipInstance();
        AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.OpenList, aktentityname, nraktattrib, s);
        foundEndOfEntity = true;
        foundSemicolon = true;
    }

    /// <summary>
    /// Expects ')', optional whitespace and ';', or a bare ';'. Any other character is reported and
    /// left unread. Every branch sets done, so the loop runs at most once.
    /// </summary>
    public void ReadEntityEnd()
    {
        if (foundSemicolon)
        {
            return;
        }

        bool done = false;
        char c;
        while ((c = PeekNextChar()) > 0 && !done)
        {
            if (c == ')')
            {
                IgnoreNextChar();
                SkipWhitespace();
                c = PeekNextChar();
                if (c == ';')
                {
                    IgnoreNextChar();
                }
                else
                {
                    AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SemicolonExpected, c);
                }

                done = true;
            }
            else if (c == ';')
            {
                IgnoreNextChar();
                done = true;
            }
            else
            {
                AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.EndOfInstance, c);
                done = true;
            }
        }
    }

    /// <summary>
    /// Returns true after consuming '(' (the list has elements). For $ or *, the absent list and
    /// its following delimiter are consumed and false is returned. Any other character skips the
    /// whole instance.
    /// </summary>
    private bool ReadListBegin(RStepOccurrence occur, RStepDelimiter delim, ref bool bfoundend)
    {
        char c = '\0';
        ReadTokenSeparator();
        c = PeekNextChar();
        if (c == '(')
        {
            IgnoreNextChar();
            ReadTokenSeparator();
            return true;
        }

        if (c == '$' || c == '*')
        {
            IgnoreNextChar();
            if (testRequired && occur != RStepOccurrence.Optional)
            {
                AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname,
                    nraktattrib);
            }

            bfoundend = ReadEnityDelimiter(delim, "LIST");
            return false;
        }

        AddOpenListError();
        bfoundend = true;
        return false;
    }

    /// <summary>
    /// Counts the list as the next attribute before reading it. Once the entity has ended, it
    /// returns false and consumes nothing.
    /// </summary>
    public bool ReadListBegin(RStepOccurrence occur, RStepDelimiter delim)
    {
        if (foundEndOfEntity)
        {
            return false;
        }

        IncrementAktAttrib();
        return ReadListBegin(occur, delim, ref foundEndOfEntity);
    }

    /// <summary>
    /// The cursor must be on the list's closing ')', which is consumed without being checked. The
    /// result then comes from the delimiter that follows.
    /// </summary>
    public bool ReadListEndList(RStepDelimiter delim)
    {
        if (foundEndOfEntity)
        {
            return true;
        }

        GetNextChar();  // ')' entfernen
        ReadTokenSeparator();
        return ReadEnityDelimiter(delim, null);
    }

    /// <summary>
    /// Stores whether the entity ended, so later attribute reads see it.
    /// </summary>
    public void ReadListEnd(RStepDelimiter delim)
    {
        foundEndOfEntity = ReadListEndList(delim);
    }

    /// <summary>
    /// Returns false after consuming ',' (more attributes follow) and true when the entity ends.
    /// With KommaParen, a ')' is left unread for ReadEntityEnd or ReadListEndList.
    /// </summary>
    public bool ReadEnityDelimiter(RStepDelimiter delim, string typeName)
    {
        if (foundEndOfEntity)
        {
            return true;
        }

        char c = '\0';
        ReadTokenSeparator();

        c = PeekNextChar();
        if (c == ',') // ','
        {
            IgnoreNextChar();
            return false;    // nicht zu Ende
        }

        // For any other delimiter kind, a ')' falls through to CheckRemainingInput, which returns
        // it with no extra text, so the result is true without a warning.
        if (delim == RStepDelimiter.KommaParen)
        {
            if (c == ')')
            {
                // Ende der Instanz gefunden. Alles ist OK
                return true; // darf nur gesehen werden wenn Liste zu Ende ist!
            }
        }

        // Trace for "abc;": the extra text is "abc;" and c becomes ')', so a warning is logged and
        // true is returned. The ';' stays unread for ReadEntityEnd.
        c = CheckRemainingInput(out string extra);
        if (!string.IsNullOrEmpty(extra))
        {
            AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.Delimiter, extra);
        }

        if (c == ',')
        {
            IgnoreNextChar();
            ReadTokenSeparator();
            return false;    // nicht zu Ende
        }

        return true; // zu Ende
    }

    /// <summary>
    /// Skips characters up to the first ',', ')' or ';' without consuming it and returns them as
    /// extrainput. A ';' is added to that text and reported as ')', so callers treat it as the end
    /// of the entity.
    /// </summary>
    private char CheckRemainingInput(out string extrainput)
    {
        string s = ",);";
        var sb = new StringBuilder();
        SkipWhitespace();
        char c = PeekNextChar();
        if (s.IndexOf(c) < 0) // [,];
        {
            // alles bis [,];]
            while (s.IndexOf(c) < 0) // nächste NICHT [,];
            {
                sb.Append(c);
                IgnoreNextChar();
                c = PeekNextChar();
            }
            // check if we skipped until ; (missing ')'
        }

        if (c == ';')
        {
            sb.Append(c);
            c = ')';
        }

        extrainput = sb.ToString();
        return c;
    }

    /// <summary>
    /// Treats $, *, ')' and ',' as an absent value but consumes only $ or *. A '+' or any other
    /// character returns false.
    /// </summary>
    private bool CheckForNullOrDefault(RStepOccurrence occur)
    {
        bool isNullOrDefault = false;
        char c = PeekNextChar();
        switch (c)
        {
            case '$':
            case ')':
            case '*':
            case ',':
            {
                if (c == '$' || c == '*')
                {
                    IgnoreNextChar();
                }

                if (testRequired && occur != RStepOccurrence.Optional)
                {
                    AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute,
                        aktentityname, nraktattrib);
                }

                isNullOrDefault = true;
                break;
            }
            case '+':
                // DEFAULT = true
                break;
        }

        return isNullOrDefault;
    }

    /// <summary>
    /// Uses char.IsLetter, so lowercase and non-ASCII letters are accepted along with digits and
    /// '_'. The first other character stops the read and stays unread.
    /// </summary>
    private string GetStandardKeyword()
    {
        var sb = new StringBuilder();
        char c;
        while ((c = PeekNextChar()) > 0)
        {
            if (!char.IsLetter(c) && !char.IsDigit(c) && c != '_')
            {
                break;
            }

            sb.Append(c);
            IgnoreNextChar();
        }

        return sb.ToString();
    }

    /// <summary>
    /// Reads one simple attribute up to the next delimiter. Returns false for $, * or empty, and
    /// for a skipped instance, because such a value has no content. For nested parentheses, chars
    /// is cleared so commas inside stay part of the value until the depth returns to 0. bfoundend
    /// reports that the entity ended.
    /// </summary>
    public bool ReadAttrib(RStepOccurrence occur, RStepDelimiter delim, out string sbuf, ref bool bfoundend)
    {
        bool retval = false;
        sbuf = string.Empty;
        if (foundEndOfEntity)
        {
            return false;
        }

        // The delimiters that end a top-level value: ',' and ';', plus ')' for KommaParen.
        string chars = ",;";
        if (delim == RStepDelimiter.KommaParen)
        {
            chars += ")";
        }

        int depth = 0;
        ReadTokenSeparator();
        char c = PeekNextChar();
        if (c == STRING_DELIM)
        {
            // '
            sbuf = DecodeStepString(GetLiteralStr());
            retval = true;
        }
        else if (c == '(')
        {
            // A value starting with '(' belongs to list reading. Here the rest of the instance is
            // skipped, and the end flag it sets makes ReadEnityDelimiter below return true.
            string s = SkipInstance();
            AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.AttribOpenParen, aktentityname, nraktattrib, s);
        }
        else
        {
            var sb = new StringBuilder();
            // A ';' cannot stop the scan while depth > 0, since chars is empty then, so an unbalanced
            // '(' reads on to the next top-level delimiter.
            while (chars.IndexOf(c) < 0)
            {
                // Trace for IFCLABEL('a,b') followed by ',': '(' raises the depth to 1 and clears
                // chars, and the literal adds a quote, the decoded a,b and another quote. ')'
                // brings the depth back to 0 and restores the delimiters, and the ',' ends the
                // loop with sbuf = IFCLABEL('a,b').
                if (c == STRING_DELIM) // '
                {
                    // string could contain , or ) or ;
                    sb.Append(c);
                    string s = GetLiteralStr();
                    sb.Append(DecodeStepString(s));
                }
                else
                {
                    if (c == '(')
                    {
                        depth++;
                        chars = "";
                    }
                    else if (c == ')')
                    {
                        if (depth > 0)
                        {
                            depth--;
                        }

                        if (depth == 0)
                        {
                            chars = ",";
                            if (delim == RStepDelimiter.KommaParen)
                            {
                                chars += ")";
                            }
                        }
                    }

                    IgnoreNextChar();
                }

                sb.Append(c);
                c = PeekNextChar();
            }

            sbuf = sb.ToString();
            retval = true;
            // "$" and "*" are explicit null and default markers. "" means nothing stood between
            // delimiters, as in ",,".
            if (sbuf == "$" || sbuf == "*" || sbuf == "")
            {
                if (testRequired && occur != RStepOccurrence.Optional)
                {
                    AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname,
                        nraktattrib);
                }

                retval = false; // zwar gefunden, aber ohne Inhalt
            }
        }

        // Consumes the delimiter after the value and records whether the entity ended.
        bfoundend = ReadEnityDelimiter(delim, "");
        return retval;
    }

    /// <summary>
    /// Increments the attribute number used in messages, then ties the end flag to
    /// foundEndOfEntity.
    /// </summary>
    public bool ReadNextAttrib(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
    {
        IncrementAktAttrib();
        return ReadAttrib(occur, delim, out sbuf, ref foundEndOfEntity);
    }

    public bool ReadNextEnum(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
    {
        if (ReadNextAttrib(occur, delim, out sbuf))
        {
            // Strips every leading and trailing dot, e.g. ".ELEMENT." becomes "ELEMENT".
            sbuf = sbuf.Trim('.');
            return true;
        }

        return false;
    }

    /// <summary>
    /// An optional '#' is consumed, then the value is read as a plain attribute and parsed as a
    /// long. "#12" gives 12. "$" or text such as "12a" returns false with fileid 0. Unlike
    /// ReadNextFileId, the attribute counter is not incremented here.
    /// </summary>
    public bool ReadFileId(RStepOccurrence occur, RStepDelimiter delim, out long fileid, ref bool bfoundend)
    {
        bool retval = false;
        fileid = 0;
        if (foundEndOfEntity)
        {
            return false;
        }

        ReadTokenSeparator();
        if (PeekNextChar() == '#')
        {
            IgnoreNextChar();
        }

        if (ReadAttrib(occur, delim, out string sbuf, ref bfoundend) &&
            long.TryParse(sbuf, out fileid))
        {
            retval = true;
        }

        return retval;
    }

    public bool ReadNextFileId(RStepOccurrence occur, RStepDelimiter delim, out long fileid)
    {
        IncrementAktAttrib();
        return ReadFileId(occur, delim, out fileid, ref foundEndOfEntity);
    }

    /// <summary>
    /// Returns IsId for a #id (sbuf holds the '#' and its digits), IsTypeName for a type name, and None for $, * or
    /// nothing. A type name is returned without reading its delimiter or any following
    /// parenthesised value.
    /// </summary>
    public RStepResult ReadIdOrTypeName(RStepOccurrence occur, RStepDelimiter delim, out string sbuf, ref bool bfoundend)
    {
        RStepResult retval = RStepResult.None;
        sbuf = string.Empty;
        if (foundEndOfEntity)
        {
            bfoundend = true;
            return RStepResult.None;
        }

        ReadTokenSeparator();

        char c = PeekNextChar();
        if (c == '#')
        {
            // #instance
            if (ReadAttrib(occur, delim, out sbuf, ref bfoundend))
            {
                retval = RStepResult.IsId;
            }
        }
        else if (char.IsLetter(c))
        {
            // instance ??
            sbuf = GetStandardKeyword();
            retval = RStepResult.IsTypeName;
        }
        else
        {
            if (c == '$' || c == '*')
            {
                IgnoreNextChar();
                if (testRequired && occur != RStepOccurrence.Optional)
                {
                    AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname,
                        nraktattrib);
                }
            }

            // $, * or an empty value leaves None and only the delimiter is consumed.
            bfoundend = ReadEnityDelimiter(delim, "");
        }

        return retval;
    }

    public RStepResult ReadNextIdOrTypeName(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
    {
        IncrementAktAttrib();
        return ReadIdOrTypeName(occur, delim, out sbuf, ref foundEndOfEntity);
    }

    // convert \S\ => extended ASCII -128 etc
    public string DecodeStepString(string s)
    {
        // ISO-8859-1 is the default alphabet for \S\ and \X\. A \P?\ directive can switch it for
        // the rest of this string.
        Encoding enc = Encoding.GetEncoding("iso-8859-1");
        var sb = new StringBuilder();
        int n = s.Length;
        int i = 0;
        while (i < n)
        {
            char c = s[i];
            // A lone quote is dropped, and a doubled one becomes a single quote, e.g. it''s gives
            // it's.
            if (c == STRING_DELIM)
            {
                if (i + 1 < n && s[i + 1] == STRING_DELIM)
                {
                    sb.Append(c);
                    i += 2;
                }
                else
                {
                    i++;
                }
            }
            else if (c == '\\')
            {
                if (i + 1 < n && s[i + 1] == '\\')
                {
                    sb.Append(c);
                    i += 2;
                }
                else if (i + 3 < n && s[i + 1] == 'P' && s[i + 2] != '\0' && s[i + 3] == '\\')
                {
                    // \PA\ to \PI\ select ISO-8859-1 to -9, e.g. \PC\ gives n8 = 3. Any other
                    // letter leaves the encoding as it is, but the four characters are still
                    // skipped.
                    var enc8Ref = "ABCDEFGHI";
                    char enc8 = s[i + 2];
                    int n8 = enc8Ref.IndexOf(enc8) + 1;
                    if (n8 > 0)
                    {
                        enc = Encoding.GetEncoding("iso-8859-" + n8);
                    }

                    i += 4;
                }
                else if (i + 3 < n && s[i + 1] == 'S' && s[i + 2] == '\\')
                {
                    // The character after \S\ is shifted up by 128 and decoded as one byte, e.g.
                    // "\S\D": 0x44 + 0x80 = 0xC4, which ISO-8859-1 maps to Ä.
                    byte b = (byte)(s[i + 3] + 128);
                    byte[] ba = { b };
                    sb.Append(enc.GetChars(ba));
                    i += 4;
                }
                else if (i + 2 < n && s[i + 1] == 'X' && s[i + 2] == '\\') // 2 hex
                {
                    // \X\ is followed by exactly two hex digits that form one byte in the current
                    // encoding, e.g. \X\E9 gives the byte 0xE9.
                    i += 3;
                    sb.Append(ParseHex1(ref i, s, enc));
                }
                else if (i + 3 < n && s[i + 1] == 'X' && s[i + 2] == '2' && s[i + 3] == '\\') // 4 hex
                {
                    // \X2\ reads four hex digits per UTF-16 big-endian character until \X0\, e.g.
                    // \X2\00E4\X0\ gives the bytes 00 E4, which is ä.
                    i += 4;
                    sb.Append(ParseHexN(ref i, s, 2, Encoding.GetEncoding("unicodeFFFE")));
                }
                else if (i + 3 < n && s[i + 1] == 'X' && s[i + 2] == '4' && s[i + 3] == '\\') // 8 hex
                {
                    // \X4\ reads eight hex digits per UTF-32 big-endian character until \X0\.
                    i += 4;
                    sb.Append(ParseHexN(ref i, s, 4, Encoding.GetEncoding("utf-32BE")));
                }
                else
                {
                    // For an unknown escape only the backslash is dropped, and the characters
                    // after it are copied as text.
                    i++;
                }
            }
            else
            {
                sb.Append(c);
                i++;
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Needs two characters from ipos on. With fewer, nothing is added and ipos is unchanged, so
    /// the caller copies the rest literally. Non-hex characters count as 0.
    /// </summary>
    private static string ParseHex1(ref int ipos, string s, Encoding enc)
    {
        var sb = new StringBuilder();
        var b = new byte[1];
        if (ipos < s.Length - 1)
        {
            b[0] = FromHex(s[ipos]);
            b[0] <<= 4;
            b[0] |= FromHex(s[ipos + 1]);
            sb.Append(enc.GetChars(b, 0, 1));
            ipos += 2;
        }

        return sb.ToString();
    }

    /// <summary>
    /// Gathers hex digits into hexn bytes and decodes each full group of 2*hexn digits. Trace for
    /// "00E4" with hexn 2: bas[0] becomes 0x00 and bas[1] becomes 0xE4, then the group is decoded
    /// and the count resets. Digits left over in an unfinished group are dropped.
    /// </summary>
    private static string ParseHexN(ref int ipos, string s, int hexn, Encoding enc)
    {
        int l = s.Length;
        var sb = new StringBuilder();
        byte[] bas = new byte[hexn];
        int ngef = 0;
        while (ipos < l)
        {
            char c = s[ipos];
            if (c == '\\') // end of
            {
                // Consumes the "\X0\" terminator step by step. On a mismatch it stops with ipos on
                // the mismatching character, which the caller then handles.
                if (++ipos >= l || s[ipos] != 'X')
                {
                    break;
                }

                if (++ipos >= l || s[ipos] != '0')
                {
                    break;
                }

                if (++ipos >= l || s[ipos] != '\\')
                {
                    break;
                }

                ipos++;
                break;
            }

            if (ngef == 0)
            {
                for (int j = 0; j < hexn; j++)
                {
                    bas[j] = 0;
                }
            }

            int n = ngef / 2;
            bas[n] <<= 4;
            bas[n] |= FromHex(c);
            ngef++;
            if (ngef == hexn + hexn)
            {
                sb.Append(enc.GetChars(bas, 0, hexn));
                ngef = 0;
            }

            ipos++;
        }

        return sb.ToString();
    }

    /// <summary>
    /// Maps 0-9, A-F and a-f to their values. Any other character yields 0.
    /// </summary>
    private static byte FromHex(int c)
    {
        byte v = 0;
        if (c >= 0x30 && c <= 0x39)
        {
            v = (byte)(c - 0x30);
        }                                // from '0' to '9'
        else if (c >= 0x41 && c <= 0x46)
        {
            v = (byte)((10 + c) - 0x41);
        }       // from 'A' to 'F'
        else if (c >= 0x61 && c <= 0x66)
        {
            v = (byte)((10 + c) - 0x61);
        } // from 'a' to 'f'
        return v;
    }

    /// <summary>
    /// Builds "Zeile N: [progress] message" from the format string for errnr. If formatting throws,
    /// for example because args has fewer items than the placeholders, a generic message is used,
    /// so logging never throws. With errdesc null the message is dropped.
    /// </summary>
    public void AddError(ErrorDescriptor.Severity severity, RStepErrNr errnr, params object[] args)
    {
        string sfmt = ErrNrFormat(errnr);
        var strb = new StringBuilder();
        if (zeile > 0)
        {
            strb.Append($"Zeile {zeile}: ");
        }

        if (!string.IsNullOrEmpty(progressinfo))
        {
            strb.Append('[');
            strb.Append(progressinfo);
            strb.Append("] ");
        }

        try
        {
            strb.Append(string.Format(sfmt, args));
        }
        catch (Exception)
        {
            strb.Append($"Unbekannter Fehler {errnr}");
        }

        errdesc?.AddError(severity, strb.ToString());
    }

    /// <summary>
    /// Always throws after logging, so callers can treat a call as never returning.
    /// </summary>
    public void RaiseError(ErrorDescriptor.Severity severity, RStepErrNr errnr, params object[] args)
    {
        AddError(severity, errnr, args);
        throw new InvalidStepFileException();
    }

    /// <summary>
    /// Maps each error number to a composite format string whose {0}, {1} and so on follow the
    /// order of the args passed to AddError. Unmapped values fall back to a generic text.
    /// </summary>
    protected static string ErrNrFormat(RStepErrNr errnr)
    {
        return errnr switch
        {
            RStepErrNr.Canceled => "Einlesen von User abgebrochen",
            RStepErrNr.FileOpen => "Fehler beim Öffnen von {0}\nError code: {1}\n[ {2} ]",
            RStepErrNr.ReadException => "Nicht wiederherstellbares Problem beim Lesen. Lesen abgebrochen.",
            RStepErrNr.KeyISO => "Fehlerhafte Kennung am Dateianfang: [{0}]. \"ISO-10303-21;\" erwartet.",
            RStepErrNr.HeaderSection => "HEADER-Section nicht gefunden.",
            RStepErrNr.HeaderSectionEntry =>
                "Unbekannter Eintrag in HEADER-Section: {0}. Überlesen ...:\n {1}",
            RStepErrNr.FileSchema => "FileSchema [{0}] unbekannt oder nicht unterstützt.",
            RStepErrNr.Eof => "Unerwartetes Dateiende.",
            RStepErrNr.StartOfInstance => "'#<id>' erwartet! Überlesen von ungültigen Daten: \"{0}\"",
            RStepErrNr.InstanceUserDefined => "Illegaler Eintrag(UserDefined): #{0} = !{1}",
            RStepErrNr.InstanceUnknownEntity => "Unbekannter Eintrag: #{0} = {1}",
            RStepErrNr.InstancesIllegal => "{0} illegale Einträge!",
            RStepErrNr.InstanceEqualSign =>
                "Eintrag #{0}: '=' erwartet. Datenverlust der restlichen Zeile: [{1}]",
            RStepErrNr.InstanceComplexEntity =>
                "Eintrag #{0}: Komplexer Eintrag illegal. Datenverlust der restlichen Zeile: [{1}]",
            RStepErrNr.OpenInstance => "Fehlende \"(\" beim Lesen von {0}.",
            RStepErrNr.OpenList =>
                "Fehlende \"(\" beim Lesen von {0} Attribut {1}. Datenverlust der restlichen Zeile: [{2}]",
            RStepErrNr.MandatoryAttribute => "Lesen von {0}: Verpflichtendes Attribut {1} fehlt.",
            RStepErrNr.SemicolonExpected => "';' erwartet.",
            RStepErrNr.EndOfInstance => "');' erwartet, gefunden '{0}'",
            RStepErrNr.Delimiter => "')' erwartet, gefunden '{0}'",
            RStepErrNr.InvalidCharacterInKeyword => "Ungültiges Zeichen '{0}' in \"{1}\".",
            RStepErrNr.PrintControlDirective => "\"{0}\": Print control directive erwartet.",
            RStepErrNr.MaxCommentLength =>
                "Max. Kommentarlänge[{0}] überschritten:\n{1}\nDatenverlust der restlichen Zeile: [{2}]",
            RStepErrNr.AttribOpenParen =>
                "Unerwartete '(' beim Lesen von {0} Attribut {1}. Datenverlust der restlichen Zeile: [{2}]",
            RStepErrNr.AttribUnknown => "Unbekanntes Attribut {0}. Datenverlust der restlichen Zeile: [{1}]",
            _ => $"Unbekannter Fehler {errnr}"
        };
    }
}

/// <summary>
/// Exception indicating an invalid step file that isn't useful to read further
/// </summary>
public class InvalidStepFileException : Exception
{
    /// <summary>
    /// Carries no message of its own, because the details are logged through AddError before
    /// RaiseError throws it.
    /// </summary>
    public InvalidStepFileException() : base()
    {
    }
}
