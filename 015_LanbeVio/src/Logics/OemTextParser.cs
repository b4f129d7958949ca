/*
 * Converts a message whose formatting arrives as HTML-like tags into properly nested HTML.
 * CleanControlTags is a separate static pass that strips whitespace inside {...} codes. Parse
 * walks the input character by character into _result. It drops the original b, i and u tags and
 * writes its own through the Open and Close helpers, which always nest bold outside italic outside
 * underline. The boolean fields track paragraphs, list items and table cells, so formatting is
 * closed before each p tag and reopened after an opening one.
 */
using System;
using System.Text;

namespace LanbeVio.Logics;

public class OemTextParser
{
    /// <summary>
    /// The NextLevel flags mark formatting that was closed before an opening p tag and must be
    /// reopened once the output ends with "&lt;p&gt;".
    /// </summary>
    private bool _boldNextLevel;
    /// <summary>
    /// The Open flags record which formats are open in _result; the Open and Close helpers keep
    /// them in step with the emitted tags.
    /// </summary>
    private bool _boldOpen;
    private bool _inList;
    private bool _inTableCell;
    private bool _italicNextLevel;
    private bool _italicOpen;
    /// <summary>
    /// Stays true while a p opened inside the current cell or list item is unclosed, so the closing
    /// td or li can add the missing &lt;/p&gt;.
    /// </summary>
    private bool _paragraphInTableCell;
    private bool _paragraphInList;
    private StringBuilder _result;
    /// <summary>
    /// Set when a b, i or u tag, or a dropped &lt;/p&gt;, is recognised; the next loop iteration
    /// then skips the rest of that tag through its '&gt;'.
    /// </summary>
    private bool _skipControlTag;
    private bool _underlineNextLevel;
    private bool _underlineOpen;

    /// <summary>
    /// Entfernt Leerraum innerhalb von Steuerungscodes {...} der übernommenen Nachricht ({GR... bleibt unverändert)
    /// </summary>
    /// <param name="sb">Zu bearbeitende Meldung</param>
    /// <returns>bereinigte Meldung</returns>
    public static StringBuilder CleanControlTags(StringBuilder sb)
    {
        var result = new StringBuilder();
        var skip = false;
        for (var i = 0; i < sb.Length; i++)
        {
            // A {GR opener leaves skipping off, so whitespace in such codes survives; any other {
            // strips whitespace until the next }. Example: "{ A B }" becomes "{AB}", while "{GR
            // A}" stays unchanged.
            if ((i + 2 < sb.Length) && (sb[i] == '{') && (sb[i + 1] == 'G') && (sb[i + 2] == 'R'))
                skip = false;
            else if (sb[i] == '{')
                skip = true;
            else if (sb[i] == '}')
                skip = false;

            // Braces are never whitespace, so they are always copied.
            if (!skip || !char.IsWhiteSpace(sb[i]))
                result.Append(sb[i]);
        }

        return result;
    }

    /// <summary>
    ///     Wandelt aus der OEM-Nachricht die HTML-Darstellung in wirkliches HTML um
    /// </summary>
    /// <param name="sb">übergebene Orginal-Nachricht</param>
    /// <returns>konvertierter HTML-Text</returns>
    public string Parse(StringBuilder sb)
    {
        // Only the output buffer is reset per call; the format, list and cell flags keep the
        // values a previous call left.
        _result = new StringBuilder();
        for (var x = 0; x < sb.Length; x++)
        {
            if (_skipControlTag)
            {
                // x starts on the character after the dropped '<'. The tag is consumed through its
                // '>', and the next character is handled in this same iteration, so adjacent tags
                // like "<b><i>" are each processed.
                for (; sb[x] != '>';) x++;
                x++;
                // A tag at the very end of the input leaves nothing more to process.
                if (x >= sb.Length)
                    break;
                _skipControlTag = false;
            }

            // The output ends with "<p>" one iteration after that tag was copied. Formats closed
            // before it are reopened here, so they start inside the new paragraph.
            var endPos = _result.Length - 1;
            if ((endPos >= 2) && (_result[endPos - 2] == '<') && (_result[endPos - 1] == 'p') &&
                (_result[endPos] == '>'))
            {
                if (_boldNextLevel)
                {
                    OpenBold();
                    _boldNextLevel = false;
                }

                if (_italicNextLevel)
                {
                    OpenItalic();
                    _italicNextLevel = false;
                }

                if (_underlineNextLevel)
                {
                    OpenUnderline();
                    _underlineNextLevel = false;
                }
            }

            if (sb[x] == '<')
            {
                var closeTag = CharAt(sb, x + 1) == '/';
                var tagId = closeTag ? CharAt(sb, x + 2) : CharAt(sb, x + 1);
                var tagEndId = closeTag ? CharAt(sb, x + 3) : CharAt(sb, x + 2);
                // Only one-letter tags such as <b> or </p> reach the switch. Longer ones like <li>
                // and <td ...> go to the else-if chain and are still copied after their flags are
                // updated.
                if (tagEndId == '>')
                    switch (tagId)
                    {
                        case 'b':
                            _skipControlTag = true;
                            // Duplicate opens and unmatched closes produce no output. The tag's
                            // own characters are never copied, because continue skips the append
                            // below.
                            if ((closeTag && !_boldOpen) || (!closeTag && _boldOpen))
                                continue;
                            if (!closeTag)
                            {
                                OpenBold();
                                continue;
                            }

                            CloseBold();
                            continue;

                        case 'i':
                            _skipControlTag = true;
                            if ((closeTag && !_italicOpen) || (!closeTag && _italicOpen))
                                continue;
                            if (!closeTag)
                            {
                                OpenItalic();
                                continue;
                            }

                            CloseItalic();
                            continue;

                        case 'u':
                            _skipControlTag = true;
                            if ((closeTag && !_underlineOpen) || (!closeTag && _underlineOpen))
                                continue;
                            if (!closeTag)
                            {
                                OpenUnderline();
                                continue;
                            }

                            CloseUnderline();
                            continue;

                        case 'p':
                            // ist ein Absatz in einer Liste
                            if (_inList)
                            {
                                // A </p> in a list item with no open paragraph is replaced by "<p
                                // />", and the original tag is skipped.
                                if (closeTag && !_paragraphInList)
                                {
                                    _result.Append("<p />");
                                    _skipControlTag = true;
                                    _paragraphInList = false;
                                    continue;
                                }

                                _paragraphInList = !closeTag;
                            }

                            // ist ein Absatz in einer Tabellenzelle
                            if (_inTableCell)
                            {
                                if (closeTag && !_paragraphInTableCell)
                                {
                                    _result.Append("<p />");
                                    _skipControlTag = true;
                                    _paragraphInTableCell = false;
                                    continue;
                                }

                                _paragraphInTableCell = !closeTag;
                            }

                            // Formats are closed before the p tag is copied. For an opening tag
                            // they are flagged for reopening; for a closing tag they stay closed.
                            // Example: with bold open, "<p>" gives "</b><p><b>".
                            if (_boldOpen)
                            {
                                if (!closeTag)
                                    _boldNextLevel = true;
                                CloseBold();
                            }

                            if (_italicOpen)
                            {
                                if (!closeTag)
                                    _italicNextLevel = true;
                                CloseItalic();
                            }

                            if (!_underlineOpen)
                                break;
                            if (!closeTag)
                                _underlineNextLevel = true;
                            CloseUnderline();
                            break;
                    }
                else if ((x + 3 < sb.Length) && (sb[x + 1] == 'l') && (sb[x + 2] == 'i') && (sb[x + 3] == '>'))
                {
                    _inList = true;
                }
                else if ((x + 4 < sb.Length) && (sb[x + 1] == '/') && (sb[x + 2] == 'l') && (sb[x + 3] == 'i') &&
                         (sb[x + 4] == '>'))
                {
                    // Closes a paragraph still open in the item before "</li>" is copied.
                    if (_paragraphInList)
                    {
                        _result.Append("</p>");
                        _paragraphInList = false;
                    }

                    _inList = false;
                }
                else if ((x + 3 < sb.Length) && (sb[x + 1] == 't') && (sb[x + 2] == 'd') &&
                         ((sb[x + 3] == ' ') || (sb[x + 3] == '>')))
                {
                    // Matches both "<td>" and "<td" followed by attributes.
                    _inTableCell = true;
                }
                else if ((x + 4 < sb.Length) && (sb[x + 1] == '/') && (sb[x + 2] == 't') && (sb[x + 3] == 'd') &&
                         (sb[x + 4] == '>'))
                {
                    if (_paragraphInTableCell)
                    {
                        _result.Append("</p>");
                        _paragraphInTableCell = false;
                    }

                    _inTableCell = false;
                }
            }

            // Every character not consumed by a dropped tag is copied, including the '<' of p, li
            // and td tags.
            _result.Append(sb[x]);
        }

        // Closing and reopening around nesting leaves empty pairs, which are removed here.
        // Example: "<u>x<b>y</b></u>" yields "<u>x</u><b><u>y</u></b><u></u>", and the trailing
        // "<u></u>" is stripped.
        _result.Replace("<u></u>", "");
        _result.Replace("<i></i>", "");
        _result.Replace("<b></b>", "");
        _result.Replace("<p></p>", "<p />");

        return _result.ToString();
    }

    private static char CharAt(StringBuilder sb, int index)
    {
        // Returns '\0' past the end, so tag checks near the end of the input stay in range.
        return index < sb.Length ? sb[index] : '\0';
    }

    /// <summary>
    /// Underline and italic are closed and reopened around &lt;b&gt;, so bold always wraps them and
    /// the tags stay properly nested.
    /// </summary>
    private void OpenBold()
    {
        if (_underlineOpen)
            _result.Append("</u>");
        if (_italicOpen)
            _result.Append("</i>");

        _result.Append("<b>");

        if (_italicOpen)
            _result.Append("<i>");
        if (_underlineOpen)
            _result.Append("<u>");

        _boldOpen = true;
    }

    /// <summary>
    /// Only underline sits inside italic, so only it is closed and reopened.
    /// </summary>
    private void OpenItalic()
    {
        if (_underlineOpen)
            _result.Append("</u>");

        _result.Append("<i>");

        if (_underlineOpen)
            _result.Append("<u>");

        _italicOpen = true;
    }

    /// <summary>
    /// Underline is innermost, so it opens directly.
    /// </summary>
    private void OpenUnderline()
    {
        _result.Append("<u>");
        _underlineOpen = true;
    }

    /// <summary>
    /// Mirrors OpenBold: inner formats are closed before &lt;/b&gt; and reopened after it, so they
    /// continue unbolded.
    /// </summary>
    private void CloseBold()
    {
        if (_underlineOpen)
            _result.Append("</u>");
        if (_italicOpen)
            _result.Append("</i>");

        _result.Append("</b>");

        if (_italicOpen)
            _result.Append("<i>");
        if (_underlineOpen)
            _result.Append("<u>");

        _boldOpen = false;
    }

    private void CloseItalic()
    {
        if (_underlineOpen)
            _result.Append("</u>");

        _result.Append("</i>");

        if (_underlineOpen)
            _result.Append("<u>");

        _italicOpen = false;
    }

    /// <summary>
    /// Being innermost, underline closes without touching the other formats.
    /// </summary>
    private void CloseUnderline()
    {
        _result.Append("</u>");
        _underlineOpen = false;
    }
}
