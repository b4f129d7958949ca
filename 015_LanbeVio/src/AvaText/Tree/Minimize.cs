/*
 * Strips from a tree every style value that only repeats what an enclosing node already sets, so
 * each node keeps just its differences. writtenStyle holds the style in effect at the current
 * depth. Each container pushes a copy of it onto stackStyle, replaces its own Style with the part
 * not yet in effect, merges that part into writtenStyle, and pops after its children to restore
 * the outer state. Text runs receive only the font values that differ from writtenStyle. Every
 * push must be matched by a pop in the same method.
 */
using System.Collections.Generic;

namespace LanbeVio.AvaText.Tree
{
    /* erzeugt einen gelöschten Baum in Markdown, bei dem alle Infos, die vorher im Baum standen,
     * gelöscht werden. Die einzigen Infos, die bleiben sind
     * - Listeninformationen   
     * - Attachmentinformationen, die aber im Editor nicht angezeigt werden müssen
     * - unterschiede in Schriftart-, -stil, -größe, -farbe
     */
    public class Minimize : TraverserBase
    {
        // der Style, der vor diesem geschrieben wurde (ParagraphStyle, wird für alle anderen Styles verwendet)
        private ParagraphStyle writtenStyle;

        // stackStyle brauchen wir unbedingt für Tabellen, da ansonsten die Größe nicht mehr stimmt
        private readonly Stack<ParagraphStyle> stackStyle;

        public Minimize ()
            : base()
        {
            writtenStyle = null;
            stackStyle = new ();
        }

        public void Do(Node root)
        {
            Write_Knoten((Node)root, true);
        }


        private void PopStyle()
        {
            writtenStyle = stackStyle.Pop();
        }

        private void PushWrittenStyle()
        {
            // A copy is pushed because Unite later changes writtenStyle in place; pushing the
            // reference itself would make PopStyle restore the already changed object.
            stackStyle.Push(ParagraphStyle.Copy(writtenStyle, true));
        }

        private ParagraphStyle PushStyle(ParagraphStyle style)
        {
            PushWrittenStyle();

            ParagraphStyle newnewstyle = ParagraphStyle.Copy(style, true);
            if(newnewstyle != null)
            {
                // This removes what writtenStyle already sets. If nothing is left, for example
                // when a paragraph repeats exactly the enclosing values, the node's Style becomes
                // null.
                ParagraphStyle.Difference(newnewstyle, writtenStyle);
                if (newnewstyle.IsEmpty())
                    newnewstyle = null;
            }

            // At the outermost level nothing is in effect yet, so the reduced style is copied
            // instead of being united into a null.
            if (writtenStyle == null)
                writtenStyle = ParagraphStyle.Copy(newnewstyle, true);
            else
                ParagraphStyle.Unite(writtenStyle, newnewstyle);
            return newnewstyle;
        }

        private TableCellStyle PushStyle(TableCellStyle style)
        {
            // The paragraph part is reduced through the common overload, and Combine joins that
            // result with the cell style passed in; the row and table overloads work the same way.
            return TableCellStyle.Combine(PushStyle((ParagraphStyle)style), style);
        }

        private TableRowStyle PushStyle(TableRowStyle style)
        {
            return TableRowStyle.Combine(PushStyle((ParagraphStyle)style), style);
        }

        private TableStyle PushStyle(TableStyle style)
        {
            return TableStyle.Combine(PushStyle((ParagraphStyle)style), style);
        }

        private FontStyle GetCurrentFont (FontStyle style)
        {
            FontStyle newnewstyle = FontStyle.Copy(style, true);
            if (newnewstyle != null && writtenStyle != null)
                FontStyle.Difference(newnewstyle, writtenStyle);
            if (FontStyle.IsEmpty(newnewstyle))
                newnewstyle = null;
            return newnewstyle;
        }

        protected override void Write_Reset()
        {
            base.Write_Reset();
            // Clearing both fields lets one instance start over on another tree.
            writtenStyle = null;
            stackStyle.Clear();
        }

        protected override void Write_Root(Root kn, bool mitParagraph)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, mitParagraph);
            PopStyle();
        }

        protected override void Write_Table(Table kn)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_TableRow(TableRow kn)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_TableCell(TableCell kn)
        {
            kn.Style = PushStyle(kn.Style);
            // The paragraph flag is true only when the cell has more than one child.
            Write_Children(kn, kn.CountChildren() > 1);
            PopStyle();
        }

        protected override void Write_TableCellHeading(TableCellHeading kn)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, kn.CountChildren() > 1);
            PopStyle();
        }

        protected override void Write_List(ListBase kn, bool ordered)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_ListEntry(ListEntry kn)
        {
            // The entry's own Style is not replaced here, but its values still join writtenStyle,
            // so its children are reduced against them; Region does the same.
            PushStyle(kn.Style);
            Write_Children(kn, kn.CountChildren() > 1);
            PopStyle();
        }

        protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_SoftBreak()
        {
        }

        protected override void Write_Text(TextRun kn)
        {
            // Text runs push nothing; their Style is only reduced against writtenStyle, which
            // stays unchanged.
            kn.Style = GetCurrentFont(kn.Style);
        }

        protected override void Write_Image(Image kn)
        {
        }

        /// <summary>
        /// Gap nodes are left as they are, and their children are not visited.
        /// </summary>
        protected override void Write_Luecke(Luecke kn)
        {
        }

        protected override void Write_Region(Region kn)
        {
            PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_Div(Div kn, bool mitParagraph)
        {
            kn.Style = PushStyle(kn.Style);
            Write_Children(kn, true);
            PopStyle();
        }

        protected override void Write_Attachment(Attachment kn)
        {
        }

        protected override void Write_PageBreak()
        {
        }

        protected override void Write_TabStop(TabStop kn)
        {
        }
    }
}
