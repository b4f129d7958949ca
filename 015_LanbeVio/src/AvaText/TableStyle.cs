/*
 * Table formatting: width and cell padding on top of ParagraphStyle, plus helpers that set or test
 * the border on all four sides.
 */
namespace LanbeVio.AvaText
{
    public class TableStyle : ParagraphStyle
    {
        public FormatLength? width;
        public FormatLength? cellpadding;

        public TableStyle()
            : base()
        {
            this.width = null;
            this.cellpadding = null;
        }

        public TableStyle(TableStyle other)
            : base(other)
        {
            this.width = other.width;
            this.cellpadding = other.cellpadding;
        }

        public TableStyle(ParagraphStyle ps)
            : base(ps)
        {
            this.width = null;
            this.cellpadding = null;
        }

        public override bool IsEmpty()
        {
            return width == null && cellpadding == null && base.IsEmpty();
        }

        /// <summary>
        /// Starts from the current border or a new Border, resets its style to null and gives all
        /// four sides the value b. It then stores the struct back, because bord is a local copy.
        /// </summary>
        public void SetBorder(int b)
        {
            Border bord = border ?? new Border();
            bord.style = null;
            if (b == 0)
            {
                bord.bottom = bord.top = bord.right = bord.left = 0;
            }
            else
            {
                bord.bottom = bord.top = bord.right = bord.left = b;
            }
            this.border = bord;
        }

        /// <summary>
        /// Returns false only when AllEqual yields 0. When border is null, the conditional access
        /// gives null, and null != 0 makes the result true.
        /// </summary>
        public bool HasBorder()
        {
            int? number = border?.AllEqual();
            return number != 0;
        }

        public static bool IsEmpty(TableStyle? st)
        {
            return st == null || st.IsEmpty();
        }

        public static TableStyle? Copy(TableStyle? style, bool testempty = true)
        {
            if (style == null || (testempty && style.IsEmpty()))
            {
                return null;
            }
            return new TableStyle(style);
        }

        /// <summary>
        /// A width or cellpadding set in other replaces style's value after the paragraph merge.
        /// </summary>
        public static void Unite(TableStyle style, TableStyle? other)
        {
            if (other != null)
            {
                ParagraphStyle.Unite(style, other);

                if (other.width != null)
                {
                    style.width = other.width;
                }

                if (other.cellpadding != null)
                {
                    style.cellpadding = other.cellpadding;
                }
            }
        }

        /// <summary>
        /// Works like the row and cell versions: paragraph properties come from ps, and width and
        /// cellpadding are copied from ts as they are. The result is null when the virtual IsEmpty
        /// finds nothing set.
        /// </summary>
        public static TableStyle? Combine(ParagraphStyle? ps, TableStyle? ts)
        {
            TableStyle? res = null;
            if (ps == null)
            {
                if (ts != null)
                {
                    res = new TableStyle();
                }
            }
            else
            {
                res = new TableStyle(ps);
            }

            if (res != null && ts != null)
            {
                res.width = ts.width;
                res.cellpadding = ts.cellpadding;
            }

            if (ParagraphStyle.IsEmpty(res))
            {
                res = null;
            }

            return res;
        }
    }
}
