/*
 * Feeds a tree to a WriterBase as a sequence of calls, using one traversal from TraverserBase.
 * Each container override emits its begin call, then its children, then the matching end call, so
 * the writer receives properly nested pairs; leaves map to single calls. Dump brackets the walk
 * with Start and Finish.
 */
using System.Xml;


namespace LanbeVio.AvaText.Tree
{
  public class Dumper : TraverserBase
  {
    private readonly WriterBase _iout;

    public Dumper(WriterBase conv) : base()
    {
      _iout = conv;
    }

    public void Dump(Node root)
    {
      // Start comes before any node call, and Finish is reached on success with null or after an
      // XmlException with that exception. Other exception types propagate without Finish.
      _iout.Start();
      try
      {
        Write_Knoten(root, true);
        _iout.Finish(null);
      }
      catch (XmlException ex)
      {
        // The writer receives the XmlException so it can end its output; the exception is not
        // rethrown.
        _iout.Finish(ex);
      }
    }

    protected override void Write_Root(Root kn, bool mitParagraph)
    {
      // A Root emits no begin or end pair; its style is given to the writer as the default style
      // before the children.
      _iout.DefaultStyle(kn.Style);
      Write_Children(kn, mitParagraph);
    }

    protected override void Write_Table(Table kn)
    {
      _iout.BeginTable(kn.Style);
      Write_Children(kn, true);
      _iout.EndTable();
    }

    protected override void Write_TableRow(TableRow kn)
    {
      _iout.BeginTableRow(kn.Style);
      Write_Children(kn, true);
      _iout.EndTableRow();
    }

    protected override void Write_TableCell(TableCell kn)
    {
      _iout.BeginTableCell(kn.Style);
      // A cell with a single child passes mitParagraph false, so a lone plain Paragraph inside it
      // is written without paragraph markup.
      Write_Children(kn, kn.CountChildren() > 1);
      _iout.EndTableCell();
    }

    protected override void Write_TableCellHeading(TableCellHeading kn)
    {
      _iout.BeginTableCellHeading(kn.Style);
      Write_Children(kn, kn.CountChildren() > 1);
      _iout.EndTableCellHeading();
    }

    protected override void Write_List(ListBase kn, bool ordered)
    {
      _iout.BeginList(ordered, kn.Style);
      Write_Children(kn, true);
      _iout.EndList(ordered);
    }

    protected override void Write_ListEntry(ListEntry kn)
    {
      _iout.BeginListEntry(kn.Style);
      Write_Children(kn, kn.CountChildren() > 1);
      _iout.EndListEntry();
    }

    protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
    {
      // Heading 0 is a plain paragraph, which is wrapped in BeginParagraph and EndParagraph only
      // when mitParagraph is true. Levels 1 to 3 always produce BeginHeading and EndHeading,
      // whatever the flag says. For example, a cell whose only child is a Paragraph(0) outputs
      // just that paragraph's spans.
      if (kn.Heading == 0)
      {
        if (mitParagraph)
        {
          _iout.BeginParagraph(kn.Style);
        }
      }
      else
      {
        _iout.BeginHeading(kn.Heading, kn.Style);
      }

      // The children always get true, whether or not this paragraph emitted markup.
      Write_Children(kn, true);
      if (kn.Heading == 0)
      {
        if (mitParagraph)
        {
          _iout.EndParagraph();
        }
      }
      else
      {
        _iout.EndHeading(kn.Heading);
      }
    }

    protected override void Write_SoftBreak()
    {
      _iout.SoftBreak();
    }

    protected override void Write_Text(TextRun kn)
    {
      // Every run becomes its own span, even when its style is null.
      _iout.BeginSpan(kn.Style);
      _iout.Text(kn.Text);
      _iout.EndSpan();
    }

    protected override void Write_Image(Image kn)
    {
      _iout.Image(kn.Attributes);
    }

    protected override void Write_Luecke(Luecke kn)
    {
      // A Luecke is written as one element built from its data; unlike the base class, this
      // override does not walk the node's children.
      _iout.EmptyLuecke(kn.ToLueckeData());
    }

    protected override void Write_Region(Region kn)
    {
      _iout.BeginRegion(kn.Style);
      Write_Children(kn, true);
      _iout.EndRegion();
    }

    protected override void Write_Div(Div kn, bool mitParagraph)
    {
      // Uses the same rule as a plain paragraph: without mitParagraph, only the children are
      // written.
      if (mitParagraph)
      {
        _iout.BeginDiv(kn.Style);
      }

      Write_Children(kn, true);
      if (mitParagraph)
      {
        _iout.EndDiv();
      }
    }

    protected override void Write_Attachment(Attachment kn)
    {
      _iout.Attachment(kn.ToAttachmentData());
    }

    protected override void Write_PageBreak()
    {
      _iout.PageBreak();
    }

    protected override void Write_TabStop(TabStop kn)
    {
      _iout.TabStop(kn.ToTabStopData());
    }
  }
}
