/*
 * Walks a fully loaded XmlDocument with a single cursor node. Load or LoadFromString parses the
 * input, counts every element and puts the cursor on the root element. StepIn saves the cursor and
 * mixed-content flag on a stack and moves to the first child, NextElement moves across siblings,
 * and StepOut restores the saved position. Attrib_Set redirects the text, XML and name accessors
 * from the cursor to one of its attributes until Attrib_Reset. Each time the cursor lands on an
 * element, CurrentElement grows by one, so it can be compared with ElementCount.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;

namespace LanbeVio.FileOperations.AvaXml
{
    public partial class XmlDomReader : XmlReaderInterface
    {
        public XmlDomReader() {}

        private readonly XmlDocument  _pDomDoc = new XmlDocument();
        private XmlNode               _aktNode;
        private XmlAttribute          _attribNode;
        private bool                  _bAttribSet;
        private bool                  _bMixedContent;
        /// <summary>
        /// Holds the parent positions saved by StepIn, and each StepIn needs a matching StepOut to
        /// keep the cursor at the right depth.
        /// </summary>
        private readonly Stack<State> _stackState = new Stack<State>();
        private int                   _elementCount;
        /// <summary>
        /// Starts at 1 for the root element, where loading places the cursor without counting it.
        /// StepIn and NextElement add one for each further element reached.
        /// </summary>
        private                int    _currentElement = 1;

        protected class State
        {
            public readonly bool     BMixedContent;
            public readonly XmlNode  Node;

            public State(XmlNode n, bool bMixed)
            {
                BMixedContent = bMixed;
                Node = n;
            }
        }

        public override int ElementCount { get => _elementCount;
            set => _ = value;
        }

        public override int CurrentElement
        {
            get => _currentElement;
            set => _currentElement = value;
        }

        /// <summary>
        /// A null cursor is not saved, so StepIn from a null position pushes nothing.
        /// </summary>
        private void Push()
        {
            if(_aktNode != null)
                _stackState.Push(new State(_aktNode, _bMixedContent));
        }

        /// <summary>
        /// With nothing saved, the cursor becomes null and IsNullElement reports true.
        /// </summary>
        private void Pop()
        {
            if(_stackState.Count == 0)
            {
                _aktNode = null;
            }
            else
            {
                State s = _stackState.Pop();
                _aktNode = s.Node;
                _bMixedContent = s.BMixedContent;
            }
        }

        public override int Init()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 on success, 1 for input that is not well-formed XML and 2 when the file cannot
        /// be read. Other exceptions propagate. On failure the previous cursor is left as it was.
        /// </summary>
        public override int Load(string filename)
        {
            int r = 0;
            _pDomDoc.PreserveWhitespace = true;
            try
            {
                string p = FileHandler.GetShortenedPath(filename);
                _pDomDoc.Load(p);
                XmlNodeList list = _pDomDoc.GetElementsByTagName("*");
                _elementCount = list.Count;
                _aktNode = _pDomDoc.DocumentElement;
            }
            catch (XmlException)
            {
                r = 1;
            }
            catch (System.IO.IOException)
            {
                r = 2;
            }
            return r;
        }

        public override int LoadFromString(string xml)
        {
            int r = 0;
            _pDomDoc.PreserveWhitespace = true;
            try
            {
                _pDomDoc.LoadXml(xml);
                XmlNodeList list = _pDomDoc.GetElementsByTagName("*");
                _elementCount = list.Count;
                _aktNode = _pDomDoc.DocumentElement;
            }
            catch (XmlException)
            {
                r = 1;
            }
            catch (System.IO.IOException)
            {
                r = 2;
            }
            return r;
        }

        private static readonly Regex WsReplaceRegex = new("\\s");
        private static Regex WsReplace() => WsReplaceRegex;

        private static readonly Regex WsCollapseRegex = new("\\s+");
        private static Regex WsCollapse() => WsCollapseRegex;

        /// <summary>
        /// While an attribute is selected this reads the attribute's text; otherwise it reads the
        /// cursor's InnerText, which includes all descendant text. WsReplace turns each whitespace
        /// character into a space, while WsCollapse turns each run into one space without trimming.
        /// For example, "a\r\n b" becomes "a   b" or "a b". Returns null when nothing is selected.
        /// </summary>
        public override string TextContent(Whitespace ws = Whitespace.WsReplace)
        {
            string s;
            if (_bAttribSet)
            {
                if (_attribNode == null)
                    return null;
                s = _attribNode.InnerText;
            }
            else
            {
                if(_aktNode == null)
                    return null;
                s = _aktNode.InnerText;
            }
            s = ws switch
            {
                Whitespace.WsReplace  => WsReplace().Replace(s, " "),
                Whitespace.WsCollapse => WsCollapse().Replace(s, " "),
                _                     => s
            };

            return s;
        }

        public override string XmlContent()
        {
            string s;
            if (_bAttribSet)
            {
                if (_attribNode == null)
                    return null;
                s = _attribNode.InnerXml;
            }
            else
            {
                if (_aktNode == null)
                    return null;
                s = _aktNode.InnerXml;
            }
            return s;
        }

        public override string ElementName()
        {
            string s;
            if (_bAttribSet)
            {
                if (_attribNode == null)
                    return null;
                s = _attribNode.LocalName;
            }
            else
            {
                if (_aktNode == null)
                    return null;
                // Text nodes reached in mixed content have no element name and yield an empty
                // string rather than null.
                s = _aktNode.NodeType == XmlNodeType.Element ? _aktNode.LocalName : "";
            }
            return s;
        }

        /// <summary>
        /// Returns an empty string in attribute mode and for non-element cursor nodes, and null
        /// only for a null cursor.
        /// </summary>
        public override string Namespace()
        {
            string ns = "";
            if (!_bAttribSet)
            {
                if(_aktNode == null)
                    return null;
                if(_aktNode.NodeType == XmlNodeType.Element)
                    ns = _aktNode.NamespaceURI;
            }
            return ns;
        }

        /// <summary>
        /// Push runs before the flag is overwritten, so StepOut restores the parent's mode. Without
        /// mixed content only element children are visited; with it, text children are visited too.
        /// Comments and the whitespace-only nodes kept by PreserveWhitespace are skipped because
        /// their node types are neither Element nor Text. A node with no such child leaves the
        /// cursor null.
        /// </summary>
        public override void StepIn(bool complexContent = false)
        {
            Push();
            _bMixedContent = complexContent;
            if(_aktNode != null)
            {
                _aktNode = _aktNode.FirstChild;
                // Ersten Knoten Typ für ComplexContent suchen
                if (!_bMixedContent)
                {
                    while (_aktNode != null)
                    {
                        if (_aktNode.NodeType == XmlNodeType.Element)
                            break;
                        _aktNode = _aktNode.NextSibling;
                    }
                }
                else
                {
                    while(_aktNode != null)
                    {
                        if (_aktNode.NodeType == XmlNodeType.Element || _aktNode.NodeType == XmlNodeType.Text)
                            break;
                        _aktNode = _aktNode.NextSibling;
                    }
                }
                
                if(_aktNode?.NodeType == XmlNodeType.Element)
                    _currentElement++;
            }
        }

        public override void StepOut()
        {
            Pop();
        }

        public override bool IsNullElement()
        {
            return _aktNode == null;
        }

        /// <summary>
        /// Uses the filter set by the StepIn that entered this level. After the last matching
        /// sibling the cursor becomes null and stays null.
        /// </summary>
        public override void NextElement()
        {
            if(_aktNode != null)
            {
                // Nächsten Knoten Typ für ComplexContent suchen
                if (_bMixedContent)
                {
                    while(_aktNode != null)
                    {
                        _aktNode = _aktNode.NextSibling;
                        if(_aktNode == null || _aktNode.NodeType == XmlNodeType.Element || _aktNode.NodeType == XmlNodeType.Text)
                            break;
                    }
                }
                else
                {
                    while(_aktNode != null)
                    {
                        _aktNode = _aktNode.NextSibling;
                        if(_aktNode == null || _aktNode.NodeType == XmlNodeType.Element)
                            break;
                    }
                }
                if(_aktNode?.NodeType == XmlNodeType.Element)
                    _currentElement++;
            }
        }

        /// <summary>
        /// Looks the name up among the cursor node's attributes. On success, text, XML and name
        /// reads use the attribute until Attrib_Reset is called.
        /// </summary>
        public override bool Attrib_Set(string elemName)
        {
            if (_aktNode == null)
                return false;
            if (_aktNode.Attributes != null)
                _attribNode = _aktNode.Attributes[elemName];
            if (_attribNode == null)
                return false;

            _bAttribSet = true;
            return true;
        }

        public override void Attrib_Reset()
        {
            _attribNode = null;
            _bAttribSet = false;
        }

        /// <summary>
        /// Only element, attribute and text nodes map to a specific value; any other node or a null
        /// cursor gives NodeUnknown.
        /// </summary>
        public override NodeType GetNodeType()
        {
            var type = NodeType.NodeUnknown;
            if (_aktNode != null)
            {
                type = _aktNode.NodeType switch
                {
                    XmlNodeType.Element   => NodeType.NodeElement,
                    XmlNodeType.Attribute => NodeType.NodeAttrib,
                    XmlNodeType.Text      => NodeType.NodeText,
                    _                     => type
                };
            }
            return type;
        }
    }
}
