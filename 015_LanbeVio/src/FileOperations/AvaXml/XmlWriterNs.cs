/*
 * Writes XML through an XmlWriter, either to a file or to an in-memory StringWriter whose text
 * GetString returns. Tags are passed as enum values and turned into names by Tt.ToString, and
 * Tagstack records each open tag. Between BeginElementAttribs and EndAttribs, the same
 * BeginElement and EndElement calls produce attributes of the opened element instead of child
 * elements. Text is escaped with SecurityElement.Escape and written raw, optionally after
 * whitespace normalization. The typed helpers format numbers, booleans and dates before sending
 * them down that path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.AvaXml
{
    public class XmlWriterNs : IDisposable
    {
        /// <summary>
        /// Is 0 outside attribute mode. BeginElementAttribs sets it to 1, and each EndElement in
        /// attribute mode adds one, so a value above 1 means an attribute was opened but not yet
        /// ended on the writer.
        /// </summary>
        protected int Attrib;
        public AvaError Ae;
        protected bool Indent;
        public Stack<Enum> Tagstack;
        public ITokenTable Tt;
        public StringWriter StrWriter;
        public XmlWriter Writer;

        public bool FillDecimal;

        /// <summary>
        /// Sets the writer's Indent flag for a scope and restores the previous value on Dispose.
        /// Use it in a using block so nested scopes unwind in order.
        /// </summary>
        public class PushIndent : IDisposable
        {
            private readonly bool _oldIndent;
            private XmlWriterNs _writer;

            public PushIndent(XmlWriterNs writer, bool newIndent)
            {
                _writer = writer;
                _oldIndent = writer.Indent;
                writer.Indent = newIndent;
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~PushIndent()
            {
                Dispose(false);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_writer != null)
                    {
                        _writer.Indent = _oldIndent;
                        _writer = null;
                    }
                }
            }
        }

        /// <summary>
        /// File output indents by three spaces when bIndent is set and uses UTF-8 without a byte
        /// order mark.
        /// </summary>
        public XmlWriterNs(ITokenTable tt, string filename, bool bIndent, AvaError ae)
        {
            Tt = tt;
            Attrib = 0;
            Indent = bIndent;
            StrWriter = null;
            var settings = new XmlWriterSettings { 
                Indent = bIndent,
                IndentChars = "   ",
                Encoding = new UTF8Encoding(false)
            };

            Writer = XmlWriter.Create(filename, settings);
            Tagstack = new Stack<Enum>();
            Ae = ae;
            FillDecimal = false;
        }

        /// <summary>
        /// String output without indentation. Because a StringWriter reports UTF-16, any XML
        /// declaration written here names utf-16.
        /// </summary>
        public XmlWriterNs(ITokenTable tt, bool omitxmldeclaration, AvaError ae)
        {
            Tt = tt;
            Attrib = 0;
            Indent = false;
            StrWriter = new StringWriter();
            var settings = new XmlWriterSettings {
                OmitXmlDeclaration = omitxmldeclaration
            };
            Writer = XmlWriter.Create(StrWriter, settings);
            Tagstack = new Stack<Enum>();
            Ae = ae;
        }

        /// <summary>
        /// Closes the XmlWriter so pending output reaches the StringWriter, after which no more
        /// writing is possible. A file-based writer returns null.
        /// </summary>
        public string GetString()
        {
            if (StrWriter == null)
                return null;
            Writer.Close();
            Writer = null;
            return StrWriter.ToString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void BeginElement(Enum tag)
        {
            BeginElement(tag, null);
        }

        /// <summary>
        /// In attribute mode the tag opens an attribute and ns is ignored. When the settings indent
        /// but the Indent flag is off, an empty string is written into the new element. This marks
        /// the element as having text content, so XmlWriter stops indenting its children.
        /// </summary>
        public void BeginElement(Enum tag, string ns)
        {
            Tagstack.Push(tag);
            if (Attrib > 0)
            {
                Writer.WriteStartAttribute(Tt.ToString(tag));
            }
            else
            {
                if (string.IsNullOrEmpty(ns))
                    Writer.WriteStartElement(Tt.ToString(tag));
                else
                    Writer.WriteStartElement(Tt.ToString(tag), ns);
                if(Writer.Settings != null && !Indent && Writer.Settings.Indent)
                    Writer.WriteString("");
            }
        }

        public void BeginElementAttribs(Enum tag)
        {
            Tagstack.Push(tag);
            Attrib = 1;
            Writer.WriteStartElement(Tt.ToString(tag));
        }

        /// <summary>
        /// The tag argument is not checked; the most recently pushed tag is popped.
        /// </summary>
        public void EndElement(Enum tag = null)
        {
            Tagstack.Pop();
            if (Attrib > 0)
            {
                Attrib++;
            }
            else
            {
                Writer.WriteEndElement();
            }
        }

        public void Attribs(Enum tag, string value)
        {
            XsString(tag, value);
        }

        public void AttribsNumber(Enum tag, int value)
        {
            XsString(tag, value.ToString());
        }

        /// <summary>
        /// Ends the last attribute if EndElement closed one, then leaves attribute mode. For
        /// example, BeginElementAttribs(A), Attribs(Id, "5") and EndAttribs(true) give &lt;A Id="5"
        /// /&gt; and pop both Tagstack entries.
        /// </summary>
        public void EndAttribs(bool bEmptyElement=false)
        {
            if (Attrib > 1)
                Writer.WriteEndAttribute();
            Attrib = 0;
            if (bEmptyElement)
            {
                Writer.WriteEndElement();
                Tagstack.Pop();
            }
        }

        protected void EmptyElement(Enum tag)
        {
            Writer.WriteElementString(Tt.ToString(tag), string.Empty);
        }

        /// <summary>
        /// Returns false only for null. Empty text writes nothing but returns true, and so does any
        /// Whitespace value without a case.
        /// </summary>
        public bool NormalizedString(string text, Whitespace ws)
        {
            if (text == null) return false;
            switch(ws)
            {
                case Whitespace.WsPreserve:
                    WriteDataBuffer(text);
                    break;
                case Whitespace.WsReplace:
                    if (!string.IsNullOrEmpty(text))
                    {
                        text = Regex.Replace(text, @"\s", " ");
                    }

                    WriteDataBuffer(text);
                    break;
                case Whitespace.WsCollapse:
                    if (!string.IsNullOrEmpty(text))
                    {
                        text = Regex.Replace(text, @"\s+", " ");
                    }

                    WriteDataBuffer(text);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Checks the length, but writes the element either way. Bit 1 means shorter than minLen
        /// and bit 2 means longer than maxLen. A limit of 0 is not checked, and null counts as
        /// length 0. With minLen 3 and maxLen 5, "ab" returns 1 and "abcdefg" returns 2.
        /// </summary>
        public int NormalizedString(Enum tag, string text, Whitespace ws, int minLen = 0, int maxLen = 0)
        {
            int r = 0;
            if(minLen > 0 || maxLen > 0)
            {
                int n = text?.Length ?? 0;
                if(minLen > 0 && n < minLen)
                    r |= 1;
                if(maxLen > 0 && n > maxLen)
                    r |= 2;
            }

            BeginElement(tag);
            NormalizedString(text, ws);
            EndElement();
            return r;
        }

        public void XsString(string s)
        {
            NormalizedString(s, Whitespace.WsPreserve);
        }

        public void XsBoolean(bool b)
        {
            if (b)
                XsString("true");
            else
                XsString("false");
        }

        public void Number(int n)
        {
            NormalizedString(n.ToString(), Whitespace.WsPreserve);
        }

        public void Decimal(decimal val, int nk)
        {
            // For nk > 0 the pattern is "0." followed by nk '#' characters, or '0' characters when
            // FillDecimal is set. For example, 1.5 with nk 3 gives "1.5" or "1.500".
            // InvariantCulture keeps '.' as the separator.
            string fmtString = nk > 0 ? "{0:0." + new string(FillDecimal ? '0' : '#', nk) + "}" : "{0:F" + nk + "}";
            NormalizedString(string.Format(CultureInfo.InvariantCulture, fmtString, val), Whitespace.WsPreserve);
        }

        public void XsString(Enum tag, string s)
        {
            NormalizedString(tag, s, Whitespace.WsPreserve);
        }

        public void Number(Enum tag, int n)
        {
            NormalizedString(tag, n.ToString(), Whitespace.WsPreserve);
        }

        public void XsBoolean(Enum tag, bool b)
        {
            NormalizedString(tag, b ? "true" : "false", Whitespace.WsPreserve);
        }

        public void Decimal(Enum tag, decimal val, int nk)
        {
            BeginElement(tag);
            Decimal(val, nk);
            EndElement(tag);
        }

        public static string DateToString(DateTime d)
        {
            return $"{d.Year:D4}-{d.Month:D2}-{d.Day:D2}";
        }

        public void WriteDatum(Enum tag, DateTime d)
        {
            NormalizedString(tag, DateToString(d), Whitespace.WsPreserve);
        }

        /// <summary>
        /// Writes date and time to whole seconds, with no fraction and no time-zone suffix.
        /// </summary>
        public void WriteDatumZeit(Enum tag, DateTime d)
        {
            string s = $"{d.Year:D4}-{d.Month:D2}-{d.Day:D2}T{d.Hour:D2}:{d.Minute:D2}:{d.Second:D2}";
            NormalizedString(tag, s, Whitespace.WsPreserve);
        }

        public void YearMonth(Enum tag, DateTime d)
        {
            string s = $"{d.Year:D4}-{d.Month:D2}";
            NormalizedString(tag, s, Whitespace.WsPreserve);
        }

        public void WriteB64(string b)
        {
            Writer.WriteRaw(b);
        }

        public void EndDocument()
        {
            Writer.WriteEndDocument();
        }

        public void StartDocument()
        {
            Writer.WriteStartDocument();
        }

        /// <summary>
        /// The escaped text is written raw, bypassing XmlWriter's own escaping; with bReplace false
        /// it is written unchanged. A null or empty buffer writes nothing.
        /// </summary>
        public void WriteDataBuffer(string buffer, bool bReplace = true)
        {
            if (string.IsNullOrEmpty(buffer))
                return;
            Writer.WriteRaw(bReplace ? SecurityElement.Escape(buffer) : buffer);
        }

        /// <summary>
        /// Written unescaped, so the string must already be valid markup at this point in the
        /// output.
        /// </summary>
        public void WriteXML(string s)
        {
            Writer.WriteRaw(s);
        }

        ~XmlWriterNs()
        {
            Dispose(false);
        }

        /// <summary>
        /// Closing the XmlWriter flushes it and, for file output, closes the file; the StringWriter
        /// is closed after it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(Writer != null)
                {
                    Writer.Close();
                    Writer = null;
                }

                if(StrWriter != null)
                {
                    StrWriter.Close();
                    StrWriter = null;
                }
            }
        }
    }
}
