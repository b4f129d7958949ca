/*
 * Memo writer variant that ends paragraphs, list starts and list ends with a line break followed
 * by "#". Table rows still end with a plain line break, and soft breaks write nothing.
 */
namespace LanbeVio.AvaText;

public class WriterOemMemoHashBreak : WriterOemMemo
{
    public WriterOemMemoHashBreak(ParseParams pp)
        : base(pp)
    {
    }

    public override void EndParagraph()
    {
        AppendMarkup("\r\n#");
    }

    public override void BeginList(bool ordered, ParagraphStyle style)
    {
        AppendMarkup("\r\n#");
    }

    public override void EndList(bool ordered)
    {
        AppendMarkup("\r\n#");
    }

    public override void EndTableRow()
    {
        AppendMarkup("\r\n");
    }

    public override void SoftBreak()
    {
    }
}
