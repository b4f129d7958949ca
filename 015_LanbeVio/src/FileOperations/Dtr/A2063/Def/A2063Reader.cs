/*
 * Typed front end over the base XSD reader for A2063 files. Every overload takes an A2063 token,
 * casts it to Enum and forwards it to the base method of the same name, so callers need no casts.
 * The base is built from an A2063Names instance, an XmlDomReader and the caller's error handler.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.AvaXml;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    public class A2063Reader : XsdReaderNs 
    {
        public A2063Reader(AvaError errorHandler): base(new A2063Names(), new XmlDomReader(), errorHandler)
        {
        }
        public bool Element_Begin(A2063 tokenElem, bool required = true) => Element_Begin((Enum)tokenElem, required);
        public void Element_End(A2063 tokenElem = A2063.unknown) {
            // A2063.unknown is the default, so a bare Element_End() passes null to the base
            // instead of the unknown token.
            if (tokenElem == A2063.unknown) { Element_End(null); return; }
            Element_End((Enum)tokenElem);
        }
        public bool Attrib_Begin(A2063 tokenAttrib, bool required = true) => Attrib_Begin((Enum)tokenAttrib, required);
        public string Attrib_Find(A2063 tokenAttrib, bool required = true) => Attrib_Find((Enum)tokenAttrib, required);
        public bool TestElement(A2063 tokenElem) => TestElement((Enum)tokenElem);
        public bool Element<TVarType>(A2063 tokenName, Func<TVarType> proc, out TVarType val, bool exc = true) => Element((Enum)tokenName, proc, out val, exc);
        public bool Group<TVarType>(A2063 tokenName, Action<TVarType> proc, TVarType val, bool required = true) => Group((Enum)tokenName, proc, val, required);
        public bool Attrib<TVarType>(A2063 attribName, Func<TVarType> proc, out TVarType val, bool required = true) => Attrib((Enum)attribName, proc, out val, required);
        public bool Element_Void(A2063 tokenName, Action proc, bool required = true) => Element_Void((Enum)tokenName, proc, required);

    }
}
