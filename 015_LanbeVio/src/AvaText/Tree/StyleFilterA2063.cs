/*
 * Implements IStyleFilter by keeping only a small set of formatting. Font styles lose overline,
 * strikethrough, size, family, colour and background. Paragraph and row styles are dropped
 * entirely. Cell styles keep only a percentage width and their alignments, and table styles keep
 * only a percentage width and a border value of 1 or 0. New cell and table styles that end up
 * empty become null, and images pass unchanged.
 */
using System.Drawing;
using LanbeVio.DataTypes.Pos.Text.Image;


namespace LanbeVio.AvaText.Tree
{
  public class StyleFilterA2063 : IStyleFilter
  {

    /// <summary>
    /// The given object is changed in place and returned; other fontformat flags stay as they were.
    /// </summary>
    public FontStyle Filter(FontStyle style)
    {
      if (style != null)
      {
        style.fontformat.Clear(FontFormat.Format.Overline);
        style.fontformat.Clear(FontFormat.Format.Strikethrough);
        style.fontsize = null;
        style.fontfamily = null;
        style.color = style.background = Color.Empty;
      }
      return style;
    }

    public ParagraphStyle Filter(ParagraphStyle style)
    {
      return null;
    }

    public TableRowStyle Filter(TableRowStyle style)
    {
      return null;
    }

    public TableCellStyle Filter(TableCellStyle style)
    {
      if (style != null)
      {
        TableCellStyle ns = new TableCellStyle();
        // Only a width in percent survives. A width in any other unit is left unset in the new
        // style.
        if (style.width != null && style.width.Value.Unit == FormatLength.Units.percent)
        {
          ns.width = style.width;
        }
        ns.horizalign = style.horizalign;
        ns.vertalign = style.vertalign;
        style = TableCellStyle.IsEmpty(ns) ? null : ns;
      }

      return style;
    }

    public TableStyle Filter(TableStyle style)
    {
      if (style != null)
      {
        TableStyle ns = new TableStyle();
        if (style.width != null && style.width.Value.Unit == FormatLength.Units.percent)
        {
          ns.width = style.width;
        }
        // Any border is reduced to on or off: 1 if the original had one, otherwise 0.
        ns.SetBorder(style.HasBorder() ? 1 : 0);
        
        style = TableStyle.IsEmpty(ns) ? null : ns;
      }
      return style;
    }

    public void FilterImage(ImageAttributes img)
    {
    }
  }
}
