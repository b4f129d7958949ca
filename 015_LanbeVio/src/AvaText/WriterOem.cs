/*
 * Turns parser callbacks into a code text. Paragraph starts and soft breaks emit "{z:N}", lists
 * and tables open and close with "{s:..1}"/"{s:..0}" pairs, and character formats toggle with
 * backslash codes such as "\f1"/"\f0". Text and gap placeholders go through the overridden
 * AppendText, which turns "*", "&" and runs of three or more dots into gap codes; AppendMarkup
 * skips that step. BeginDiv, EndDiv and the heading-cell methods call the virtual paragraph and
 * cell methods, so subclass overrides apply to them too.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text.Image;
using System.Text;
using Luecke = LanbeVio.DataTypes.Pos.Text.Luecke;

namespace LanbeVio.AvaText;

public class WriterOem : WriterBaseString
{
    public WriterOem(ParseParams wp)
        : base(wp)
    {
        SkipBlockFromTableCells = false;
    }

    public override bool LueckenBehandlungImWriter()
    {
        return true;
    }

    public override void BeginParagraph(ParagraphStyle style)
    {
        AppendText("{z:N}");
    }

    public override void BeginHeading(int heading, ParagraphStyle style)
    {
        // Headings use the same "\f1"/"\f0" pair as bold text.
        AppendText("\\f1");
        AppendText("{z:N}");
    }

    public override void EndHeading(int i)
    {
        AppendText("\\f0");
    }

    public override void BeginDiv(ParagraphStyle style)
    {
        BeginParagraph(style);
    }

    public override void EndDiv()
    {
        EndParagraph();
    }

    public override void BeginList(bool ordered, ParagraphStyle style)
    {
        AppendText("{s:UL1}");
    }

    public override void EndList(bool ordered)
    {
        AppendText("{s:UL0}");
    }

    public override void BeginListEntry(ParagraphStyle style)
    {
        AppendText("{s:LI1}");
    }

    public override void EndListEntry()
    {
        AppendText("{s:LI0}");
    }

    public override void BeginTable(TableStyle style)
    {
        int tableWidth = 0;
        int borderFlag = 0;
        if (style != null)
        {
            borderFlag = (style.HasBorder() ? 1 : 0);
            tableWidth = (int)FormatLength.GetValueUnit(style.width, FormatLength.Units.percent);
        }
        // The width is right-aligned in three characters. For example, 80% with a border gives
        // "{s:TA1: 80:1}", and a null style gives "{s:TA1:  0:0}".
        AppendText($"{{s:TA1:{tableWidth,3:##0}:{borderFlag}}}");
    }

    public override void EndTable()
    {
        AppendText("{s:TA0}");
    }

    public override void BeginTableRow(TableRowStyle style)
    {
        AppendText("{s:TR1}");
    }

    public override void EndTableRow()
    {
        AppendText("{s:TR0}");
    }

    public override void BeginTableCellHeading(TableCellStyle style)
    {
        BeginTableCell(style);
    }

    public override void EndTableCellHeading()
    {
        EndTableCell();
    }

    public override void BeginTableCell(TableCellStyle style)
    {
        int cellWidth = 0;
        CellAlign cellAlign = CellAlign.AlignLeft;
        if (style != null)
        {
            if (style.horizalign.HasValue)
            {
                cellAlign = style.horizalign.Value;
            }
            if (style.vertalign.HasValue)
            {
                // Horizontal and vertical alignment are merged by bitwise OR into one value; a
                // cell without style stays AlignLeft.
                cellAlign |= style.vertalign.Value;
            }
            // Only percent widths are kept; any other unit leaves the width at 0.
            if (style.width.HasValue && !FormatLength.IsNullOrEmpty(style.width) && style.width.Value.Unit == FormatLength.Units.percent)
            {
                cellWidth = (int)FormatLength.GetValueUnit(style.width, FormatLength.Units.percent);
            }
        }
        // Both fields are taken modulo 1000 and zero-padded to three digits, so a width of 25
        // gives "025" and 1250 would give "250".
        AppendText($"{{s:TD1:{cellWidth % 1000:000}:{(int)cellAlign % 1000:000}}}");
    }

    public override void EndTableCell()
    {
        AppendText("{s:TD0}");
    }

    public override void BeginBold(FontStyle style)
    {
        AppendText("\\f1");
    }

    public override void EndBold()
    {
        AppendText("\\f0");
    }

    public override void BeginItalic(FontStyle style)
    {
        AppendText("\\k1");
    }

    public override void EndItalic()
    {
        AppendText("\\k0");
    }

    public override void BeginUnderline(FontStyle style)
    {
        AppendText("\\u1");
    }

    public override void EndUnderline()
    {
        AppendText("\\u0");
    }

    public override void BeginSuperscript(FontStyle style)
    {
        AppendText("\\o1");
    }

    public override void EndSuperscript()
    {
        AppendText("\\o0");
    }

    public override void BeginSubscript(FontStyle style)
    {
        AppendText("\\s1");
    }

    public override void EndSubscript()
    {
        AppendText("\\s0");
    }

    public override void SoftBreak()
    {
        AppendText("{z:N}");
    }

    public override void Text(string s)
    {
        // Because text goes through AppendText, a literal "*" or "&" in it also becomes {z:A} or
        // {z:C}.
        AppendText(ReplaceTextVariables(s));
    }

    /// <summary>
    /// Writes the placeholder character for the gap type. AppendText is used here so the
    /// characters are turned into gap codes.
    /// </summary>
    public override void EmptyLuecke(LueckeData l)
    {
        if ((AvaEnumType?)l.LType == Luecke.LueckenType.Al || (AvaEnumType?)l.LType == Luecke.LueckenType.Rw)
        {
            AppendText("*");
        }
        else if ((AvaEnumType?)l.LType == Luecke.LueckenType.Bl || (AvaEnumType?)l.LType == Luecke.LueckenType.Bo)
        {
            AppendText("...................");
        }
        else if ((AvaEnumType?)l.LType == Luecke.LueckenType.Ab)
        {
            AppendText("&");
        }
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
        // Example: a centered image anchored to the page gives
        // "{GR:<height>x<width>;pz;<source>}". AppendMarkup leaves any "*", "&" or dots in the
        // source unchanged.
        AppendMarkup($"{{GR:{i.Height}x{i.Width};{GetAlignString(i.Alignment, i.Reference)};{i.Source}}}");
    }

    protected override void AppendText(string text)
    {
        var stringBuilder = new StringBuilder(text);
        // The replacement codes contain no "*", "&" or ".", so later steps never re-match them.
        stringBuilder.Replace("*", "{z:A}");
        stringBuilder.Replace("&", "{z:C}");
        // Runs of one or two dots stay as they are; each run of three or more becomes a single
        // "{z:Bnn}" code.
        for (int i = 0; i < stringBuilder.Length; i++)
        {
            if (i + 2 < stringBuilder.Length && stringBuilder[i] == '.' && stringBuilder[i + 1] == '.' && stringBuilder[i + 2] == '.')
            {
                int dotsStart = i;
                // Moves i to the first non-dot. Example: "a....b" gives dotsStart 1 and stops at
                // index 5, so dotCount is 4 and the result is "a{z:B04}b". Runs of 100 or more
                // dots get three digits.
                for (i += 2; i < stringBuilder.Length && stringBuilder[i] == '.'; i++)
                {
                }
                int dotCount = i - dotsStart;
                stringBuilder.Remove(dotsStart, dotCount);
                stringBuilder.Insert(dotsStart, $"{{z:B{dotCount,2:00}}}");
                // Scanning resumes at the inserted code, which holds no dots, so the loop moves
                // past it.
                i = dotsStart;
            }
        }
        base.AppendText(stringBuilder.ToString());
    }

    /// <summary>
    /// Writes through the base with no gap-code conversion, for markup the writers build
    /// themselves.
    /// </summary>
    protected void AppendMarkup(string text)
    {
        base.AppendText(text);
    }

    private static string GetAlignString(ImageAlignment align, ImageReference reference)
    {
        // The first letter is "t", or "p" when the reference is Seite. The second is "z" for
        // center, "r" for right and "l" for any other alignment.
        string text = "t";
        if (reference == ImageReference.Seite)
        {
            text = "p";
        }
        text += ((align == ImageAlignment.Center) ? "z" : ((align == ImageAlignment.Right) ? "r" : "l"));
        return text;
    }
}
