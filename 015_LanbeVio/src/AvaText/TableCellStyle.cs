/*
 * Cell formatting: width, horizontal and vertical alignment, and column and row span, added to the
 * paragraph properties of ParagraphStyle. Unite merges the paragraph part and then the cell fields
 * that other sets. Combine builds a cell style from a separate paragraph style and cell style.
 */
namespace LanbeVio.AvaText
{
    public class TableCellStyle : ParagraphStyle
    {
        public FormatLength? width;
        public CellAlign? horizalign;
        public CellAlign? vertalign;
        public int? colspan;
        public int? rowspan;

        public TableCellStyle()
            : base()
        {
            this.width = null;
            this.horizalign = null;
            this.vertalign = null;
            this.colspan = null;
            this.rowspan = null;
        }

        public TableCellStyle(TableCellStyle other)
            : base(other)
        {
            this.width = other.width;
            this.horizalign = other.horizalign;
            this.vertalign = other.vertalign;
            this.colspan = other.colspan;
            this.rowspan = other.rowspan;
        }

        /// <summary>
        /// Takes the paragraph properties from ps and leaves all cell fields unset.
        /// </summary>
        public TableCellStyle(ParagraphStyle ps)
            : base(ps)
        {
            this.width = null;
            this.horizalign = null;
            this.vertalign = null;
            this.colspan = null;
            this.rowspan = null;
        }

        public override bool IsEmpty()
        {
            return width == null && horizalign == null && vertalign == null && colspan == 0
                && rowspan == 0 && base.IsEmpty();
        }

        public static bool IsEmpty(TableCellStyle? st)
        {
            return st == null || st.IsEmpty();
        }

        /// <summary>
        /// As in ParagraphStyle.Copy, null input, or empty input while testempty is true, yields
        /// null.
        /// </summary>
        public static TableCellStyle? Copy(TableCellStyle? style, bool testempty = true)
        {
            if (style == null || (testempty && style.IsEmpty()))
            {
                return null;
            }
            return new TableCellStyle(style);
        }

        /// <summary>
        /// A cell field set in other replaces style's value, and an unset one keeps style's value.
        /// </summary>
        public static void Unite(TableCellStyle style, TableCellStyle? other)
        {
            if (other != null)
            {
                ParagraphStyle.Unite(style, other);

                if (other.width != null)
                {
                    style.width = other.width;
                }

                if (other.horizalign != null)
                {
                    style.horizalign = other.horizalign;
                }

                if (other.vertalign != null)
                {
                    style.vertalign = other.vertalign;
                }

                if (other.colspan != null)
                {
                    style.colspan = other.colspan;
                }

                if (other.rowspan != null)
                {
                    style.rowspan = other.rowspan;
                }
            }
        }

        /// <summary>
        /// Paragraph properties come only from ps. From ts only the five cell fields are taken,
        /// copied as they are, including nulls. With ps null, a blank style receives ts's cell
        /// fields; with both null, the result is null. A result that IsEmpty reports as empty
        /// becomes null.
        /// </summary>
        public static TableCellStyle? Combine(ParagraphStyle? ps, TableCellStyle? ts)
        {
            TableCellStyle? res = null;
            if (ps == null)
            {
                if (ts != null)
                {
                    res = new TableCellStyle();
                }
            }
            else
            {
                res = new TableCellStyle(ps);
            }

            if (res != null && ts != null)
            {
                res.width = ts.width;
                res.horizalign = ts.horizalign;
                res.vertalign = ts.vertalign;
                res.colspan = ts.colspan;
                res.rowspan = ts.rowspan;
            }

            if (IsEmpty(res))
            {
                res = null;
            }

            return res;
        }
    }
}
