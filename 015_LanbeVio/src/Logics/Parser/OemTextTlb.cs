/*
 * Reflows a long text into indented lines for TLB output. GetTlbString creates a fresh instance
 * whose two builders hold the finished lines and the line being filled. Parse cuts the input into
 * words with GetNextWord and hands each word to ProcessWord. At a z:N marker ProcessWord closes
 * the line and writes an AA line; otherwise PutWordIntoLine appends the word and wraps before a
 * line reaches 82 characters. Every line starts with a two-space indent and ends in CRLF.
 */
using System.Text;

namespace LanbeVio.Logics.Parser;

public class OemTextTlb
{
    private readonly StringBuilder _currentLine;
    private readonly StringBuilder _result;

    private string Parse(string s)
    {
        var i = 0;
        while (i < s.Length)
        {
            var word = GetNextWord(s, i);
            i += word.Length;
            ProcessWord(_currentLine, _result, word, s, i);
        }
        _result.Append(_currentLine.ToString().TrimEnd());
        return _result + "\r\n";
    }

    private OemTextTlb()
    {
        _result = new StringBuilder();
        _currentLine = new StringBuilder("  ");
    }

    private static string GetNextWord(string s, int i)
    {
        var w = new StringBuilder();
        // A word runs up to and includes its delimiter: a space (not counted while the word starts
        // with '{'), ']', ')', '}', CR or LF. It also ends at the character before '[', '(' or
        // '{'. For example, "x[y] z" yields "x", "[y]", " ", "z". Words are never empty while
        // input remains, so Parse always advances.
        for ( ; i < s.Length && s[i] != ']' && (s[i] != ' ' || (w.Length > 0 && w[0] == '{')) && s[i] != '\r' && s[i] != '\n' && s[i] != ')' && s[i] != '}' && !(i + 1 < s.Length && (s[i + 1] == '[' || (s[i+1] == '(' || (s[i+1] == '{')))); i++)
            w.Append(s[i]);
        if (i < s.Length)
            w.Append(s[i]);
        return w.ToString();
    }

    private static void PutWordIntoLine(string word, StringBuilder currentLine, StringBuilder result)
    {
        if (word.Contains("z:N")) return;
        // A word fits when its trimmed length plus the line length stays below 82. A blank line
        // takes any word, so the retry after flushing always succeeds.
        if (word.TrimEnd().Length + GetLengthOfLineBugStyle(currentLine.ToString()) < 82 || currentLine.ToString().Trim().Length == 0)
            currentLine.Append(word);
        else
        {
            PutLineIntoResult(currentLine, result);
            PutWordIntoLine(word, currentLine, result);
        }
    }

    /// <summary>
    /// Lines under 82 characters count as they are. Longer ones count with each {...} group
    /// replaced by one space, so a 90-character line holding {ABC} counts as 86.
    /// </summary>
    private static int GetLengthOfLineBugStyle(string currentLine)
    {
        if (currentLine.Length < 82)
            return currentLine.Length;

        while (currentLine.Contains('{') && currentLine.Contains('}'))
        {
            var begin = currentLine.IndexOf("{", StringComparison.Ordinal);
            var end = currentLine.IndexOf("}", begin, StringComparison.Ordinal);
            if (end == -1 || begin == -1)
                break;
            currentLine = currentLine.Replace(currentLine.Substring(begin, end - begin + 1), " ");
        }

        return currentLine.Length;
    }

    private static void PutLineIntoResult(StringBuilder currentLine, StringBuilder result)
    {
        if (currentLine.ToString().Trim().Length > 0)
            result.Append(currentLine.ToString().TrimEnd() + "\r\n");
        currentLine.Clear();
        currentLine.Append("  ");
    }

    private static void ProcessWord(StringBuilder currentLine, StringBuilder result, string currentWord, string s, int i)
    {
        switch (i)
        {
            case 0:
                return;
            default:
                // Werbeanmerkung {AA} am Ende der Langtexte auch dann beruecksichtigen, wenn kein Text aug Seite 2 folgt
                if (currentWord.Contains("z:N") && (result.Length > 0 || currentLine.ToString().Trim().Length != 0))
                {
                    // Closes the current line and writes a separate AA line. The marker word
                    // itself is not put into the text.
                    GetNextWord(s, i);
                    DoNewline(currentLine, result);
                    return;
                }
                // Bug emulieren: Die Langtexte wurden beim Einlesen falsch segmentiert
                PutWordIntoLine(currentWord, currentLine, result);
                break;
        }
    }

    private static void DoNewline(StringBuilder currentLine, StringBuilder result)
    {
        PutLineIntoResult(currentLine, result);
        result.Append("AA\r\n");
    }

    public static string GetTlbString(string s)
    {
        var ti = new OemTextTlb();
        return ti.Parse(s);
    }
}
