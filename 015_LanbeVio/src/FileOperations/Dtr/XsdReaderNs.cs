using System;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.FileOperations.AvaXml
{
    /// <summary>
    /// Results of the readers' Init and Load: 0 success, 1 malformed XML, 2 the file could not be read.
    /// </summary>
    public enum ResultId
    {
        Success = 0,
        Error = 1,
        Fatal = 2
    }

    /// <summary>
    /// XSD reader that names elements and attributes by enum tokens: the token table Tt turns each
    /// token into its tag name, which the string members of XsdReader then match. Base of
    /// A2063Reader; the GAEB XML reader uses it directly.
    /// </summary>
    public class XsdReaderNs : XsdReader
    {
        public ITokenTable Tt;

        public XsdReaderNs(ITokenTable tt, XmlReaderInterface rd, AvaError ae) : base(rd, ae)
        {
            Tt = tt;
        }

        private string Name(Enum token) => token == null ? null : Tt.ToString(token);

        public bool Element_Begin(Enum tokenElem, bool required = true) => Element_Begin(Name(tokenElem), required);

        public void Element_End(Enum tokenElem) => Element_End(Name(tokenElem));

        public bool Attrib_Begin(Enum tokenAttrib, bool required = true) => Attrib_Begin(Name(tokenAttrib), required);

        public string Attrib_Find(Enum tokenAttrib, bool required = true) => Attrib_Find(Name(tokenAttrib), required);

        public bool TestElement(Enum tokenElem) => TestElement(Name(tokenElem));

        public bool Element<TVarType>(Enum tokenName, Func<TVarType> proc, out TVarType val, bool required = true)
            => Element(Name(tokenName), proc, out val, required);

        /// <summary>
        /// An element whose content proc reads into the object passed in.
        /// </summary>
        public bool Group<TVarType>(Enum tokenName, Action<TVarType> proc, TVarType val, bool required = true)
        {
            if (!Element_Begin(Name(tokenName), required))
                return false;
            proc(val);
            Element_End();
            return true;
        }

        /// <summary>
        /// A missing optional attribute leaves val at its default and is not reported.
        /// </summary>
        public bool Attrib<TVarType>(Enum attribName, Func<TVarType> proc, out TVarType val, bool required = true)
        {
            val = default;
            if (!Attrib_Begin(Name(attribName), required))
                return false;
            val = proc();
            Attrib_End();
            return true;
        }

        /// <summary>
        /// An element read by proc that gives back no value.
        /// </summary>
        public bool Element_Void(Enum tokenName, Action proc, bool required = true)
        {
            if (!Element_Begin(Name(tokenName), required))
                return false;
            proc();
            Element_End();
            return true;
        }

        /// <summary>
        /// Returns the 1-based index of the token that names the current element, 0 if none does.
        /// A required choice with no match is reported.
        /// </summary>
        public int Choice(bool required, params Enum[] tokens)
        {
            for (int i = 0; i < tokens.Length; i++)
            {
                if (TestElement(tokens[i]))
                    return i + 1;
            }
            if (required)
                SendError(Element_PrintName(), MsgTypeId.Error, "Tag '{0}' gelesen - '{1}' erwartet!", Element_PrintName(),
                    string.Join("|", Array.ConvertAll(tokens, Name)));
            return 0;
        }

        /// <summary>
        /// Maps the text of the current node to a value: pairs holds token, value, token, value ….
        /// Text that matches no token gives defaultValue; it is reported as an error when required,
        /// else as a warning.
        /// </summary>
        public object Enum(bool required, object defaultValue, params object[] pairs)
        {
            string s = Token();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                if (s == Name((Enum)pairs[i]))
                    return pairs[i + 1];
            }
            SendError(Element_PrintName(), required ? MsgTypeId.Error : MsgTypeId.Warning, "Aufzählung {0} ungültig!", s);
            return defaultValue;
        }

        /// <summary>
        /// Like Enum, for values held as one character; text that matches no token gives '\0'.
        /// </summary>
        public CharMb EnumToChar(bool required, params object[] pairs)
        {
            return new CharMb { Value = (char)Enum(required, '\0', pairs) };
        }
    }
}
