/*
 * Reads schema-typed values by wrapping another XmlReaderInterface. Every abstract member is
 * forwarded to Reader, and the added helpers convert the current node's text into strings, dates,
 * numbers, booleans and bytes. Invalid dates, booleans, lengths, oversized decimals, element names
 * and missing attributes are reported through AvaError and yield a value instead of an exception.
 * Element and Attrib pair a name check with a reading delegate, and Element then advances the
 * cursor. Callers therefore read a document in order between ComplexType_Begin and
 * ComplexType_End.
 */
using System;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

// ReSharper disable ParameterHidesMember


// ReSharper disable BuiltInTypeReferenceStyle

namespace LanbeVio.FileOperations.AvaXml
{
    // ReSharper disable once InconsistentNaming
    public class XsdReader : XmlReaderInterface, IDisposable
    {
        public AvaError   Ae;
        public XmlReaderInterface Reader;

        public XsdReader(XmlReaderInterface rd, AvaError ae)
        {
            Ae = ae;
            Reader = rd;
        }

        /// <summary>
        /// Every message goes to Report, and all types except Progress are also passed to OnError
        /// with the matching ErrorType.
        /// </summary>
        public void SendError(string prefix, MsgTypeId mti, string msg, params object[] args)
        {
            Ae.Report(prefix, mti, msg, args);
            switch (mti)
            {
                case MsgTypeId.Fatal:
                    Ae.OnError(prefix, ErrorType.Fatal, msg, args);
                    break;
                case MsgTypeId.Error:
                    Ae.OnError(prefix, ErrorType.Error, msg, args);
                    break;
                case MsgTypeId.Warning:
                    Ae.OnError(prefix, ErrorType.Warning, msg, args);
                    break;
                case MsgTypeId.Information:
                    Ae.OnError(prefix, ErrorType.Information, msg, args);
                    break;
                case MsgTypeId.DebugWarning:
                    Ae.OnError(prefix, ErrorType.DebugWarning, msg, args);
                    break;
                case MsgTypeId.Progress:
                default:
                    break;
            }
        }

        /// <summary>
        /// The percentage of elements reached is rounded up and capped at 99. For example, 37 of
        /// 200 is 18.5 and gives 19, while 200 of 200 gives 99.
        /// </summary>
        public int Progress => Math.Min((int)Math.Ceiling((CurrentElement / Convert.ToDouble(ElementCount)) * 100), 99);

        public override int ElementCount { get => Reader.ElementCount;
            set => Reader.ElementCount = value;
        }

        public override int CurrentElement { get => Reader.CurrentElement;
            set => Reader.CurrentElement = value;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string Text()
        {
            return Reader.TextContent();
        }

        public string String()
        {
            return Text();
        }

        public string NormalizedString(Whitespace ws)
        {
            return Reader.TextContent(ws);
        }

        /// <summary>
        /// A limit of 0 or less is not checked, and null passes. With minlen 2 and maxlen 4,
        /// "abcde" (length 5) reports an error and returns false.
        /// </summary>
        public bool StringMinMax(string s, int minlen, int maxlen)
        {
            if (s == null)
                return true;
            bool invalidLength = false;
            int l = s.Length;
            if (minlen <= 0)
            {
                if (maxlen > 0 && l > maxlen)
                    invalidLength = true;
            }
            else if ((l < minlen) || ((maxlen > 0) && (l > maxlen)))
                invalidLength = true;
            if (invalidLength)
                SendError(Reader.TextContent(), MsgTypeId.Error, @"Textlänge ungültig: {0}; {1} [{2},{3}]!", s, l, minlen, maxlen);
            return !invalidLength;
        }

        /// <summary>
        /// DateTime.Parse uses the current culture. On failure, including null text, the error is
        /// reported and default(DateTime) is returned. DateTime and YearMonth follow the same
        /// steps.
        /// </summary>
        public DateTime Date()
        {
            var s = Reader.TextContent();
            DateTime d = new();
            try
            {
                d = System.DateTime.Parse(s);
            }
            catch (System.SystemException)
            {
                SendError(Reader.TextContent(), MsgTypeId.Error, @"Ungültiges Datum {0}!", s);
            }
            return d;
        }

        public DateTime DateTime()
        {
            var s = Reader.TextContent();
            DateTime d = new();
            try
            {
                d = System.DateTime.Parse(s);
            }
            catch (System.SystemException)
            {
                SendError(Reader.TextContent(), MsgTypeId.Error, @"Ungültige Zeit {0}!", s);
            }
            return d;
        }

        public DateTime YearMonth()
        {
            var s = Reader.TextContent();
            DateTime d = new();
            try
            {
                d = System.DateTime.Parse(s);
            }
            catch (System.SystemException)
            {
                SendError(Reader.TextContent(), MsgTypeId.Error, @"Ungültiges Datum {0}!", s);
            }
            return d;
        }

        public string Token()
        {
            return Reader.TextContent();
        }

        /// <summary>
        /// Rounds to nachKomma places with Math.Round's default midpoint-to-even rule. It then
        /// formats without group or decimal separators and measures the string, subtracting one
        /// when fractional digits are requested before comparing with len. Exceeding len only
        /// raises a DebugWarning, and the rounded value is returned anyway.
        /// </summary>
        public decimal Decimal(int len, int nachKomma)
        {
            decimal d = Math.Round(ConvertUtils.StringToDecimalInternal(Reader.TextContent(), null),nachKomma);
            int l = ConvertUtils.DecimalToString(d, new NumberFormatParams { DecimalDigits = nachKomma, 
                GroupSeparator ="", DecimalSeparator = "" }).Length;

            if(nachKomma != 0)
                l--;
            if(l > len)
            {
                SendError(Reader.ElementName(), MsgTypeId.DebugWarning, @"Zahl zu Lang! {0}[{1}]", l, len);
            }
            return d;
        }

        public int Integer()
        {
            return ConvertUtils.StringToInt(Reader.TextContent());
        }

        /// <summary>
        /// Accepts "true" or "false" in any case, and "1" or "0". The text is not trimmed, so
        /// surrounding whitespace makes it invalid, and invalid text yields false after a
        /// DebugWarning.
        /// </summary>
        public bool Boolean()
        {
            string s = Reader.TextContent();
            if (string.Compare(s, "false", StringComparison.OrdinalIgnoreCase) == 0 || string.CompareOrdinal(s, "0") == 0)
                return false;
            if (string.Compare(s, "true", StringComparison.OrdinalIgnoreCase) == 0 || string.CompareOrdinal(s, "1") == 0)
                return true;

            SendError(Reader.ElementName(), MsgTypeId.DebugWarning, @"Boolean ungültig! {0}", s);
            return false;
        }

        public double Double()
        {
            return ConvertUtils.StringToDouble(Reader.TextContent());
        }

        public string AnyUri()
        {
            return Reader.TextContent();
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException for invalid input, and this method does
        /// not catch it.
        /// </summary>
        public byte[] Base64Binary()
        {
            return Convert.FromBase64String(Reader.TextContent());
        }

        /// <summary>
        /// Must be paired with ComplexType_End. With mixed set, text nodes can also become the
        /// current node.
        /// </summary>
        public void ComplexType_Begin(bool mixed = false)
        {
            Reader.StepIn(mixed);
        }

        public void ComplexType_End()
        {
            Reader.StepOut();
        }

        /// <summary>
        /// A required element that does not match is reported but still treated as present, so the
        /// caller reads it and moves on. An optional element is only tested, with no message.
        /// </summary>
        public bool Element_Begin(string elemName, bool required = true)
        {
            bool b;
            if(required)
            {
                Match(elemName);
                b = true;
            }
            else
            {
                b = TestElement(elemName);
            }
            return b;
        }

        public void Element_End(string elemName = null)
        {
            if (elemName != null)
            {
                Reader.ElementName();
            }
            // Advances to the next sibling element, or to the next text node in mixed content.
            Reader.NextElement();
        }

        public void Match(string elemName)
        {
            string elemReaderName = Reader.ElementName();
            if (elemReaderName == null || elemName != elemReaderName)
                SendError(TextReaderStack(Reader.TextContent()), MsgTypeId.Error, "Tag '{0}' gelesen - '{1}' erwartet!", Element_PrintName(), elemName);
        }

        /// <summary>
        /// Shortens the text used as the message prefix. Null or empty gives "(null)", and a
        /// 250-character text keeps its first 100 characters followed by "[..]".
        /// </summary>
        private static string TextReaderStack(string content)
        {
            if (string.IsNullOrEmpty(content))
                return "(null)";
            if (content.Length > 100)
                return content.Substring(0, 100) + "[..]";
            return content;
        }

        public bool TestElement(string elemName)
        {
            return Reader.ElementName() != null && elemName == Reader.ElementName();
        }

        public string Element_PrintName()
        {
            return Reader.ElementName() ?? "(null)";
        }

        /// <summary>
        /// On success the reader stays in attribute mode, so content calls read the attribute until
        /// Attrib_End.
        /// </summary>
        public bool Attrib_Begin(string elemName, bool required = true)
        {
            if (Reader.Attrib_Set(elemName))
                return true;
            if(required)
            {
                SendError(Reader.TextContent(), MsgTypeId.Error, @"Erforderliches Attribut {0} nicht vorhanden!", elemName);
            }
            return false;
        }

        public void Attrib_End()
        {
            Reader.Attrib_Reset();
        }

        public string Attrib_Find(string attribName, bool required = true)
        {
            string s = null;
            if (Attrib_Begin(attribName, required))
            {
                s = Reader.TextContent();
                Attrib_End();
            }

            return s;
        }

        /// <summary>
        /// When an optional element is absent, the cursor does not move, so the next call tests the
        /// same node; this lets absent optional elements be skipped in document order. val then
        /// stays default(TVarType).
        /// </summary>
        public bool Element<TVarType>(string elemName, Func<TVarType> proc, out TVarType val, bool required = true)
        {
            val = default(TVarType);
            if (Element_Begin(elemName, required))
            {
                val = proc();
                Element_End();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Always requires the attribute, so a missing one is reported as an error before false is
        /// returned.
        /// </summary>
        public bool Attrib<TVarType>(string attribName, Func<TVarType> proc, out TVarType val)
        {
            val = default(TVarType);
            if (Attrib_Begin(attribName))
            {
                val = proc();
                Attrib_End();
                return true;
            }
            return false;
        }

        public override int Init()
        {
            return Reader.Init();
        }

        public override int Load(string filename)
        {
            return Reader.Load(filename);
        }

        public override int LoadFromString(string xml)
        {
            return Reader.LoadFromString(xml);
        }

        public override string TextContent(Whitespace ws = Whitespace.WsReplace)
        {
            return Reader.TextContent(ws);
        }

        public override string XmlContent()
        {
            return Reader.XmlContent();
        }

        public override string ElementName()
        {
            return Reader.ElementName();
        }

        public override string Namespace()
        {
            return Reader.Namespace();
        }

        public override void StepIn(bool bComplexContent = false)
        {
            Reader.StepIn(bComplexContent);
        }

        public override void StepOut()
        {
            Reader.StepOut();
        }

        public override bool IsNullElement()
        {
            return Reader.IsNullElement();
        }

        public override void NextElement()
        {
            Reader.NextElement();
        }

        public override bool Attrib_Set(string elemName)
        {
            return Reader.Attrib_Set(elemName);
        }

        public override void Attrib_Reset()
        {
            Reader.Attrib_Reset();
        }

        public override NodeType GetNodeType()
        {
            return Reader.GetNodeType();
        }

        ~XsdReader()
        {
            Dispose(false);
        }

        /// <summary>
        /// Nothing is released, and Reader is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
