namespace LanbeVio.AvaText.Tree
{
    public static class TreeA2063
    {
        /// <summary>
        /// Recursive and in place: each child slot is overwritten with its replacement. A converted
        /// node keeps the same Children list object rather than a copy, and the conversion drops
        /// all other fields of the old node.
        /// </summary>
        public static Node ChangeNodeTypes(Node node)
        {
            if (node != null)
            {
                switch (node.Type)
                {
                    case Node.NodeType.TableCellHeading:
                        node = new TableCell(((TableCellHeading)node).Style)
                        {Children = node.Children};
                        break;
                    case Node.NodeType.Div:
                        // A Div becomes a normal paragraph with heading level 0. Paragraph and
                        // ListEntry nodes have their own NodeTypes and are left unchanged.
                        node = new Paragraph(0, ((Div)node).Style)
                        { Children = node.Children };
                        break;
                }

                for (int i = 0; i < node.Children.Count; i++)
                {
                    node.Children[i] = ChangeNodeTypes(node.Children[i]);
                }
            }

            return node;
        }

        /// <summary>
        /// Bringt einen Solldesignbaum in ein Format, dass ASCII2063 kompatibel ist.
        /// Ersetzt Tabellenüberschriften durch Zellen, normale Divs durch Absätze, filtert Stylangaben usw.
        /// Fügt wenn notwendig Absätze ein.
        /// </summary>
        /// <param name="root">Rootknoten eines Textes</param>
        /// <returns>Der bearbeitete Rootknoten</returns>
        public static Node MakeKompatibel(Node root)
        {
            // The order of these steps matters. Styles are completed first, while regions still
            // pass their inherited styles down. Regions are dissolved before node types are
            // changed and styles are filtered. Loose text is wrapped into paragraphs last, after
            // the dissolving may have lifted text up to the root.
            Traverser.Vervollstaendige(root);
            Node.ExplodeNodes(root, Node.NodeType.Region);
            root = Node.RemoveNodes(root,
                Node.NodeType.Pagebreak,
                Node.NodeType.TabStop,
                Node.NodeType.Attachment);
            root = ChangeNodeTypes(root);
            FilterStyles.Filter(root, new StyleFilterA2063());
            // regions = false: only root-level text runs, soft breaks and gaps are gathered into
            // paragraphs.
            Node.FreeNodesToParagraph(root, false);
            return root;
        }
    }
}
