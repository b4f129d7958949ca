/*
 * Writes parsed text as line-based output with numbered gap markers. Formatting, lists, tables and
 * images produce nothing here. Paragraph and heading ends become a line break plus a space. Every
 * write goes through AppendMarkup, so the "*", "&" and dot-run conversion in WriterOem.AppendText
 * never applies.
 */
using System.Text;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text.Image;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText;

public class WriterB2063 : WriterOem
{
    /// <summary>
    /// Counts every gap handled, whether it expanded to text or produced a marker.
    /// </summary>
    protected int LueckenCounter;

    /// <summary>
    /// Running number for written markers only; it starts at 1, so the first marker is "&amp;01".
    /// </summary>
    protected int WrittenLueckenCounter = 1;

    public WriterB2063(ParseParams pp)
        : base(pp)
    {
    }

    public override void Text(string s)
    {
        s = ReplaceTextVariables(s);
        // Encoding to code page 437 and back replaces characters that page lacks with the
        // encoding's fallback. Turning '&' into '+' keeps literal text from reading like the "&"
        // that starts a gap marker.
        AppendMarkup(Encoding.GetEncoding(437).GetString(Encoding.GetEncoding(437).GetBytes(s)).Replace('&', '+'));
    }

    public override void BeginParagraph(ParagraphStyle style)
    {
    }

    public override void EndParagraph()
    {
        AppendMarkup("\r\n ");
    }

    public override void BeginHeading(int heading, ParagraphStyle style)
    {
    }

    public override void EndHeading(int n)
    {
        AppendMarkup("\r\n ");
    }

    public override void BeginList(bool ordered, ParagraphStyle style)
    {
    }

    public override void EndList(bool ordered)
    {
    }

    public override void BeginListEntry(ParagraphStyle style)
    {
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
    }

    public override void BeginTableCell(TableCellStyle style)
    {
    }

    public override void EndTableCell()
    {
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

    public override void EmptyLuecke(LueckeData l)
    {
        // Al and Rw gaps are expanded in place when a gap list exists. WrittenLueckenCounter stays
        // unchanged, so marker numbers remain consecutive.
        if ((AvaEnumType?)l.LType == Luecke.LueckenType.Al || (AvaEnumType?)l.LType == Luecke.LueckenType.Rw)
        {
            if (Params.ListLuecken != null)
            {
                Luecke.Positionsluecke positionsluecke = FindeLuecke(l.Number, l.LType, l.ParameterIndex);
                if (positionsluecke != null && !string.IsNullOrEmpty(positionsluecke.Text))
                {
                    var parserInternal = new ParserInternal(this);
                    // The stored text goes through a fresh parser that calls back into this
                    // writer. If no entry or no text is found, nothing is written, but the gap is
                    // still counted.
                    parserInternal.ParseLueckenText(positionsluecke.Text, false);
                }
                LueckenCounter++;
                return;
            }
        }
        AppendMarkup("&");
        // Example: the third written marker, for an Ab gap, gives "&03" then "1", that is "&031".
        // From the hundredth marker on, the number has three digits.
        AppendMarkup(WrittenLueckenCounter.ToString("00"));
        // The type digit is 0 for Al and Rw, 1 for Ab, and 2 for Bl and Bo; other types get no
        // digit.
        if ((AvaEnumType?)l.LType == Luecke.LueckenType.Al || (AvaEnumType?)l.LType == Luecke.LueckenType.Rw)
        {
            AppendMarkup("0");
        }
        else if ((AvaEnumType?)l.LType == Luecke.LueckenType.Ab)
        {
            AppendMarkup("1");
        }
        else if ((AvaEnumType?)l.LType == Luecke.LueckenType.Bl || (AvaEnumType?)l.LType == Luecke.LueckenType.Bo)
        {
            AppendMarkup("2");
        }
        WrittenLueckenCounter++;
        LueckenCounter++;
    }

    public override void BeginLuecke(LueckeData l)
    {
        EmptyLuecke(l);
    }

    public override void EndLuecke(LueckeData l)
    {
    }

    public override void Image(ImageAttributes i)
    {
    }
}
