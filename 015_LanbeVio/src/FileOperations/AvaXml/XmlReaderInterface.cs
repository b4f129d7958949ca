// ReSharper disable MemberCanBeProtected.Global


namespace LanbeVio.FileOperations.AvaXml
{
    /// <summary>
    /// Cursor contract shared by XmlDomReader and the XsdReader wrapper. Callers move with StepIn,
    /// NextElement and StepOut, and the content methods read the node under the cursor. In
    /// XmlDomReader, Load and LoadFromString return 0 on success and a nonzero code otherwise.
    /// </summary>
    public abstract class XmlReaderInterface
    {
        public abstract int ElementCount { get; set; }
        public abstract int CurrentElement { get; set; }
        public abstract int Init();
        public abstract int Load(string filename);
        public abstract int LoadFromString(string xml);
        public abstract string TextContent(Whitespace ws = Whitespace.WsReplace);
        public abstract string XmlContent();
        public abstract string ElementName();
        public abstract string Namespace();
        public abstract void StepIn(bool bComplexContent = false);
        public abstract void StepOut();
        public abstract bool IsNullElement();
        public abstract void NextElement();
        public abstract bool Attrib_Set(string elemName);
        public abstract void Attrib_Reset();
        public abstract NodeType GetNodeType();
    }
}
