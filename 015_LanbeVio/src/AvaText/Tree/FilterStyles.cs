/*
 * Applies an IStyleFilter to each styled node of a tree. Each node's style is replaced with
 * whatever the filter returns, and then the base traverser descends into the children. Image
 * attributes go to FilterImage and are not reassigned. Soft breaks, page breaks, tab stops and
 * attachments carry no style and keep the base behaviour. Filter is the entry point and creates a
 * new instance for each run.
 */
namespace LanbeVio.AvaText.Tree
{
  /// <summary>
  /// Filtert die Styles nach verschiedenen Kriterien
  /// </summary>
  /// <remarks>
  /// Auch die Reihenfolge ist zu beachten. Filter sollten als erstes unkritische Styles (Borders, Width falls Prozent)
  /// filtern. Intern sollten alle erlaubten Styles wieder korrekt von innen nach außen verteilt sein.
  /// </remarks>
  public class FilterStyles : TraverserBase
  {
    private readonly IStyleFilter bld;

    public FilterStyles(IStyleFilter f) : base()
    {
      bld = f;
    }

    /// <summary>
    /// The walk starts with mitParagraph true. A Root node first passes through Write_Reset in the
    /// base dispatch.
    /// </summary>
    public static void Filter(Node root, IStyleFilter f)
    {
      new FilterStyles(f).Write_Knoten(root, true);
    }

    protected override void Write_Root(Root kn, bool mitParagraph)
    {
      // The filter runs before the base call descends, so a node's style is already replaced when
      // its children are visited. The overload is chosen by the field's static type, which is
      // ParagraphStyle here.
      kn.Style = bld.Filter(kn.Style);
      base.Write_Root(kn, mitParagraph);
    }

    protected override void Write_Table(Table kn)
    {
      // This call resolves to the TableStyle overload. Rows use TableRowStyle, cells and heading
      // cells use TableCellStyle, and lists and list entries use ParagraphStyle.
      kn.Style = bld.Filter(kn.Style);
      base.Write_Table(kn);
    }

    protected override void Write_TableRow(TableRow kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_TableRow(kn);
    }

    protected override void Write_TableCell(TableCell kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_TableCell(kn);
    }

    protected override void Write_TableCellHeading(TableCellHeading kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_TableCellHeading(kn);
    }

    protected override void Write_List(ListBase kn, bool ordered)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_List(kn, ordered);
    }

    protected override void Write_ListEntry(ListEntry kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_ListEntry(kn);
    }

    protected override void Write_Paragraph(Paragraph kn, bool mitParagraph)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_Paragraph(kn, mitParagraph);
    }

    protected override void Write_Text(TextRun kn)
    {
      // TextRun and Luecke both derive from NodeWithFontStyle, so their styles go through the
      // FontStyle overload.
      kn.Style = bld.Filter(kn.Style);
      base.Write_Text(kn);
    }

    protected override void Write_Image(Image kn)
    {
      // FilterImage returns nothing, so any change it makes must be made on the attributes object
      // itself.
      bld.FilterImage(kn.Attributes);
      base.Write_Image(kn);
    }

    protected override void Write_Luecke(Luecke kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_Luecke(kn);
    }

    protected override void Write_Region(Region kn)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_Region(kn);
    }

    protected override void Write_Div(Div kn, bool mitParagraph)
    {
      kn.Style = bld.Filter(kn.Style);
      base.Write_Div(kn, mitParagraph);
    }
  }
}
