/*
 * Base class for depth-first walks over a node tree. Write_Knoten dispatches on a node's Type to
 * one virtual method per kind; container defaults recurse through Write_Children and most leaf
 * defaults do nothing. Subclasses override these methods to act before, around or after the
 * descent. StackParent holds the chain of containers being walked. The mitParagraph flag is passed
 * to each child's visit: most containers pass true, cells and list entries pass true only with
 * more than one child, and Root and the top call pass on the flag they received.
 */
namespace LanbeVio.AvaText.Tree
{
    using System.Collections.Generic;

    public class TraverserBase
    {
        /// <summary>
        /// Pushed and popped only in Write_Children, so while a node is visited the top is its
        /// direct parent. The stack is empty while the top node itself is visited.
        /// </summary>
        protected Stack<Node> StackParent;

        protected TraverserBase()
        {
            this.StackParent = new Stack<Node>();
        }

        /// <summary>
        /// Called by Write_Knoten before Write_Root, so that overrides can clear their own per-walk
        /// state.
        /// </summary>
        protected virtual void Write_Reset()
        {
            this.StackParent.Clear();
        }

        protected virtual void Write_Root(Root kn, bool mitParagraph)
        {
            this.Write_Children(kn, mitParagraph);
        }

        protected virtual void Write_Table(Table kn)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_TableRow(TableRow kn)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_TableCell(TableCell kn)
        {
            // One child gives false and several give true. For example, a cell holding a single
            // Paragraph visits it with false, while two Paragraphs are both visited with true.
            this.Write_Children(kn, kn.CountChildren() > 1);
        }

        protected virtual void Write_TableCellHeading(TableCellHeading kn)
        {
            this.Write_Children(kn, kn.CountChildren() > 1);
        }

        protected virtual void Write_List(ListBase kn, bool ordered)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_ListEntry(ListEntry kn)
        {
            this.Write_Children(kn, kn.CountChildren() > 1);
        }

        protected virtual void Write_Paragraph(Paragraph kn, bool mitParagraph)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_SoftBreak()
        {
        }

        protected virtual void Write_Text(TextRun kn)
        {
        }

        protected virtual void Write_Image(Image kn)
        {
        }

        protected virtual void Write_Luecke(Luecke kn)
        {
            // Luecke nodes are walked into by default, although in the code shown they are built
            // without children.
            this.Write_Children(kn, true);
        }

        protected virtual void Write_Region(Region kn)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_Div(Div kn, bool mitParagraph)
        {
            this.Write_Children(kn, true);
        }

        protected virtual void Write_Attachment(Attachment kn)
        {
        }

        protected virtual void Write_PageBreak()
        {
        }

        protected virtual void Write_TabStop(TabStop kn)
        {
        }

        protected virtual void Write_Children(Node parent, bool mitParagraph)
        {
            // Because foreach is used, the parent's child list must not gain or lose entries
            // during a child's visit, or the enumerator throws InvalidOperationException. An
            // exception during a visit leaves the parent on the stack until the next Write_Reset.
            this.StackParent.Push(parent);
            foreach (Node item in parent.Children)
            {
                this.Write_Knoten(item, mitParagraph);
            }

            this.StackParent.Pop();
        }

        protected virtual void Write_Knoten(Node kn, bool mitParagraph)
        {
            // A null node is ignored.
            if (kn != null)
            {
                switch (kn.Type)
                {
                    // Every enum member has a case, so this default only catches values outside
                    // the named members.
                    default:
                        return;
                    case Node.NodeType.Root:
                        // Each Root starts a fresh walk by clearing state before its children are
                        // visited.
                        this.Write_Reset();
                        this.Write_Root((Root)kn, mitParagraph);
                        return;
                    case Node.NodeType.Paragraph:
                        this.Write_Paragraph((Paragraph)kn, mitParagraph);
                        return;
                    case Node.NodeType.TextRun:
                        this.Write_Text((TextRun)kn);
                        return;
                    case Node.NodeType.Softbreak:
                        this.Write_SoftBreak();
                        return;
                    case Node.NodeType.Table:
                        this.Write_Table((Table)kn);
                        return;
                    case Node.NodeType.TableRow:
                        this.Write_TableRow((TableRow)kn);
                        return;
                    case Node.NodeType.TableCell:
                        this.Write_TableCell((TableCell)kn);
                        return;
                    case Node.NodeType.TableCellHeading:
                        this.Write_TableCellHeading((TableCellHeading)kn);
                        return;
                    case Node.NodeType.OrderedList:
                        // Both list classes go to one method; the ordered flag is chosen by Type.
                        this.Write_List((OrderedList)kn, true);
                        return;
                    case Node.NodeType.UnorderedList:
                        this.Write_List((UnorderedList)kn, false);
                        return;
                    case Node.NodeType.ListEntry:
                        this.Write_ListEntry((ListEntry)kn);
                        return;
                    case Node.NodeType.Image:
                        this.Write_Image((Image)kn);
                        return;
                    case Node.NodeType.Luecke:
                        this.Write_Luecke((Luecke)kn);
                        return;
                    case Node.NodeType.Div:
                        this.Write_Div((Div)kn, mitParagraph);
                        return;
                    case Node.NodeType.Pagebreak:
                        this.Write_PageBreak();
                        return;
                    case Node.NodeType.TabStop:
                        this.Write_TabStop((TabStop)kn);
                        return;
                    case Node.NodeType.Region:
                        this.Write_Region((Region)kn);
                        return;
                    case Node.NodeType.Attachment:
                        this.Write_Attachment((Attachment)kn);
                        return;
                }
            }
        }
    }
}
