/*
 * Builds a node tree from a fresh Root by appending each new child to AktKnoten, the current
 * insertion node. PushKnoten saves the current node on a stack and makes another node current, and
 * PopKnoten restores it, so pushes and pops must pair up. SwapAktKnoten treats the stack top as
 * the parent whose child slot it replaces. ToString prints the tree as indented type names.
 */
using System.Collections.Generic;

namespace LanbeVio.AvaText.Tree
{
    public class Builder
    {
        public Node AktKnoten;
        private readonly Root _rootKnoten;
        private readonly Stack<Node> _stackKnoten;

        public Builder()
        {
            _rootKnoten = new Root();
            AktKnoten = _rootKnoten;
            _stackKnoten = new Stack<Node>();
        }

        public Root Root()
        {
            return _rootKnoten;
        }

        public Node AddChild(Node kn)
        {
            return AktKnoten.AddChild(kn);
        }

        public void PushKnoten(Node kn)
        {
            _stackKnoten.Push(AktKnoten);
            AktKnoten = kn;
        }

        public void PopKnoten()
        {
            AktKnoten = _stackKnoten.Pop();
        }

        /// <summary>
        /// Requires an earlier PushKnoten, because the stack top must be the parent holding
        /// AktKnoten; Stack.Peek throws InvalidOperationException on an empty stack. Every child
        /// slot that is reference-equal to AktKnoten receives kn, kn becomes current, and the old
        /// current node is handed back through kn.
        /// </summary>
        public void SwapAktKnoten(ref Node kn)
        {
            Node parent = _stackKnoten.Peek();
            for (int i = 0; i < parent.Children.Count; i++)
            {
                if (ReferenceEquals(parent.Children[i], AktKnoten))
                {
                    parent.Children[i] = kn;
                }
            }

            Node knTemp = AktKnoten;
            AktKnoten = kn;
            kn = knTemp;
        }

        public override string ToString()
        {
            return NodeToString(_rootKnoten, 0);
        }

        /// <summary>
        /// Each depth level adds two spaces. For example, a Root holding one Paragraph with one
        /// TextRun gives three lines: Root, then Paragraph after two spaces, then TextRun after
        /// four.
        /// </summary>
        private static string NodeToString(Node node, int indent)
        {
            if (node == null)
            {
                return string.Empty;
            }

            string indentString = new string(' ', indent * 2); // Indentation based on depth
            string result = $"{indentString}{node.Type}";

            if (node.Children != null && node.Children.Count > 0)
            {
                foreach (var child in node.Children)
                {
                    result += "\n" + NodeToString(child, indent + 1);
                }
            }

            return result;
        }
    }
}
