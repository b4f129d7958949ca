/*
 * Reduces the code output to plain text. Character formats and gaps produce nothing, and structure
 * becomes "\r\n" line breaks. List entries start with "- ", table cells are wrapped in "|", and
 * images become "[img:source]". These separators go through AppendMarkup, while text still uses
 * the inherited Text. Divs and heading cells reach these overrides through WriterOem's calls to
 * the virtual paragraph and cell methods.
 */
using LanbeVio.DataTypes.Pos.Text.Image;

namespace LanbeVio.AvaText;

public class WriterOemMemo : WriterOem
{
    public WriterOemMemo(ParseParams wp)
        : base(wp)
    {
    }

    public override void BeginParagraph(ParagraphStyle style)
    {
    }

    public override void EndParagraph()
    {
        AppendMarkup("\r\n");
    }

    public override void BeginHeading(int heading, ParagraphStyle style)
    {
        AppendMarkup("\r\n");
    }

    public override void EndHeading(int n)
    {
        AppendMarkup("\r\n");
    }

    public override void BeginList(bool ordered, ParagraphStyle style)
    {
        AppendMarkup("\r\n");
    }

    public override void EndList(bool ordered)
    {
        AppendMarkup("\r\n");
    }

    public override void BeginListEntry(ParagraphStyle style)
    {
        AppendMarkup("- ");
    }

    public override void EndListEntry()
    {
    }

    public override void BeginTable(TableStyle style)
    {
    }

    public override void EndTable()
    {
    }

    public override void BeginTableRow(TableRowStyle style)
    {
    }

    public override void EndTableRow()
    {
        AppendMarkup("\r\n");
    }

    public override void BeginTableCell(TableCellStyle style)
    {
        // Each cell writes its own opening and closing bar, so two neighbouring cells give
        // "|a||b|".
        AppendMarkup("|");
    }

    public override void EndTableCell()
    {
        AppendMarkup("|");
    }

    public override void BeginBold(FontStyle style)
    {
    }

    public override void EndBold()
    {
    }

    public override void BeginItalic(FontStyle style)
    {
    }

    public override void EndItalic()
    {
    }

    public override void BeginUnderline(FontStyle style)
    {
    }

    public override void EndUnderline()
    {
    }

    public override void BeginSuperscript(FontStyle style)
    {
    }

    public override void EndSuperscript()
    {
    }

    public override void BeginSubscript(FontStyle style)
    {
    }

    public override void EndSubscript()
    {
    }

    public override void SoftBreak()
    {
        AppendMarkup("\r\n");
    }

    /// <summary>
    /// Gaps add nothing of their own, whether empty or with content.
    /// </summary>
    public override void EmptyLuecke(LueckeData l)
    {
    }

    public override void BeginLuecke(LueckeData l)
    {
    }

    public override void EndLuecke(LueckeData l)
    {
    }

    public override void Image(ImageAttributes i)
    {
        AppendMarkup("[img:" + i.Source + "]");
    }
}
