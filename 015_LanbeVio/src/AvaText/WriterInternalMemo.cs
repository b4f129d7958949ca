/*
 * Three writer variants. The memo writer flattens structure: ending a paragraph, heading, div,
 * list entry or table cell, or writing an empty paragraph, each produces a br element. Text still
 * gets variable replacement. The two WriterInternal subclasses keep all other output but drop
 * Luecke elements, and the second also drops images.
 */
using LanbeVio.FileOperations.AvaXml;

namespace LanbeVio.AvaText
{
    public class WriterInternalMemo : WriterBaseXml
    {
        public WriterInternalMemo(ParseParams pp) : base(pp) { }

        public override void EndParagraph()
        {
            SoftBreak();
        }
        public override void EndHeading(int heading)
        {
            SoftBreak();
        }
        public virtual void EmptyParagraph(ParagraphStyle attr)
        {
            SoftBreak();
        }

        public override void EndDiv()
        {
            SoftBreak();
        }

        public override void EndListEntry()
        {
            SoftBreak();
        }

        public override void EndTableCell()
        {
            SoftBreak();
        }

        public override void Text(string s)
        {
            AppendText(ReplaceTextVariables(s));
        }

        public override void SoftBreak()
        {
            EmptyTag("br", null);
        }
    }

    /// <summary>
    /// Because all three Luecke callbacks are emptied together, no Luecke element is opened without
    /// also being closed.
    /// </summary>
    public class WriterInternalNoLuecke : WriterInternal
    {
        public WriterInternalNoLuecke(ParseParams pp) : base(pp) { }
        public override void EmptyLuecke(LueckeData l) { }
        public override void BeginLuecke(LueckeData l) { }
        public override void EndLuecke(LueckeData l) { }
    }

    public class WriterInternalNoLueckeNoGrafik : WriterInternalNoLuecke
    {
        public WriterInternalNoLueckeNoGrafik(ParseParams pp) : base(pp) { }
        public override void Image(LanbeVio.DataTypes.Pos.Text.Image.ImageAttributes i) { }
    }
}
