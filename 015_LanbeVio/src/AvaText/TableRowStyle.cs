/*
 * Row formatting: horizontal and vertical alignment on top of ParagraphStyle, with the same Copy,
 * Unite and Combine pattern as the cell style.
 */
namespace LanbeVio.AvaText
{
    public class TableRowStyle : ParagraphStyle
    {
        public CellAlign? horizalign;
        public CellAlign? vertalign;

        public TableRowStyle()
            : base()
        {
            this.horizalign = null;
            this.vertalign = null;
        }

        public TableRowStyle(TableRowStyle other)
            : base(other)
        {
            this.horizalign = other.horizalign;
            this.vertalign = other.vertalign;
        }

        /// <summary>
        /// Takes the paragraph properties from ps and leaves both alignments unset.
        /// </summary>
        public TableRowStyle(ParagraphStyle ps)
            : base(ps)
        {
            this.horizalign = null;
            this.vertalign = null;
        }

        public override bool IsEmpty()
        {
            return horizalign == null && vertalign == null && base.IsEmpty();
        }

        public static bool IsEmpty(TableRowStyle? st)
        {
            return st == null || st.IsEmpty();
        }

        public static TableRowStyle? Copy(TableRowStyle? style, bool testempty = true)
        {
            if (style == null || (testempty && style.IsEmpty()))
            {
                return null;
            }
            return new TableRowStyle(style);
        }

        /// <summary>
        /// Alignments set in other replace style's after the paragraph properties are merged.
        /// </summary>
        public static void Unite(TableRowStyle style, TableRowStyle? other)
        {
            if (other != null)
            {
                ParagraphStyle.Unite(style, other);

                if (other.horizalign != null)
                {
                    style.horizalign = other.horizalign;
                }

                if (other.vertalign != null)
                {
                    style.vertalign = other.vertalign;
                }
            }
        }

        /// <summary>
        /// Only horizalign and vertalign are taken from ts, and paragraph properties come from ps.
        /// The empty check goes through ParagraphStyle.IsEmpty, which calls the virtual IsEmpty and
        /// so reaches this class's override. A result with only vertalign set is therefore kept,
        /// not turned into null.
        /// </summary>
        public static TableRowStyle? Combine(ParagraphStyle? ps, TableRowStyle? ts)
        {
            TableRowStyle? res = null;
            if (ps == null)
            {
                if (ts != null)
                {
                    res = new TableRowStyle();
                }
            }
            else
            {
                res = new TableRowStyle(ps);
            }

            if (res != null && ts != null)
            {
                res.horizalign = ts.horizalign;
                res.vertalign = ts.vertalign;
            }

            if (ParagraphStyle.IsEmpty(res))
            {
                res = null;
            }

            return res;
        }
    }
}
