/*
 * Walks a tree and overwrites each node's style with its resolved form, merged with the styles of
 * the enclosing nodes. Before a container is entered, a StackEntry saves the inherited paragraph
 * style and the inherited horizontal and vertical cell alignment; PopStyle restores them after the
 * children, so each PushStyle here is followed by one PopStyle. Tables clear the inherited
 * alignment, rows set it, and cells fall back to it. Text runs receive the inherited font merged
 * with their own. Write_Reset empties the stack and the current style when a Root is reached.
 */
using System.Collections.Generic;

namespace LanbeVio.AvaText.Tree
{
  public class Complete : TraverserBase
  {
    /// <summary>
    /// Vervollständiger Style für aktuellen Knoten
    /// </summary>
    private ParagraphStyle curStyle;
    /// <summary>
    /// Gestackter Style für aktuellen Knoten
    /// </summary>
    private readonly Stack<StackEntry> stackStyle;
    /// <summary>
    /// Vervollständigtes Tabellenzellenformat
    /// </summary>
    private CellAlign? curHorizAlign;
    /// <summary>
    /// Null means no alignment is inherited. The value stays null until a row sets it, and every
    /// PopStyle puts back the value saved on entry.
    /// </summary>
    private CellAlign? curVertAlign;

    public Complete() : base()
    {
      curStyle = null;
      stackStyle = new Stack<StackEntry>();
      curHorizAlign = null;
      curVertAlign = null;
    }

    /// <summary>
    /// Starts the walk with mitParagraph true; because the base dispatch calls Write_Reset on a
    /// Root node, state from an earlier run is cleared first.
    /// </summary>
    public void Do(Node root)
    {
      Write_Knoten(root, true);
    }

    /// <summary>
    /// Horizalign and Vertalign are saved with the style, so leaving any node restores the
    /// inherited cell alignment to its earlier value.
    /// </summary>
    private void Push(ParagraphStyle style)
    {
      stackStyle.Push(new StackEntry(style, curHorizAlign, curVertAlign));
    }

    /// <summary>
    /// Restores the three values saved by the matching Push. Stack.Pop throws
    /// InvalidOperationException if it is called more often than Push.
    /// </summary>
    private void PopStyle()
    {
      StackEntry pop = stackStyle.Pop();
      curStyle = pop.Style;
      curHorizAlign = pop.Horizalign;
      curVertAlign = pop.Vertalign;
    }

    /// <summary>
    /// Saves the inherited state, then builds the node's complete style. With nothing inherited,
    /// the result is a copy of the node's own style. Otherwise, the node's style is united into a
    /// copy of the inherited one, and the result becomes null if that leaves it empty. The result
    /// is returned so the caller can store it on the node.
    /// </summary>
    private ParagraphStyle PushStyle(ParagraphStyle style)
    {
      Push(curStyle);
      ParagraphStyle result = ParagraphStyle.Copy(curStyle, true);
      if (result == null)
      {
        result = ParagraphStyle.Copy(style, true);
      }
      else
      {
        ParagraphStyle.Unite(result, style);
        if (result.IsEmpty())
        {
          result = null;
        }
      }

      // Children inherit result.Inherit() rather than the full merged style, and they inherit null
      // when the result is null.
      curStyle = result?.Inherit();
      return result;
    }

    /// <summary>
    /// The paragraph part is merged first, which also saves the stack entry; then the cell-specific
    /// settings are united in. If the row set horizalign and the cell has none, the cell's result
    /// takes the row's value. The inherited alignment itself is left unchanged here.
    /// </summary>
    private TableCellStyle PushStyle(TableCellStyle style)
    {
      ParagraphStyle ps = PushStyle((ParagraphStyle)style);
      TableCellStyle result = ps == null ? new TableCellStyle() : new TableCellStyle(ps);
      TableCellStyle.Unite(result, style);

      if (result.horizalign == null)
      {
        result.horizalign = curHorizAlign;
      }
      if (result.vertalign == null)
      {
        result.vertalign = curVertAlign;
      }
      if (result.IsEmpty())
      {
        result = null;
      }

      return result;
    }

    /// <summary>
    /// The row's resolved alignments become the inherited values for its cells. They are read
    /// before the emptiness check, and PopStyle brings back the earlier values when the row ends.
    /// </summary>
    private TableRowStyle PushStyle(TableRowStyle style)
    {
      ParagraphStyle ps = PushStyle((ParagraphStyle)style);
      TableRowStyle result = ps == null ? new TableRowStyle() : new TableRowStyle(ps);
      TableRowStyle.Unite(result, style);

      curHorizAlign = result.horizalign;
      curVertAlign = result.vertalign;
      if (result.IsEmpty())
      {
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Clearing the alignment keeps the cells of a nested table from inheriting the alignment of
    /// the outer row. The outer values were saved by the inner PushStyle call and return at
    /// PopStyle.
    /// </summary>
    private TableStyle PushStyle(TableStyle style)
    {
      ParagraphStyle ps = PushStyle((ParagraphStyle)style);
      curHorizAlign = null;
      curVertAlign = null;
      TableStyle result = ps == null ? new TableStyle() : new TableStyle(ps);
      TableStyle.Unite(result, style);
      if (result.IsEmpty())
      {
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Text runs push nothing. The font part of the inherited paragraph style is copied and the
    /// run's own style is united into it; with nothing inherited, only the run's style is copied.
    /// An empty result becomes null.
    /// </summary>
    private FontStyle GetCurrentFont(FontStyle style)
    {
      FontStyle result;
      if (curStyle == null)
      {
        result = FontStyle.Copy(style, true);
      }
      else
      {
        result = FontStyle.Copy(curStyle, true);
        FontStyle.Unite(result, style);
      }
      if (FontStyle.IsEmpty(result))
      {
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Runs whenever the base dispatch meets a Root, so a new tree does not see the style or stack
    /// left from a previous walk.
    /// </summary>
    protected override void Write_Reset()
    {
      base.Write_Reset();
      this.curStyle = null;
      this.stackStyle.Clear();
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
      // Children get mitParagraph true only when the cell has more than one child, matching the
      // base traverser and Dumper.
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

    /// <summary>
    /// The merged style is only passed down to the children; the entry's own Style field is not
    /// reassigned, unlike Write_Paragraph.
    /// </summary>
    protected override void Write_ListEntry(ListEntry kn)
    {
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
      // A run is a leaf here. Its style is replaced by the complete font, or by null when nothing
      // is set.
      kn.Style = GetCurrentFont(kn.Style);
    }

    protected override void Write_Image(Image kn)
    {
    }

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

    /// <summary>
    /// Snapshot of the inherited style and alignments, taken on entry to a node and restored on
    /// exit.
    /// </summary>
    public class StackEntry
    {
      public ParagraphStyle Style;
      public CellAlign? Horizalign;
      public CellAlign? Vertalign;

      public StackEntry(ParagraphStyle ps, CellAlign? h, CellAlign? v)
      {
        this.Style = ps;
        this.Horizalign = h;
        this.Vertalign = v;
      }
    }
  }
}
