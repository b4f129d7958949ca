/*
 * Typed front end over the namespace-aware XML writer for A2063 output, with A2063Names supplying
 * the names. Each overload casts its A2063 tag to Enum and calls the base method of the same name.
 * One constructor targets a named file, with optional indentation. The other takes only a flag for
 * omitting the XML declaration and passes no file name.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.AvaXml;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public class A2063Writer: XmlWriterNs
    {
        public A2063Writer(string filename, bool bIndent, AvaError ae) : base(new A2063Names(), filename, bIndent, ae)
        {}
        public A2063Writer(bool omitxmldeclaration, AvaError ae) : base(new A2063Names(), omitxmldeclaration, ae)
        {
        }
        /// <summary>
        /// The one-argument form passes a null namespace to the base.
        /// </summary>
        public void BeginElement(A2063 tag) => BeginElement((Enum)tag, null);
        public void BeginElement(A2063 tag, string ns) => BeginElement((Enum)tag, ns);
        public void BeginElementAttribs(A2063 tag) => BeginElementAttribs((Enum)tag);
        /// <summary>
        /// Leaving out the tag, or passing A2063.unknown, forwards null instead of a token.
        /// </summary>
        public void EndElement(A2063 tag = A2063.unknown) { if (tag == A2063.unknown) { EndElement(null); return; } EndElement((Enum)tag); }
        public void Attribs( A2063 tag, string value) => Attribs((Enum)tag, value);
        /// <summary>
        /// EndElement true closes the element right after its attributes, as an empty element.
        /// </summary>
        public new void EndAttribs(bool EndElement = false) => base.EndAttribs(EndElement);
        public void AttribsNumber(A2063 tag, int value) => AttribsNumber((Enum)tag, value);
        public void EmptyElement(A2063 tag) => EmptyElement((Enum)tag);
        /// <summary>
        /// minLen and maxLen pass through unchanged and both default to 0. The int result is
        /// whatever the base method returns.
        /// </summary>
        public int NormalizedString(A2063 tag, string text, Whitespace ws, int minLen = 0, int maxLen = 0) => NormalizedString((Enum)tag, text, ws, minLen, maxLen);
        public void XsString(A2063 tag, string s) => XsString((Enum)tag, s);
        public void Number(A2063 tag, int n) => Number((Enum)tag, n);
        public void XsBoolean(A2063 tag, bool b) => XsBoolean((Enum)tag, b);
        public void Decimal(A2063 tag, decimal val, int nk) => Decimal((Enum)tag, val, nk);
        public void WriteDatum(A2063 tag, DateTime d) => WriteDatum((Enum)tag, d);
        public void WriteDatumZeit(A2063 tag, DateTime d) => WriteDatumZeit((Enum)tag, d);
    }
}
