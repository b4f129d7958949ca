/*
 * Builds XML markup as text in one StringBuilder. OpenTag, AppendText and CloseTag append pieces
 * in document order, and GetString returns everything appended since construction or the last
 * Reset. Attribute values are escaped with SecurityElement.Escape, and attributes with empty
 * values are dropped. Before CloseTag appends a closing tag, it asks TestEmptyTag whether the
 * buffer still ends with the matching opening tag. If so, that tag is rewritten in place as a
 * self-closing one.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace LanbeVio.FileOperations.AvaXml
{
    public class SimpleXmlWriter
    {
        private readonly StringBuilder _sb;

        public SimpleXmlWriter()
        {
            _sb = new StringBuilder();
        }

        public string GetString()
        {
            return _sb.ToString();
        }

        public void Reset()
        {
            _sb.Clear();
        }

        public class Attribute
        {
            public string name;
            public string value;

            public Attribute(string n, string v)
            {
                name = n;
                value = v;
            }
        };

        /// <summary>
        /// Names are appended as given. A null or empty value leaves that attribute out, and a null
        /// list adds nothing.
        /// </summary>
        public void AddAttributes(List<Attribute> attributes)
        {
            if (attributes != null)
            {
                foreach (Attribute attrib in attributes)
                {
                    if (!string.IsNullOrEmpty(attrib.value))
                    {
                        _sb.Append(" ");
                        _sb.Append(attrib.name);
                        _sb.Append("=\"");
                        _sb.Append(SecurityElement.Escape(attrib.value));
                        _sb.Append("\"");
                    }
                }
            }
        }

        public void OpenTag(string s, List<Attribute> attributes = null)
        {
            _sb.Append('<');
            _sb.Append(s);
            AddAttributes(attributes);
            _sb.Append('>');
        }

        /// <summary>
        /// Scans back from the end to the last '&lt;', and m counts the name characters from i+1 up
        /// to the first space or '&gt;'. For &lt;item id="1"&gt; and s = "item", m is 4, so the
        /// names match. The final '&gt;' then becomes a space and "/&gt;" is appended, giving
        /// &lt;item id="1" /&gt;. If the buffer ends in "/&gt;", a closing tag or another name, the
        /// method returns false and leaves the buffer unchanged.
        /// </summary>
        public bool TestEmptyTag(string s)
        {
            int l = _sb.Length;
            if (l >= 2 && _sb[l - 1] == '>' && _sb[l - 2] != '/')
            {
                for (int i = l - 2; i >= 0; i--)
                {
                    if (_sb[i] == '<')
                    {
                        int n = s.Length;
                        // An opening '<' this close to the end cannot hold a name of length n plus
                        // the closing '>'.
                        if (i + n >= l)
                            break;
                        int m = 1;
                        for(int j = i + 2; j < l; j++, m++)
                        {
                            if (_sb[j] == ' ' || _sb[j] == '>')
                                break;
                        }
                        // Name stimmt nicht überein
                        if (string.CompareOrdinal(_sb.ToString(i + 1, m), s) != 0)
                            break;
                        _sb[l - 1] = ' ';
                        _sb.Append("/>");
                        return true;
                    }
                }
            }
            return false;
        }

        public void EmptyTag(string s, List<Attribute> attributes = null)
        {
            _sb.Append("<");
            _sb.Append(s);
            AddAttributes(attributes);
            _sb.Append(" />");
        }

        public void CloseTag(string s)
        {
            if (!TestEmptyTag(s))
            {
                _sb.Append("</");
                _sb.Append(s);
                _sb.Append('>');
            }
        }

        public void AppendText(string s)
        {
            _sb.Append(SecurityElement.Escape(s));
        }

        public void AppendTextUnescaped(string s)
        {
            _sb.Append(s);
        }
    }
}
